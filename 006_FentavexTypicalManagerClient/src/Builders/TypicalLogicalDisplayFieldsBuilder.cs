/*
 * Gives the logical typical grid its typical-type column header by overriding
 * GetTypicalTypeColumnHeader. Everything else comes from the generic base specialised on
 * ITemplateTypeLogical.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using A = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    class TypicalLogicalDisplayFieldsBuilder : TypicalSoftwareDisplayFieldsBuilder<ITemplateTypeLogical>, ITypicalLogicalDisplayFieldsBuilder
    {
        protected override string GetTypicalTypeColumnHeader() => A.Gridheader_LogicalTypical;
    }
}
