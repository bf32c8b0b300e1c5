/*
 * Shows every manufacturer from the manufacturer service in a single-column, name-sorted master
 * grid and handles adding and deleting manufacturers through the service layer. Before a delete,
 * the group service is asked whether the manufacturers may be removed. Edits made in the grid are
 * republished as the parameterless OnCellValueChanged event, and the grid itself is exposed
 * through BaseGridUC, so another controller can show it and react to changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public class LibraryManufacturerController : BaseController, ILibraryManufacturerController
    {
        public LibraryManufacturerController(TmFunctions function)
            : base(function)
        {
            BaseGridUC = new BaseGridUC(GuiView.MasterDetail, DragDropMode.CopyForFixListAccurate) { ShowCopyingButton = false };
            var manService = ServiceLocator.GetInstance<IManufacturerService>();
            // The manufacturer list is fetched only here, when the controller is constructed;
            // ReloadData later only refreshes the view over this same data source.
            BaseGridUC.GridController.Configure(manService.GetManufacturers(), GetDisplayFields());
            SetTags(BaseGridUC, Position.Master);
            SetDelegates(BaseGridUC);
            // Each cell edit in the grid is forwarded to OnCellValueChanged through
            // DoCellValueChanged.
            BaseGridUC.GridView.CellValueChanged += DoCellValueChanged;
        }
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            var m = fentavexObject.IsNotNull<Manufacturer>();
            ServiceLocator.GetInstance<IManufacturerService>().Create(m);
        }

        public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
        {
            // Indexing entities[0] means an empty list throws before the service is asked.
            entities[0].IsNotNull<Manufacturer>();
            showDeleteQuestion = true;
            // A null result means the service has no objection, so the delete goes ahead with the
            // standard delete question. Otherwise the warning dialog replaces that question, and
            // only OK allows the delete.
            var msgDto = ServiceLocator.GetInstance<IManufacturerGroupService>()
                .CanRemoveManufacturers(entities.OfType<IManufacturer>().ToList());
            if (msgDto == null)
            {
                return true;
            }

            showDeleteQuestion = false;
            return FormDialog.ShowWarningCancelableDialog(msgDto.Message) == DialogResult.OK;
        }

        public delegate void UpdateValueAfterChange();
        /// <summary>
        /// LibraryManufacturerGroupController subscribes here so it can reload its group links
        /// after a manufacturer is edited.
        /// </summary>
        public event UpdateValueAfterChange OnCellValueChanged;

        public IBaseGridUC BaseGridUC { get; }

        private List<GridField> GetDisplayFields()
        {
            return new List<GridField> {
                new GridField(typeof(string), "Name", Language.GetString("Gridheader_ManufacturerName"),
                    false, ColumnSortOrder.Ascending, true)
            };
        }

        public void DoCellValueChanged(object sender, EventArgs e)
        {
            OnCellValueChanged?.Invoke();
        }

        protected internal override void ReloadData()
        {
            BaseGridUC.GridView.RefreshData();
        }
    }
}
