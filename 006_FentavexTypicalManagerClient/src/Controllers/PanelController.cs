/*
 * Runs one of two panel maintenance screens, picked by fFunction before BuildForm or ReloadData
 * runs. In company-standard mode the left grid shows the attributes of the company standard panel
 * definition and the right tab shows library attributes. Attributes dragged from the right are
 * linked into that definition through BusinessServices.Linker, and deleting one unlinks it; both
 * changes are saved and the grid reloaded. In project mode the left grid lists the project's
 * panels with a computed "Used" checkbox, and focusing a panel loads its attributes into the
 * right-hand specification grid. A manual copy opens a dialog that validates name and description
 * through the panel service, then commits and reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Panel = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Panel;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class PanelController : BaseController, IFormPresenter
    {
        private enum Function
        {
            AttributePanelSettings,
            ProjectPanels
        }

        #region Fields

        /// <summary>
        /// Defaults to ProjectPanels, so BuildForm builds the project screen unless
        /// SetConfiguration(false) was called first.
        /// </summary>
        private Function fFunction = Function.ProjectPanels;

        private PanelDefinition fActivePanelDefinition;
        /// <summary>
        /// A new instance is created by each build path (BuildCompanyStandardPanelForm and
        /// CreatePanelSpecificationUC). It supplies display fields, view delegates, delete checks
        /// and value-cell refreshes for whichever screen was built last.
        /// </summary>
        private Fentavex.TypicalManager.Client.Interfaces.IAttributeController fAttributeController;

        /// <summary>
        /// fProjectPanelUC and fPanelSpecUC exist only in project mode and fPanelUC only in
        /// company-standard mode; Dispose handles whichever were created.
        /// </summary>
        private BaseGridUC fProjectPanelUC;
        private Panel fSelectedPanel;
        private BaseGridUC fPanelSpecUC;
        private BaseGridUC fPanelUC;
        /// <summary>
        /// Used both as the unbound grid field's name and as the match in
        /// ManageCustomUnboundColumnData, so the two stay in step through this constant.
        /// </summary>
        private const string ColumnNameUsed = "Used";
        private readonly IPanelService fPanelService;
        private readonly Lazy<ILibraryDetailAttributesController> fLibraryDetailAttributesController;

        private Lazy<IProjectService> ProjectService { get; }

        #endregion

        #region Constructor

        public PanelController()
            : this(GuiView.ProjectPanelsView)
        {
        }

        /// <summary>
        /// Resolves every dependency from ServiceLocator; the library-details controller and
        /// project service stay lazy until first used.
        /// </summary>
        public PanelController(GuiView view)
            : this(ServiceLocator.Get<IPanelService>(), ServiceLocator.Get<Lazy<ILibraryDetailAttributesController>>(), ServiceLocator.Get<Lazy<IProjectService>>(), view)
        { }

        /// <summary>
        /// Each dependency passes through MustNotBeNull with its interface name. ProjectService is
        /// only resolved when DoAddBase needs the active project.
        /// </summary>
        public PanelController(IPanelService panelService, Lazy<ILibraryDetailAttributesController> libraryDetailAttributesController, Lazy<IProjectService> projectService, GuiView view)
            : base(view)
        {
            fPanelService = panelService.MustNotBeNull("IPanelService");
            fLibraryDetailAttributesController = libraryDetailAttributesController.MustNotBeNull("ILibraryDetailAttributesController");
            ProjectService = projectService.MustNotBeNull("IProjectService");
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only takes effect for a later BuildForm or ReloadData call; true selects the project
        /// panel list, false the company-standard attribute settings.
        /// </summary>
        public void SetConfiguration(bool isProjectPanel)
        {
            fFunction = isProjectPanel ? Function.ProjectPanels : Function.AttributePanelSettings;
        }

        public void BuildForm()
        {
            switch (fFunction)
            {
                case Function.AttributePanelSettings:
                    BuildCompanyStandardPanelForm();
                    break;
                case Function.ProjectPanels:
                    BuildProjectPanelForm();
                    break;
            }
        }

        #endregion

        #region Private methods

        private string GetCaptionString(string key) => Fentavex.TypicalManager.Client.Properties.Resources.GetString(key);

        /// <summary>
        /// The attribute controller must exist before GetDisplayFieldsPanelSpecificationsLibrary,
        /// which reads it. The right-hand view is built before DoViewChanged pairs it with the left
        /// grid.
        /// </summary>
        private void BuildCompanyStandardPanelForm()
        {
            fActivePanelDefinition = BusinessServices.CompanyStandard.Get.PanelDefinition;
            fAttributeController = new AttributeController();
            var panelDefinitionAttributesCollection = GetCollPanelDefinitionAttributes();
            var displayField = GetDisplayFieldsPanelSpecificationsLibrary();

            fPanelUC = new BaseGridUC(GuiView.LibraryView, DragDropMode.LibrarySingleDragLibrarySingleCopy);
            SetTags(fPanelUC, Position.Left);

            var attributeView = CreateLibraryDataViewPanelDefinitions();

            fPanelUC.GridController.Configure(panelDefinitionAttributesCollection, displayField);
            SetDelegates(fPanelUC);
            fAttributeController.SetAttributeViewDelegates(fPanelUC, CanUpdateOrder: true, CanDelete: false);
            // Drag-drop runs in three steps: AcceptRecords decides whether a drop is allowed,
            // SetRecordLink performs the link and DeleteRecord handles removal.
            fPanelUC.AcceptRecords += CanDropAttributeOnPanel;
            fPanelUC.SetRecordLink += LinkAttributesToPanel;
            fPanelUC.DeleteRecord += ManageDeleteAttributeFromPanel;
            fPanelUC.ShowCopyingButton = false;
            fPanelUC.ShowCreateNewButton = false;

            DoViewChanged(fPanelUC, attributeView);
        }

        private List<GridField> GetDisplayFieldsPanelSpecificationsLibrary()
        {
            return fAttributeController.GetDisplayFieldsAttributeWithValues(false);
        }

        private List<GridField> GetDisplayFieldsPanelSpecificationsProject()
        {
            return fAttributeController.GetDisplayFieldsAttributeWithValues(true);
        }

        /// <summary>
        /// When the article helper accepts the drop, or errors are already present, the answer is
        /// simply "no errors". Otherwise the Linker decides whether the dragged objects can join
        /// the active panel definition.
        /// </summary>
        private bool CanDropAttributeOnPanel(object sender, AcceptObjectsEventArgs e)
        {
            if (DragDropArticleHelper.Instance.AcceptsArticle(e) || e.ErrorMessages.Any())
            {
                return !e.ErrorMessages.Any();
            }

            return BusinessServices.Linker.Accepts(fActivePanelDefinition, e.XpoSources);
        }

        private void LinkAttributesToPanel(object sender, SetLinkEventArgs e)
        {
            ExecuteWaitAction(() =>
            {
                // An article drop is handled entirely by the helper, so nothing is linked or saved
                // in that case.
                if (DragDropArticleHelper.Instance.SetArticle(e.Target as IAttributeBase, e.DraggedText))
                {
                    return;
                }

                // Inserts right after the drop target. A target with SequenceNumber 3 gives
                // position 4. When the target is null or has no sequence number, the null
                // propagates through "+ 1" and "?? 0" yields position 0.
                var atPosition = (e.Target as ISequenceNumber)?.SequenceNumber + 1 ?? 0;
                e.LinkedItems = BusinessServices.Linker.Link(fActivePanelDefinition, e.XpoSources, atPosition);
                DoSaveAll();
                // Reloads the grid from storage and focuses the first newly linked item.
                Reload(e.LinkedItems[0] as IFentavexBase);
            });
        }

        /// <summary>
        /// Standard deletion stays in effect for an empty selection or when the first selected
        /// object is not an AttributeBase. Only attribute selections are unlinked from the
        /// definition instead of being deleted.
        /// </summary>
        private void ManageDeleteAttributeFromPanel(object sender, DoDeleteEventArgs e)
        {
            e.StandardDeleteAction = true;
            if (!e.FentavexObjects.Any())
            {
                return;
            }

            if (!(e.FentavexObjects[0] is AttributeBase))
            {
                return;
            }

            e.StandardDeleteAction = false;
            try
            {
                // Grid updates are suspended during unlink and save, and the finally block resumes
                // them even if either step throws.
                fPanelUC.BeginDataUpdate();
                BusinessServices.Linker.UnLink(fActivePanelDefinition, e.FentavexObjects.ToList<ILinked>());
                DoSaveAll();
            }
            finally
            {
                fPanelUC.EndDataUpdate();
            }
        }
        private void Reload(IFentavexBase current)
        {
            fPanelUC.GridController.Reload(GetCollPanelDefinitionAttributes());
            fPanelUC.SetActiveRow(current);
        }

        /// <summary>
        /// Reads the definition fresh from the company standard and sorts it ascending by
        /// SequenceNumber. The grid order then matches the positions LinkAttributesToPanel
        /// computes.
        /// </summary>
        private XPBaseCollection GetCollPanelDefinitionAttributes()
        {
            var attributes = BusinessServices.CompanyStandard.Get.PanelDefinition.Attributes;
            attributes.Sorting = new SortingCollection { new SortProperty(nameof(AttributeBase.SequenceNumber), DevExpress.Xpo.DB.SortingDirection.Ascending) };
            return attributes;
        }

        private BaseUC CreateLibraryDataViewPanelDefinitions()
        {
            var tabViewUC = CreateTabPages();
            SetTags(tabViewUC, Position.Right);
            return tabViewUC;
        }

        private BaseUC CreateTabPages()
        {
            var control = new TabViewUC(new List<TabViewUC.TabPage> { GetTabPageLibraryAttributes() })
            {
                Caption = this.GetCaptionString("Caption_LibraryDetail")
            };
            return control;
        }

        private TabViewUC.TabPage GetTabPageLibraryAttributes()
        {
            // The library tab offers only dynamic fields, calculated fields and plain attributes.
            var attributeTypeFilter = new List<AttributeMainType>
            {
                AttributeMainType.DynamicField,
                AttributeMainType.CalculatedField,
                AttributeMainType.Attribute
            };

            var tabPage = new TabViewUC.TabPage
            {
                Name = this.GetCaptionString("Caption_Attributes"),
                Control = fLibraryDetailAttributesController.Value.CreateAttributeDataViewLibrary(attributeTypeFilter)
            };

            // Any change to the library attribute collection refreshes the left grid so it shows
            // current attribute data.
            fLibraryDetailAttributesController.Value.OnAttributeInCollectionChanged += (sender, e) =>
            {
                RefreshViews();
            };

            fLibraryDetailAttributesController.Value.ShowButtons(true);

            SetTags(tabPage.Control, Position.Right);
            return tabPage;
        }

        private void RefreshViews()
        {
            fPanelUC.GridView.RefreshData();
        }

        /// <summary>
        /// Which branch applies depends on the first entity. When it is an attribute, only the
        /// IAttributeBase entities go to the attribute controller with false; any other selection
        /// goes to the base rules.
        /// </summary>
        public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
        {
            return entities.FirstOrDefault() is IAttributeBase ? fAttributeController.DoAllowDelete(entities.OfType<IAttributeBase>().ToList(), false, out showDeleteQuestion)
                : base.DoAllowDelete(entities, out showDeleteQuestion);
        }

        /// <summary>
        /// The panel list has drag-drop turned off. The right-hand specification view is created
        /// before the grid is configured and paired with it.
        /// </summary>
        private void BuildProjectPanelForm()
        {
            var panelCollection = fPanelService.GetProjectPanels();
            var displayField = CreateDisplayFieldsProjectPanelMaintenanceView();

            fProjectPanelUC = new BaseGridUC(GuiView.LibraryView, DragDropMode.None);
            SetTags(fProjectPanelUC, Position.Left);
            SetDelegatesProjectPanel(fProjectPanelUC);

            var attributeView = CreateLibraryDataViewProjectPanelDefinitions();

            fProjectPanelUC.GridController.Configure(panelCollection, displayField);
            fProjectPanelUC.GridController.DoCustomUnboundColumnData += ManageCustomUnboundColumnData;

            DoViewChanged(fProjectPanelUC, attributeView);
        }

        private List<GridField> CreateDisplayFieldsProjectPanelMaintenanceView()
        {
            // Panels sort by name ascending. "Used" is an unbound, read-only checkbox whose value
            // comes from ManageCustomUnboundColumnData.
            return new List<GridField>
            {
                new GridField(typeof(string), nameof(Panel.Name), this.GetCaptionString("Gridheader_PanelName"), false, ColumnSortOrder.Ascending, true, false),
                new GridField(typeof(string), nameof(Panel.Description), this.GetCaptionString("Gridheader_PanelDescription"), false, ColumnSortOrder.None),
                new GridField(typeof(UnboundColumnType), ColumnNameUsed, this.GetCaptionString("Gridheader_InUse"), sortDescending: true, displayFieldType: GridFieldDisplayFieldType.CheckBox, readOnly: true)
            };
        }

        private BaseUC CreateLibraryDataViewProjectPanelDefinitions()
        {
            var tabControl = new TabViewUC(new List<TabViewUC.TabPage> { GetTabPageProjectPanelAttributes() })
            {
                Caption = this.GetCaptionString("Caption_LibraryDetail")
            };
            SetTags(tabControl, Position.Right);
            return tabControl;
        }

        private TabViewUC.TabPage GetTabPageProjectPanelAttributes()
        {
            var tabPage = new TabViewUC.TabPage
            {
                Name = this.GetCaptionString("Caption_PanelSpecifications"),
            };

            var gridUC = CreatePanelSpecificationUC();
            tabPage.Control = gridUC;

            return tabPage;
        }

        private BaseGridUC CreatePanelSpecificationUC()
        {
            // Replaces any earlier attribute controller, so later calls such as
            // PanelViewCellValueChanged act on this specification grid.
            fAttributeController = new AttributeController();

            var displayField = GetDisplayFieldsPanelSpecificationsProject();

            fPanelSpecUC = new BaseGridUC(BaseGridUC.GridMode.GridView, GuiView.AttributePanelLibraryView, DragDropMode.LibraryGridSelectionDragDropLibraryPanelSpecification, Position.Right)
            {
                ShowCopyingButton = false,
                ShowDeletingButton = false,
                ShowCreateNewButton = false,
                ShowExportExcelButton = false
            };
            SetTags(fPanelSpecUC, Position.Left);
            SetDelegates(fPanelSpecUC);
            fAttributeController.SetAttributeViewDelegates(fPanelSpecUC, CanUpdateOrder: true, CanDelete: false);
            fPanelSpecUC.ShowDeletingButton = false;
            fPanelSpecUC.MultiSelectMode = false;

            // Configured with no collection, so the grid stays empty until
            // DoGetPanelsViewRowChanged loads a focused panel's attributes.
            fPanelSpecUC.GridController.Configure(null, displayField);

            return fPanelSpecUC;
        }

        private void RefreshDetailGrid(XPCollection<AttributeBase> attributeCollection)
        {
            fPanelSpecUC.GridController.Reload(attributeCollection);
        }

        private void ManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var panels = e.Row as Panel;
            // Only the "Used" column is filled here; the panel's InUse value is handed to
            // GridHelper to set the cell.
            if (e.Column.FieldName == ColumnNameUsed)
            {
                var inUse = panels.InUse;
                GridHelper.SetInUseSign(e, ColumnNameUsed, inUse);
            }
        }

        private void SetDelegatesProjectPanel(BaseGridUC panelUC)
        {
            SetDelegates(panelUC);
            panelUC.FocusedRowChanged += DoGetPanelsViewRowChanged;
            panelUC.CopyManual += DoCopyManual;
            panelUC.GridView.CellValueChanged += PanelViewCellValueChanged;
        }

        /// <summary>
        /// Editing a cell in the panel list makes the attribute controller refresh the value cells
        /// of the specification grid.
        /// </summary>
        private void PanelViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            fAttributeController.RefreshAllValueAsObjectCells(fPanelSpecUC);
        }

        /// <summary>
        /// Negative row handles, such as group rows or no focus, are ignored. The detail grid
        /// reloads only when the focused panel differs from the one already shown, which avoids
        /// reloading the same attributes.
        /// </summary>
        private void DoGetPanelsViewRowChanged(GridView sender, IFentavexBase fentavexObject)
        {
            if (sender.FocusedRowHandle < 0)
            {
                return;
            }
            var panel = fentavexObject as Panel;
            if (fSelectedPanel != panel)
            {
                fSelectedPanel = panel;
                RefreshDetailGrid(fSelectedPanel.Attributes);
            }
        }

        /// <summary>
        /// The dialog is disposed by the using block. Only an OK result commits all pending data
        /// and reloads the panel list so the copy appears; any other result changes nothing here.
        /// </summary>
        private void DoCopyManual(IFentavexBase source)
        {
            using (var frm = new CopyPanelForm(source as Panel))
            {
                frm.OnValidateName += ValidateName;
                frm.OnValidateDescription += ValidateDescription;
                frm.OnCopyPanel += OnCopyPanel;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    BusinessServices.Data.CommitAll();
                    var panelCollection = fPanelService.GetProjectPanels();
                    fProjectPanelUC.GridController.Reload(panelCollection);
                }
            }
        }
        private void ValidateName(object sender, ValidateEventArgs e)
        {
            // A null validation result leaves the message null, which the dialog receives as the
            // outcome for that value.
            e.Message = fPanelService.ValidateName(e.Value)?.Message;
        }
        private void ValidateDescription(object sender, ValidateEventArgs e)
        {
            e.Message = fPanelService.ValidateDescription(e.Value)?.Message;
        }
        /// <summary>
        /// Saves the current cursor, shows a wait cursor and a progress dialog during the copy,
        /// then warns that copied tag ids were cleared. The finally block closes the progress
        /// dialog and restores the cursor even if Copy throws.
        /// </summary>
        private void OnCopyPanel(object sender, CopyPanelEventArgs e)
        {
            var oldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DialogProgress.ShowForm(WaitAction.Copying);
                e.Panel.Copy(e.Name, e.Description);
                FormDialog.ShowWarningDialog("Copied Tag Ids are automatically cleared to \r\n prevent duplicates in the Hardware Structure screen.");
            }
            finally
            {
                DialogProgress.CloseForm();
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// A newly created panel is attached to the project service's active project, which
        /// resolves the lazy service on first use.
        /// </summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            var panel = fentavexObject as Panel;
            ProjectService.Value.ActiveProject.AddPanel(panel);
        }

        /// <summary>
        /// Returns without copying when the source is not a Panel; the destination is passed on as
        /// cast, even if that cast gives null.
        /// </summary>
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            var panel = source as Panel;
            var destinationPanel = destination as Panel;
            if (panel == null)
                return;
            panel.Copy(destinationPanel);
        }

        /// <summary>
        /// Company-standard mode rebuilds through BuildForm, which checks the same fFunction, so
        /// both cases end in a full rebuild of the current screen.
        /// </summary>
        protected internal override void ReloadData()
        {
            switch (fFunction)
            {
                case Function.AttributePanelSettings:
                    BuildForm();
                    break;
                case Function.ProjectPanels:
                    BuildProjectPanelForm();
                    break;
            }
        }
        /// <summary>
        /// Disposes the grids this controller created; the null checks cover the grids of the mode
        /// that was never built.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fProjectPanelUC?.Dispose();
                fPanelSpecUC?.Dispose();
                fPanelUC?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
