using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A template type saved on its screen (ITemplateTypeManager.SaveTemplateType links it to the active standard) joins
    /// the standard's template types; its own owner is its template, so the standard is read from the association.
    /// </summary>
    internal sealed class CompanyStandardTemplateTypeRule : CompanyStandardRule<TemplateTypeBase>
    {
        protected override XPBaseCollection GetChildCollection(CompanyStandard owner) => owner.TemplateTypes;

        protected override CompanyStandard GetOwner22222222(TemplateTypeBase link) => link.CompanyStandard;
    }
}
