using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects
{
    /// <summary>
    /// One sheet row of a project-structure import and the project product it was matched to.
    /// </summary>
    public class ImportRowProjectStructure : ImportRowProductStructureBase<IProjectProduct>
    {
        public ImportRowProjectStructure(int rowIndex) : base(rowIndex)
        {
        }

        public ImportElementBase ImportRefId { get; set; }

        public ImportElementBase ImportExternalRefId { get; set; }

        public ImportElementBase ImportPanel { get; set; }

        public ImportElementObsolete ImportElementObsolete { get; set; }

        public IProjectProduct ProjectProduct
        {
            get => Item;
            set => Item = value;
        }

        public override IEnumerable<ImportElementBase> Elements
            => base.Elements.Concat(new[] { ImportRefId, ImportExternalRefId, ImportPanel }.Where(e => e != null));
    }
}
