/*
 * Declares an electrical typical selection with a settable new-template flag and template type. It
 * links a panel, template, typical and electrical module, and adds an IO link flag and a divided
 * sequence number.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISelectionTypicalElectrical : ISelectionTypicalBase, ITypicalConfiguration
    {
        bool NewTemplate { get; set; }

        /// <summary>
        /// This is a get-only companion to the settable NewTemplate flag.
        /// </summary>
        bool IsNewTemplateEditable { get; }
        bool IsLinkedToIo { get; }

        IPanel Panel { get; }
        ITemplateElectrical TemplateElectrical { get; }
        ITypicalElectrical TypicalElectrical { get; }
        IModuleElectrical ModuleElectrical { get; }
        ITemplateTypeElectrical TemplateTypeElectrical { get; set; }

        int DividedSequenceNumber { get; }
    }
}
