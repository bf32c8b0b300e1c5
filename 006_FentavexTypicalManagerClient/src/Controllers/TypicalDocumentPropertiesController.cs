/*
 * Runs the grid for document typicals. It supplies the caption and the display fields, built from
 * the read-only state and the session's template types, and republishes four grid events as its
 * own. OnGetCellValueType and OnLookupValueChanging keep their handlers in private delegates. Once
 * SetEvents has recorded the user control, these handlers are also attached to or detached from
 * the grid controller. The other two events are relayed through lambdas, which call whoever is
 * subscribed when the grid raises them.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Controllers.DataSource;
using Fentavex.TypicalManager.Client.Interfaces;
using GuiResources = Fentavex.TypicalManager.Client.Properties.Resources;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using ITemplateDocumentService = Fentavex.TypicalManager.ITemplateTypeDocumentService;




namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class TypicalDocumentPropertiesController : TypicalPropertiesController<ISelectionTypicalDocument, IDocumentType>, ITypicalDocumentPropertiesController
    {
        public TypicalDocumentPropertiesController(
            ITypicalDocumentDisplayFieldsBuilder displayFieldsBuilder,
            ITemplateDocumentService templateDocumentService) : base (displayFieldsBuilder, templateDocumentService)
        {
            // Both arguments are checked again here because they are also kept in this class's own
            // properties.
            Guard.ArgumentNotNull(displayFieldsBuilder, "ITypicalDocumentDisplayFieldsBuilder");
            Guard.ArgumentNotNull(templateDocumentService, "ITemplateTypeDocumentService");
            TypicalDocumentDisplayFieldsBuilder         = displayFieldsBuilder;
            TemplateTypeDocumentService                 = templateDocumentService;
        }


        private ITypicalDocumentDisplayFieldsBuilder TypicalDocumentDisplayFieldsBuilder { get; }

        private ITemplateDocumentService TemplateTypeDocumentService { get; }

        protected override string Caption => GuiResources.Caption_DocumentTypicals;


        /// <summary>
        /// ReadOnly and GetTemplateTypes come from the base controller.
        /// </summary>
        protected override List<GridField> GetDisplayFields(IContextSession contextSession) { return TypicalDocumentDisplayFieldsBuilder.GetDisplayFieldsForConfiguration(ReadOnly, GetTemplateTypes(contextSession)); }

        /// <summary>
        /// Null until SetEvents runs. Until then the event accessors only update the stored
        /// delegates.
        /// </summary>
        private Common.UI.Interfaces.UserControls.IBaseGridUC wiredUserControl;
        private GetXpoCellValueType             onGetCellValueType;
        private LookupValueXpoChanging          onLookupValueChanging;

        public event GetXpoCellValueType        OnGetCellValueType
        {
            // Adding a handler after wiring also attaches it to the grid directly, and removing it
            // detaches it from both places.
            add    { onGetCellValueType += value; if (wiredUserControl != null) wiredUserControl.GridController.OnGetXpoCellValueType += value; }
            remove { onGetCellValueType -= value; if (wiredUserControl != null) wiredUserControl.GridController.OnGetXpoCellValueType -= value; }
        }
        public event CustomDisplayTextEventHandler OnCustomDisplayTextEvent;
        public event EventHandler               OnMainShownEditor;
        public event LookupValueXpoChanging     OnLookupValueChanging
        {
            add    { onLookupValueChanging += value; if (wiredUserControl != null) wiredUserControl.GridController.OnLookupValueXpoChanging += value; }
            remove { onLookupValueChanging -= value; if (wiredUserControl != null) wiredUserControl.GridController.OnLookupValueXpoChanging -= value; }
        }

        protected override void SetEvents(Common.UI.Interfaces.UserControls.IBaseGridUC userControl, IContextSession contextSession)
        {
            base.SetEvents(userControl, contextSession);
            // Handlers are forwarded so that those added to these events after SetEvents also
            // reach the grid.
            wiredUserControl = userControl;
            // Attaching the stored delegates covers handlers that subscribed before the control
            // was known.
            userControl.GridController.OnGetXpoCellValueType    += onGetCellValueType;
            // The lambdas read the event when it fires, so later subscribers are reached without
            // any extra wiring.
            userControl.GridController.OnCustomDisplayTextEvent += (s, e) => OnCustomDisplayTextEvent?.Invoke(s, e);
            userControl.OnMainShownEditor                       += (s, e) => OnMainShownEditor?.Invoke(s, e);
            userControl.GridController.OnLookupValueXpoChanging += onLookupValueChanging;
        }
    }


}
