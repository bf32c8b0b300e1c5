/*
 * Configures the logical typicals grid. Apart from the caption, all behaviour comes from the
 * generic typical properties controller, closed over the logical selection type and template type.
 * The constructor hands both services to the base class.
 */
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using GuiResources = Fentavex.TypicalManager.Client.Properties.Resources;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using ITemplateLogicalService = Fentavex.TypicalManager.ITemplateTypeLogicalService;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class TypicalLogicalPropertiesController : TypicalPropertiesController<ISelectionTypicalLogical, ITemplateTypeLogical>, ITypicalLogicalPropertiesController
    {
        public TypicalLogicalPropertiesController(
            ITypicalLogicalDisplayFieldsBuilder displayFieldsBuilder,
            ITemplateLogicalService templateLogicalService) : base (displayFieldsBuilder,  templateLogicalService)
        {
        }

        /// <summary>
        /// The caption is the only part this class sets itself.
        /// </summary>
        protected override string Caption => GuiResources.Caption_LogicalTypicals;

    }

}
