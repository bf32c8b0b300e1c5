/*
 * Declares the shared shape of logical and SCADA typical selections: an IO link flag, template,
 * typical, module, settable template type and divided sequence number.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISelectionTypicalSoftware : ISelectionTypicalBase
    {
        bool IsLinkedToIo { get; }
        ITemplateSoftware TemplateSoftware { get; }
        ITypicalSoftware TypicalSoftware { get; }
        IModuleSoftware ModuleSoftware { get; }
        ITemplateTypeSoftware TemplateTypeSoftware { get; set; }
        int DividedSequenceNumber { get; }
    }
}
