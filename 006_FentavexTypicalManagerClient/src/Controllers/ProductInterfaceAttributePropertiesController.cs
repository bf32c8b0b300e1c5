/*
 * Sets up the grid of interface attributes for a selected product interface. The caption comes
 * from resources and the columns from the display-fields builder. After the base event wiring,
 * editor display, cell value type and unbound source data are handed to the product interface
 * helper, the same helper interface that the interfaces grid controller uses. The controller holds
 * no state beyond its two injected services.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class ProductInterfaceAttributePropertiesController : PropertiesController<ISelectionProductInterfaceAttribute>,
        IProductInterfaceAttributePropertiesController
    {
        /// <summary>
        /// Both dependencies are checked for null before being stored, so a null one fails
        /// construction.
        /// </summary>
        public ProductInterfaceAttributePropertiesController
            (IProductInterfaceDisplayFieldsBuilder productInterfaceDisplayFieldsBuilder,
            IProductInterfacePropertiesControllerHelper productInterfacePropertiesControllerHelper)
        {
            Guard.ArgumentNotNull(productInterfaceDisplayFieldsBuilder, nameof(IProductInterfaceDisplayFieldsBuilder));
            Guard.ArgumentNotNull(productInterfacePropertiesControllerHelper, nameof(IProductInterfacePropertiesControllerHelper));

            ProductInterfaceDisplayFieldsBuilder = productInterfaceDisplayFieldsBuilder;
            ProductInterfacePropertiesControllerHelper = productInterfacePropertiesControllerHelper;
        }

        private IProductInterfaceDisplayFieldsBuilder ProductInterfaceDisplayFieldsBuilder { get; }

        private IProductInterfacePropertiesControllerHelper ProductInterfacePropertiesControllerHelper { get; }

        protected override string Caption => Resources.Caption_InterfaceAttributes;

        /// <summary>
        /// Asks the builder for the attribute columns with both flags set to true, whatever the
        /// context session holds.
        /// </summary>
        protected override List<GridField> GetDisplayFields(IContextSession contextSession)
        {
            return ProductInterfaceDisplayFieldsBuilder.GetDisplayFieldsAttributeProductInterfaceProperties(true, true);
        }

        /// <summary>
        /// Base wiring comes first; the three helper handlers are then added to the user control
        /// and its grid controller.
        /// </summary>
        protected override void SetEvents(IBaseGridUC userControl, IContextSession contextSession)
        {
            base.SetEvents(userControl, contextSession);

            // Editor display is checked by the helper before a cell editor opens.
            userControl.BeforeShowingGridEditor += ProductInterfacePropertiesControllerHelper.DoBeforeShowingGridEditor;
            userControl.GridController.OnGetXpoCellValueType += ProductInterfacePropertiesControllerHelper.DoGetCellValueType;
            userControl.GridController.DoCustomUnboundColumnData += ProductInterfacePropertiesControllerHelper.DoSetCustomSourceData;
        }
    }
}
