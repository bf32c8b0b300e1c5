/*
 * Software template with its location, template type, typicals, lock and derived flags, all
 * read-only, plus the template file name to use for generation.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITemplateSoftware : ITemplateBase
    {
        ISoftwareLocation SoftwareLocation { get; }
        ITemplateTypeSoftware TemplateTypeSoftware { get; }
        IEnumerable<ISelectionTypicalSoftware> TypicalSoftwares { get; }

        ISelectionTypicalSoftware TemplateTypical { get; }
        /// <summary>
        /// The only collection here typed as a mutable List rather than IEnumerable.
        /// </summary>
        List<ISelectionTypicalSoftware> Typicals { get; }

        bool IsLocked { get; }
        bool IsDerived { get; }

        string GetTemplateFileNameForGeneration();
    }
}
