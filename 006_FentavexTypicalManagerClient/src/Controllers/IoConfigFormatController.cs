/*
 * Builds and runs the editing screen for one I/O format's configurations. The left side is a tree
 * grid of configs with a detail grid of their elements, and a library tab lists element types that
 * can be dragged onto it. SetConfiguration must run before BuildForm, which reads the stored
 * format; ReloadData fetches the format again by key and rebuilds. Grid events decide per row
 * which element cells are greyed and locked: RangeMax stays open only for numeric types,
 * LiteralValue only for Separator. Drops onto a config or an element are checked and linked
 * through the business linker, and then everything is saved.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using DevExpress.Xpo;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
    using Fentavex.TypicalManager.Client.Controllers.MenuControl;
    using Fentavex.TypicalManager.Client.Services;
    using Fentavex.TypicalManager.Client.UserControls;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Events;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Interfaces;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Common.UI.Resources;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

    /// <summary>
    /// Presenter for the I/O format configuration form; it shares base handlers with other
    /// controllers and adds the row-dependent editing rules for elements.
    /// </summary>
    internal class IoConfigFormatController : BaseController, IFormPresenter
    {
        /// <summary>
        /// The format being edited; null until SetConfiguration is called, so BuildForm and
        /// ReloadData depend on that call having happened.
        /// </summary>
        private IoFormat fIoFormat;

        /// <summary>
        /// Raised when the config control asks to go to a format, passing the selected object on to
        /// whoever subscribed.
        /// </summary>
        internal event OnSelectObject OnSelectIoFormat;

        public IoConfigFormatController()
            : base(GuiView.MainForm)
        {
            FormTag = 20;
        }

        public void SetConfiguration(IoFormat format)
        {
            // A null format is rejected here, so later dereferences of fIoFormat in BuildForm
            // cannot see null from this path.
            Guard.ArgumentNotNull(format, "IoFormat");
            this.fIoFormat = format;
        }

        public void BuildForm()
        {
            // Clears any filter left on the collection so the tree shows every config of the
            // format, not a leftover subset.
            fIoFormat.IoFormatConfigs.Filter = null;
            var ioFormatConfigs = fIoFormat.IoFormatConfigs;
            var displayFieldsIoFormatConfigs = GetDisplayFieldsIoFormatConfigs();
            var ioFormatConfigUC = new IoFormatConfigUC(GuiView, DragDropMode.SourceAndTarget)
            {
                IoFormat = this.fIoFormat
            };
            // Handlers are attached before Configure and SetActiveRow, so events raised while the
            // grid is filled already reach this controller.
            this.SetDelegates(ioFormatConfigUC);
            this.SetTags(ioFormatConfigUC, Position.Left);
            this.SetTags(ioFormatConfigUC.IoFormatConfigTreeView, Position.Left);
            var ioFormatConfigDetails = GetIoFormatConfigDetails();
            BaseUC libraryDataViewLibrary = GetLibraryDataViewLibrary();
            // Binds the configs as the top level and adds one detail level, the element grid,
            // through the relation named in GetIoFormatConfigDetails.
            ioFormatConfigUC.Configure(ioFormatConfigs, displayFieldsIoFormatConfigs, ioFormatConfigDetails);
            this.DoViewChanged(ioFormatConfigUC, libraryDataViewLibrary);
            // Starts with no row selected.
            ioFormatConfigUC.SetActiveRow(null);

            // ChildViews[0] is taken to be the element grid, the only detail that
            // GetIoFormatConfigDetails defines.
            SetConfigDelegates(ioFormatConfigUC.IoFormatConfigTreeView);
        }

        private List<GridField> GetDisplayFieldsIoFormatConfigs()
        {
            var gridHeaderIoFormatConfigName = ResourceUtils.GetLocalazedString("Gridheader_IoFormatConfigName");
            var gridHeaderIoFormatConfigDescription = ResourceUtils.GetLocalazedString("Gridheader_IoFormatConfigDescription");
            var gridHeaderIoFormatConfigView = ResourceUtils.GetLocalazedString("Gridheader_IoFormatConfigView");
            var enableText = ResourceUtils.GetLocalazedString("Gridheader_Enable");

            // Config rows are sorted by Name ascending; headers come from localized resources.
            return new List<GridField>
            {
                new GridField(typeof(string), "Name", gridHeaderIoFormatConfigName, false, DevExpress.Data.ColumnSortOrder.Ascending),
                new GridField(typeof(string), "Description", gridHeaderIoFormatConfigDescription, false),
                new GridField(typeof(string), "AsString", gridHeaderIoFormatConfigView, true),
                new GridField(typeof(bool), "Enabled", enableText, false)
            };
        }

        private List<DetailType> GetIoFormatConfigDetails()
        {
            // The single detail level reads each config's IoFormatConfigElements collection and
            // shows it with the element columns.
            var detailType = new DetailType(ResourceUtils.GetLocalazedString("Caption_IoFormatConfigElements"), "IoFormatConfigElements", GetDetailFieldsIoFormatConfigElements());
            var result = new List<DetailType>(1) { detailType };

            return result;
        }

        private List<GridField> GetDetailFieldsIoFormatConfigElements()
        {
            var gridHeaderIoFormatConfigElementName = ResourceUtils.GetLocalazedString("Gridheader_IoFormatConfigElementName");
            var gridHeaderIoFormatConfigElementSize = ResourceUtils.GetLocalazedString("Gridheader_IoFormatConfigElementSize");
            var gridIoFormatConfigElementRangeMax = ResourceUtils.GetLocalazedString("Gridheader_IoFormatConfigElementRangeMax");
            var gridIoFormatConfigElementValue = ResourceUtils.GetLocalazedString("Gridheader_IoFormatConfigElementValue");
            var gridHeaderSequenceNumber = ResourceUtils.GetLocalazedString("Gridheader_SequenceNumber");

            // Sorting by SequenceNumber ascending shows elements in their stored order, which
            // OnDoSetLink also uses when inserting after an element.
            return new List<GridField>
            {
                new GridField(typeof(string), "ConfigTypeAsString", gridHeaderIoFormatConfigElementName, true),
                new GridField(typeof(int), "Length", gridHeaderIoFormatConfigElementSize, false),
                new GridField(typeof(int), "RangeMax", gridIoFormatConfigElementRangeMax, false),
                new GridField(typeof(string), "LiteralValue", gridIoFormatConfigElementValue, false),
                new GridField(typeof(int), "SequenceNumber", gridHeaderSequenceNumber, false, DevExpress.Data.ColumnSortOrder.Ascending, false)
            };
        }

        private BaseUC GetLibraryDataViewLibrary()
        {
            // The library panel on the other side of the view; it holds one tab listing the
            // element types.
            return new TabViewUC(GetTabPagesLibraryIOFormatConfig()) { Caption = ResourceUtils.GetLocalazedString("Caption_LibraryDetail") };
        }

        private List<TabViewUC.TabPage> GetTabPagesLibraryIOFormatConfig()
        {
            var result = new List<TabViewUC.TabPage>(1);

            var tabPageConfigTypes = new TabViewUC.TabPage
            {
                Name = ResourceUtils.GetLocalazedString("Caption_IoFormatConfigElementTypes"),
                Control = GetIoFormatConfigElementTypesView()
            };
            result.Add(tabPageConfigTypes);

            return result;
        }

        private void SetDelegates(IoFormatConfigUC ioFormatConfigUC)
        {
            // Base handlers are attached to the tree view, then this form's own navigation,
            // styling, editor and row-change handlers follow.
            base.SetDelegates(ioFormatConfigUC.IoFormatConfigTreeView);
            ioFormatConfigUC.OnIoFormat += DoGotoIoFormat;
            ioFormatConfigUC.IoFormatConfigTreeView.RowCellSetStyleEvent += this.DoRowCellSetStyleEvent;
            ioFormatConfigUC.IoFormatConfigTreeView.BeforeShowingGridEditor += this.DoBeforeShowingGridEditor;
            ioFormatConfigUC.IoFormatConfigTreeView.RowChanged += this.DoIoFormatConfigTreeViewRowChanged;
        }

        private void SetConfigDelegates(BaseTreeViewUC ioFormatConfigTreeView)
        {
            ioFormatConfigTreeView.ChildViews[0].CustomColumnDisplayText += CustomColumnDisplayText;
        }

        private void CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // ListSourceRowIndex is negative for rows with no data-source position, so only real
            // element rows are looked up.
            if (e.Column.FieldName == "RangeMax" && e.ListSourceRowIndex >= 0)
            {
                var ioFormatConfigElement = (((GridView)sender).DataSource as XPCollection<IoFormatConfigElement>)[e.ListSourceRowIndex];
                // Blanks the RangeMax text of non-numeric elements; for example, a Separator
                // element holding RangeMax 0 shows an empty cell instead of 0.
                if(ioFormatConfigElement != null && !this.IOFormatConfigTypeIsScaleType(ioFormatConfigElement))
                {
                    e.DisplayText = "";
                }
            }
        }

        private void DoIoFormatConfigTreeViewRowChanged(GridView sender, IFentavexBase fentavexObject)
        {
            // The exact type check matches IoFormatConfigElement only, not subclasses; the owning
            // config is then reloaded from the data layer after an element row changes.
            if (fentavexObject != null && fentavexObject.GetType() == typeof(IoFormatConfigElement))
            {
                ((IoFormatConfigElement)fentavexObject).IoFormatConfig.Reload();
            }
        }
        private void DoGotoIoFormat(IFentavexBase selectedObject)
        {
            // Does nothing when no one has subscribed.
            OnSelectIoFormat?.Invoke(selectedObject);
        }

        private void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            // Non-GridView senders are ignored.
            GridView gridView = sender as GridView;
            if (gridView == null)
            {
                return;
            };

            switch (e.Column.FieldName)
            {
                case "RangeMax":
                    // A row that is not an element, or an element of a non-numeric type, gets the
                    // disabled colour in RangeMax.
                    if (!this.IOFormatConfigTypeIsScaleType(gridView, e.RowHandle))
                        e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                    break;

                case "LiteralValue":
                    // Only Separator elements keep LiteralValue in normal colour; all other rows
                    // are greyed.
                    if (!this.IOFormatConfigTypeIsSeparator(gridView, e.RowHandle))
                        e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                    break;
            }
        }

        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            GridView gridView = sender as GridView;

            // Mirrors the colouring in DoRowCellSetStyleEvent, so a greyed cell is also read-only;
            // for example, a Decimal element can edit RangeMax but not LiteralValue.
            switch (e.Column.FieldName)
            {
                case "RangeMax":
                    e.ReadOnly = !this.IOFormatConfigTypeIsScaleType(gridView, e.RowHandle);
                    break;

                case "LiteralValue":
                    e.ReadOnly = !this.IOFormatConfigTypeIsSeparator(gridView, e.RowHandle);
                    break;
            }
        }

        /// <summary>
        /// The numeric types are the only types with a range; every other
        /// type, Separator included, gets a greyed and locked RangeMax.
        /// </summary>
        private bool IOFormatConfigTypeIsScaleType(IoFormatConfigElement configElement)
        {
            // Example: Hexadecimal returns true, while Separator and any type not listed fall to
            // default and return false.
            switch(configElement.ConfigType)
            {
                case IoFormatConfigType.Octal:
                case IoFormatConfigType.Decimal:
                case IoFormatConfigType.Hexadecimal:
                    return true;
                default:
                    return false;
            };
        }

        private bool IOFormatConfigTypeIsScaleType(GridView sender, int rowHandle)
        {
            // A row handle that does not resolve to an element, such as a config row, gives null
            // and so counts as not numeric.
            var folderContext = (sender).GetRow(rowHandle) as IoFormatConfigElement;
            return folderContext != null && this.IOFormatConfigTypeIsScaleType(folderContext);
        }

        private bool IOFormatConfigTypeIsSeparator(GridView sender, int rowHandle)
        {
            var folderContext = (sender).GetRow(rowHandle) as IoFormatConfigElement;
            // Same null rule as the scale check: rows that are not elements are never Separator.
            return folderContext != null && folderContext.ConfigType == IoFormatConfigType.Separator;
        }

        private BaseUC GetIoFormatConfigElementTypesView()
        {
            // Every known element type is listed; SourceExceptTarget lets rows be dragged out of
            // this grid but not dropped onto it.
            var ioFormatConfigTypes = IoFormatConfigTypesService.GetAllIoFormatConfigTypes();
            var fieldsIoFormatConfigsUnits = GetDetailFieldsIoFormatConfigElementTypes();
            var baseGridUc = new BaseGridUC(GuiView.ChildForm, DragDropMode.SourceExceptTarget);
            // The base overload, given a BaseGridUC, is used here rather than the IoFormatConfigUC
            // overload in this class.
            this.SetDelegates(baseGridUc);
            baseGridUc.GridController.Configure(ioFormatConfigTypes, fieldsIoFormatConfigsUnits);
            baseGridUc.SetActiveRow(null);
            this.SetTags(baseGridUc, Position.Middle);

            return baseGridUc;
        }

        private List<GridField> GetDetailFieldsIoFormatConfigElementTypes()
        {
            var gridHeaderIoFormatConfigElementType = ResourceUtils.GetLocalazedString("Gridheader_IoFormatConfigElementType");

            return new List<GridField>
            {
                new GridField(typeof(string), "IoFormatConfigTypeAsString", gridHeaderIoFormatConfigElementType, true)
            };
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
        }

        /// <summary>
        /// The source must be an IoFormatConfig or the cast throws; the destination is passed on as
        /// ICopyable.
        /// </summary>
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            ((IoFormatConfig)source).Copy(destination as ICopyable);
        }

        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            // A drop onto an element is judged against its parent config, so both targets use the
            // same acceptance rule; any other target is refused.
            switch (e.Target)
            {
                case IoFormatConfig ioFormatConfig:
                    return BusinessServices.Linker.Accepts(ioFormatConfig, e.XpoSources);
                case IoFormatConfigElement ioFormatConfigElement:
                    return BusinessServices.Linker.Accepts(ioFormatConfigElement.IoFormatConfig, e.XpoSources);
                default:
                    return false;
            }
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            if (e.Target is IoFormatConfig)
            {
                // Dropping on a config links the sources to that config with no position given.
                e.LinkedItems = BusinessServices.Linker.Link(e.Target as ILinkedOwner, e.XpoSources);
            }
            if (e.Target is IoFormatConfigElement ioFormatConfigElement)
            {
                // Dropping on an element inserts right after it; for example, a target with
                // SequenceNumber 3 links the new items starting at position 4.
                e.LinkedItems = BusinessServices.Linker.Link(ioFormatConfigElement.IoFormatConfig, e.XpoSources, ioFormatConfigElement.SequenceNumber + 1);
            }
            // Saving runs after either branch, and also when the target matches neither type.
            this.DoSaveAll();
        }

        protected internal override void ReloadData()
        {
            // Fetches a fresh copy by Oid from the current unit of work; if the object no longer
            // exists, GetObjectByKey yields null and SetConfiguration's guard throws before
            // BuildForm runs.
            this.SetConfiguration(BusinessServices.Data.UnitOfWork.GetObjectByKey<IoFormat>(this.fIoFormat.Oid));
            this.BuildForm();
        }
    }
}
