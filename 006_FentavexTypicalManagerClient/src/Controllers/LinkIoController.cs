/*
 * Handles the plus and delete buttons of an IO link cell in a module grid. A click first finds the
 * focused row that carries an IO link. Plus opens a selection dialog listing the product's module
 * IOs, marks those already linked by modules of the same kind in a Yes/No column, and links the IO
 * chosen on OK. Delete unlinks the current IO. Either way the data is committed and the focused
 * row redrawn. The list of in-use IOs is instance state, rebuilt on each click and read by the
 * dialog's unbound-column handler while the dialog is open.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class LinkIoController : ClientControllerContext, ILinkIoController
    {
        /// <summary>
        /// IOs already linked by modules of the clicked module's kind. Filled before the dialog
        /// opens and read by ManageIoItemInUse to answer the in-use column.
        /// </summary>
        private readonly List<IModuleIo> fUsedModuleIos;

        public LinkIoController(IModuleIoDisplayFieldsBuilder moduleIoDisplayFieldsBuilder)
        {
            fUsedModuleIos = new List<IModuleIo>();

            Guard.ArgumentNotNull(moduleIoDisplayFieldsBuilder, nameof(IModuleIoDisplayFieldsBuilder));
            ModuleIoDisplayFieldsBuilder = moduleIoDisplayFieldsBuilder;

            LinkerService = Resolve<ILinkerService>();
        }

        private IModuleIoDisplayFieldsBuilder ModuleIoDisplayFieldsBuilder { get; }

        private ILinkerService LinkerService { get; }

        void ILinkIoController.DoIoLinkButtonEditOnClickEvent(object sender, ButtonPressedEventArgs e)
        {
            // Emptied first so that marks from an earlier click do not carry over into this
            // dialog.
            fUsedModuleIos.Clear();

            var btnEdit = sender as ButtonEdit;
            // Leaves without committing when the editor is not inside a grid whose focused view is
            // a grid view, or when the focused row has no IO link.
            if (btnEdit?.Parent is not GridControl gridControl || gridControl.FocusedView is not GridView gridView || gridView.GetFocusedRow() is not ILinkedIO linkedIo)
                return;

            switch (e.Button.Kind)
            {
                case ButtonPredefines.Plus:
                    ShowIoLinkModuleForm(linkedIo as IModuleBase, ModuleIoDisplayFieldsBuilder.GetDisplayFieldsIoModuleIoLink());
                    break;

                case ButtonPredefines.Delete:
                    if (linkedIo.ModuleIo is { })
                        LinkerService.UnLink(linkedIo.ModuleIo, linkedIo as ILinked);

                    break;
            }

            // Reached for any button kind once a linked row is found, so a commit also follows a
            // delete on a row with no IO to unlink.
            BusinessServices.Data.CommitAll();
            btnEdit.Refresh();
            gridView.RefreshRow(gridView.FocusedRowHandle);
        }

        private void ShowIoLinkModuleForm(IModuleBase moduleBase, List<GridField> displayFields)
        {
            // The owner must be a product; any other owner makes this cast throw.
            var product = (IProduct)moduleBase.GetOwner();
            // Every module of the same kind in the product counts, including the one being edited,
            // so its current IO also shows as in use.
            foreach (ILinkedIO linkedModule in GetModulesFromProduct(product, moduleBase).OfType<ILinkedIO>())
            {
                if (linkedModule.ModuleIo is { })
                {
                    fUsedModuleIos.Add(linkedModule.ModuleIo);
                }
            }

            using (var form = new SelectItemForm(product.ModuleIos, moduleBase, displayFields))
            {
                form.BaseGridUC.GridController.DoCustomUnboundColumnData += ManageIoItemInUse;
                form.OnOkClick += OnIoItemsOkClick;
                form.Text = Resources.Caption_SelectModuleIo;
                form.ShowDialog();
            }

            // Links the IO picked on OK to the module whose button was pressed; the local function
            // captures that module.
            void OnIoItemsOkClick(IModuleIo x)
            {
                LinkerService.Link(x, moduleBase);
            }
        }

        private static IEnumerable<IModuleBase> GetModulesFromProduct(IProduct product, IModuleBase moduleBase)
        {
            // An unlisted module kind throws NotSupportedException carrying the type name, which
            // also ends the click handler before the commit.
            return moduleBase switch
            {
                IModuleElectrical => product.ModuleElectricals,
                IModuleScada => product.ModuleScadas,
                IModuleDocument => product.ModuleDocuments,
                IModuleLogical => product.ModuleLogicals,
                _ => throw new NotSupportedException(moduleBase.GetType().ToString())
            };
        }

        private void ManageIoItemInUse(object sender, CustomColumnDataEventArgs e)
        {
            // Only requests to get data for the UsedInModule column are answered; other columns
            // and set requests are left untouched.
            if (!e.IsGetData || e.Column.FieldName != "UsedInModule")
                return;

            // The row object is looked up among the collected IOs with Contains, and the resource
            // key Value_Yes or Value_No supplies the shown text.
            e.Value = Resources.GetResFromKey(fUsedModuleIos.Cast<object>().Contains(e.Row) ? "Value_Yes" : "Value_No");
        }
    }
}
