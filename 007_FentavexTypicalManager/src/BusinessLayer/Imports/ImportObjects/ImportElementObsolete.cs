using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// Marks a row whose item exists in the project but not in the sheet, and what to do with it.
    /// </summary>
    public class ImportElementObsolete : ImportElementBase
    {
        public ImportElementObsolete(int rowIndex) : base(null, -1, rowIndex)
        {
        }

        public ActionToObsolete Action { get; set; }

        public bool AllowDelete { get; set; }

        public ImportRowProjectStructure ReplacementFor { get; set; }

        /// <summary>
        /// The row this element stands on.
        /// </summary>
        public ImportRowProjectStructure ImportRow { get; internal set; }

        /// <summary>
        /// The new row chosen to take this obsolete item's place.
        /// </summary>
        public ImportRowProjectStructure ReplacedBy { get; set; }

        /// <summary>
        /// The obsolete elements of the rows directly below this one in the structure.
        /// </summary>
        public List<ImportElementObsolete> Children { get; } = new List<ImportElementObsolete>();

        public bool HasChildren => Children.Count > 0;

        public List<ImportElementObsolete> FindObsoleteChildren() => Children.ToList();

        /// <summary>
        /// The obsolete elements of every row below this one, at any depth.
        /// </summary>
        public List<ImportElementObsolete> FindAllObsoleteChildren() => Children.SelectMany(c => new[] { c }.Concat(c.FindAllObsoleteChildren())).ToList();

        /// <summary>
        /// The action's [Description], or its name where it has none.
        /// </summary>
        public string ActionAsDisplayString => typeof(ActionToObsolete).GetField(Action.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? Action.ToString();
    }
}
