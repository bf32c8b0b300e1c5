using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The electrical typicals of the active company standard that the current user's modules allow.
    /// </summary>
    public interface ITypicalElectricalRepository
    {
        XPCollection<TypicalElectrical> GetByUserRight(bool onlyEnabled);

        XPCollection<TypicalElectrical> GetOnlyTemplatesByUserRight(bool onlyEnabled);

        XPCollection<TemplateTypeElectrical> GetTemplateTypeElectrical();

        /// <summary>
        /// All electrical templates of the active company standard, for the template library.
        /// </summary>
        XPCollection<TemplateElectrical> GetAllTemplateElectricalsWithProperties();
    }
}
