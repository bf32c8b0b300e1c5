/*
 * Shows I/O stations in a grid that can be dragged from, and enforces the grid's editing rules and
 * product links. BuildForm creates the grid, hooks its events and columns, and passes it with the
 * I/O unit library control to DoViewChanged. The station's InUse flag fills the unbound "Used"
 * column and also colours and locks the slot-count and remote-I/O cells. Dropping a product onto
 * an I/O module library links the two, clearing the product editor unlinks it, and both actions
 * end with DoSaveAll.
 */
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Res = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class IoStationController : BaseController, IFormPresenter
    {
        private BaseGridUC fIoStationUC;
        /// <summary>
        /// Created once in the constructor and reused by every BuildForm call, including rebuilds
        /// from ReloadData.
        /// </summary>
        private readonly IoUnitController fIoUnitController;

        public IoStationController() : base(GuiView.All)
        {
            fIoUnitController = new IoUnitController(GuiView.All);
        }

        public void BuildForm()
        {
            // A new grid control is made on each call, so a reload replaces the previous one
            // rather than refreshing it.
            fIoStationUC = new BaseGridUC(GuiView, DragDropMode.Source);

            SetEvents(fIoStationUC);
            SetTags(fIoStationUC, Position.Bottom);

            var stationGroupingUc = fIoUnitController.GetLibraryUC();

            // The library's tab pages are tagged at the top, while the station grid is tagged at
            // the bottom.
            foreach (var tabpage in stationGroupingUc.TabPages)
            {
                SetTags(tabpage.Control, Position.Top);
            }

            fIoStationUC.GridController.Configure(typeof(IoStation), GetDisplayFields());
            fIoStationUC.GridController.DoCustomUnboundColumnData += ManageCustomUnboundColumnData;

            // Hands both the station grid and the library control to the base view logic in one
            // call.
            DoViewChanged(fIoStationUC, stationGroupingUc);
        }

        private List<GridField> GetDisplayFields()
        {
            var sName = Res.Gridheader_IoStationName;
            var sNumberOfChannels = Res.Gridheader_IoStationNumberOfSlots;
            var sEnable = Res.Gridheader_Enable;
            var sInUse = Res.Gridheader_InUse;
            var sRemoteIo = Res.Gridheader_IsRemoteIo;
            var sProductId = Res.Gridheader_ProductId;
            var sDescription = Res.Gridheader_Description;
            var sGroup = Res.Gridheader_Group;
            var sSubGroup = Res.Gridheader_SubGroup;

            // Name is the default ascending sort, and the Product.Id path reads the Id of the
            // linked product. The "Used" field has no IoStation property behind it, so its text
            // must match the name checked in ManageCustomUnboundColumnData.
            var fields = new List<GridField>
            {
                new GridField(typeof (string), nameof(IoStation.Name), sName, false, DevExpress.Data.ColumnSortOrder.Ascending),
                new GridField(typeof (string), nameof(IoStation.Description), sDescription, false),
                new GridField(typeof (int), nameof(IoStation.NumberOfSlots), sNumberOfChannels, false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.EditableChannelComboBoxNotLink),
                new GridField(typeof (bool), nameof(IoStation.IsRemoteIo), sRemoteIo, false),
                // Product with image
                new GridField(typeof (string), $"{nameof(IoStation.Product)}.{nameof(Product.Id)}", sProductId, false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.NotEditableWithProductImage),
                new GridField(typeof (string), nameof(IoStation.Group), sGroup, false),
                new GridField(typeof (string), nameof(IoStation.SubGroup), sSubGroup, false),
                new GridField(typeof (bool), nameof(IoStation.Enabled), sEnable, false),
                new GridField(typeof (UnboundColumnType), "Used", sInUse, true, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.NotEditableTrueMarked, true)
            };
            return fields;
        }

        private void ManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only the "Used" column is filled here; any other unbound column would stay empty.
            if (e.Column.FieldName.Equals("Used"))
            {
                var inUse = ((IoStation)e.Row).InUse;
                GridHelper.SetInUseSign(e, "Used", inUse);
            }
        }

        /// <summary>
        /// Casts the row object directly, so every row in the view must be an IoStation.
        /// </summary>
        private bool IOStationIsInUse(GridView view, int rowHandle)
        {
            return ((IoStation)view.GetRow(rowHandle)).InUse;
        }

        private void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            var gridView = sender as GridView;
            if (gridView == null)
                return;

            // Only these two columns depend on use; other columns of an in-use station keep their
            // normal look.
            if (e.Column.FieldName == nameof(IoStation.NumberOfSlots) || e.Column.FieldName == nameof(IoStation.IsRemoteIo))
            {
                // The focused row keeps its normal colour. For example, an in-use station on row 3
                // is painted disabled unless row 3 has the focus.
                if (IOStationIsInUse(gridView, e.RowHandle) && gridView.FocusedRowHandle != e.RowHandle)
                {
                    e.Appearance.BackColor = Appearance.ItemDisabledColor;
                }
            }
        }

        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (e.Column.FieldName == nameof(IoStation.NumberOfSlots) || e.Column.FieldName == nameof(IoStation.IsRemoteIo))
            {
                // Sets ReadOnly on every check of these columns, so a station that is no longer in
                // use becomes editable again.
                e.ReadOnly = IOStationIsInUse(sender as GridView, e.RowHandle);
            }
        }

        /// <summary>
        /// Every button-edit click raised by the grid controller is handled as removing the focused
        /// station's product.
        /// </summary>
        private void DoDeleteProduct(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var ioStation = fIoStationUC.GetFocusedRecord() as IoStation;
            if (ioStation != null)
            {
                // The editor is cleared whenever a station has the focus, even when
                // DoUnlinkProduct finds no product to unlink.
                DoUnlinkProduct(ioStation);
                ((DevExpress.XtraEditors.ButtonEdit)sender).EditValue = null;
            }
        }

        private void DoUnlinkProduct(IoStation ioStation)
        {
            if (ioStation.Product != null)
            {
                // The unlink is saved straight away with the rest of the pending changes.
                BusinessServices.Linker.UnLink(ioStation, ioStation.Product);
                DoSaveAll();
            }
        }

        private void SetEvents(BaseGridUC ioStationUC)
        {
            SetDelegates(ioStationUC);

            ioStationUC.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
            ioStationUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            ioStationUC.GridController.DoButtonEditOnClickEvent += DoDeleteProduct;

            // Reference lookup is handled by the shared ReferenceController instance, not by this
            // controller.
            ioStationUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
        }

        /// <summary>
        /// The station joins the active company standard's library, and then gets its first I/O
        /// unit.
        /// </summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // Objects that are not IoStation are ignored.
            var station = fentavexObject as IoStation;
            if (station != null)
            {
                ((CompanyStandard)BusinessServices.Configuration).IoStations.Add(station);
                station.AddIoUnit();
            }
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            var station = (IoStation)source;
            // The direct cast throws for a non-station source, so the null check guards only a
            // null source. A destination that is not ICopyable reaches Copy as null.
            station?.Copy(destination as ICopyable);
        }

        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            var target = e.Target;
            // An empty source list or a missing target is refused before anything is inspected,
            // and only the first source is considered after that.
            if (target == null || e.XpoSources.Count == 0) return false;

            var source = e.XpoSources.FirstOrDefault();
            if (source is Product)
            {
                // Products are accepted only on an IoModuleLibrary target, and the Linker has the
                // final say.
                var station = target as IoModuleLibrary;
                if (station != null)
                {
                    return BusinessServices.Linker.Accepts(station, source as ILinked);
                }
            }

            return false;
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            // Follows the same rules as DoAcceptsObjects: the first source must be a Product and
            // the target an IoModuleLibrary.
            var source = e.XpoSources.FirstOrDefault() as ILinked;
            if (source is Product)
            {
                var target = e.Target as IoModuleLibrary;
                if (target != null)
                {
                    // OfType drops a null result, so if Link returns null, LinkedItems becomes an
                    // empty list. The change is then saved either way.
                    e.LinkedItems = new List<ILinked> { BusinessServices.Linker.Link(target, source) }.OfType<ILinked>().ToList();
                    DoSaveAll();
                }
            }
        }

        /// <summary>
        /// A reload rebuilds the whole form through BuildForm.
        /// </summary>
        protected internal override void ReloadData()
        {
            BuildForm();
        }
    }
}
