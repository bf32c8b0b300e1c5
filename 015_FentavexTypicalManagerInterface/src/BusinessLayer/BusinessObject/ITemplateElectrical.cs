/*
 * Electrical page template: read-only size and offsets, a settable page number, lock flag and
 * template type, its typical lists, and a check whether a typical fits at given coordinates.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITemplateElectrical : ITemplateBase
    {
        /// <summary>
        /// Redeclares the inherited Oid with the same type, which hides it; one public Oid property
        /// on an implementing class satisfies both.
        /// </summary>
        int Oid { get;  }
        string PageNumber { get; set; }
        double Width { get; }
        double Height { get; }
        double OffSetX { get; }
        double OffSetY { get; }
        bool IsLocked { get; set; }

        bool TypicalCanBePlaced(double xValue, double yValue, ISelectionTypicalElectrical typical);

        IElectricalLocation ElectricalLocation { get; }
        ISelectionTypicalElectrical TemplateTypical { get; }
        ITemplateTypeElectrical TemplateTypeElectrical { get; set; }
        IEnumerable<ISelectionTypicalElectrical> TypicalElectricals { get; }
        IEnumerable<ISelectionTypicalElectrical> SelectionTypicalElectricals { get; }
    }
}
