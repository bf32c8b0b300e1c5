/*
 * Electrical templates are copied by TemplateLinkerBase, which links each template to the active
 * company standard.
 */
namespace Fentavex.TypicalManager.Services
{
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal sealed class ElectricalTemplateLinker : TemplateLinkerBase<ITemplateElectrical>, FormatService, ITemplateCopier<ITemplateElectrical>
    {
    }
}
