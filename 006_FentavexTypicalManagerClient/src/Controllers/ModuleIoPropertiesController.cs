/*
 * Runs the module I/O properties grid. For each row and column it decides whether a cell is
 * read-only, which editor the cell gets and which background colour it shows, and it writes lookup
 * edits back to the module I/O object. Columns are matched by field-name prefix, except
 * "IoSignalTypesAsString" and "IoAddress", which must match exactly. Root rows are handled apart
 * in all three paths: on key columns they are locked, get a plain text editor and are shown in the
 * disabled colour. The read-only rules and the colour rules use the same conditions, so a cell
 * that is greyed out is also the one that cannot be edited.
 */
using Ninject;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.DataSource;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Services;
using GuiResources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class ModuleIoPropertiesController : ModuleIoPropertiesBaseController, IModuleIoPropertiesController
    {
        public ModuleIoPropertiesController(
            ILinkIoController linkIoController,
            IModulePropertiesDisplayFieldsBuilder displayFieldsBuilder,
            IModuleIoDisplayFieldsBuilder moduleIoDisplayFieldsBuilder,
            IModuleIoProvider ioService,
            IComponentCreator componentCreator,
            IDataTransferObjectsBuilder dataTransferObjectsBuilder,
            ICompanyStandardService companyStandardService,
            IModuleIoControllerRepositoryItemHelper moduleIoPropertiesControllerHelper,
            IGridViewHelper gridViewHelper) : base(linkIoController, displayFieldsBuilder, moduleIoDisplayFieldsBuilder, ioService, componentCreator, dataTransferObjectsBuilder, companyStandardService, moduleIoPropertiesControllerHelper, gridViewHelper) { }


        protected override void SetEvents(IBaseGridUC baseGridUC)
        {
            // The base wiring runs first, and then the lookup handler is added to the grid
            // controller, so base handlers keep working alongside it.
            base.SetEvents(baseGridUC);
            baseGridUC.GridController.OnLookupValueXpoChanging += DoOnLookupValueXpoChanging;

        }



        /// <summary>
        /// Returns false only when the row is not a module I/O or the user cancels a clear. Every
        /// other path returns true, including columns that match no branch.
        /// </summary>
        private bool DoOnLookupValueXpoChanging(IFentavexBase fentavexBase, object editValue, EventArgs e, DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            if (!(fentavexBase is IModuleIo moduleIO)) { return false; }
            // A null edit value means the lookup is being cleared. The warning dialog must return
            // OK, or nothing is changed.
            if (editValue == null && FormDialog.ShowWarningCancelableDialog(GuiResources.Delete_1_Item) != DialogResult.OK) { return false; }


            // The focused column picks which property receives the value. Each `as` cast stores
            // null when the value has a different type.
            if (gridView.FocusedColumn.FieldName.StartsWith("IoTextItem"))
            { moduleIO.IoTextItem = editValue as IoTextItem; return true; }

            if (gridView.FocusedColumn.FieldName.StartsWith("IoSymbolic"))
            { moduleIO.IoSymbolic = editValue as IoSymbolic; return true; }


            // IoType is set through a cast to the concrete ModuleIo. Any other IModuleIo
            // implementation would throw InvalidCastException here.
            if (gridView.FocusedColumn.FieldName.StartsWith("IoType"))
            { ((ModuleIo)moduleIO).IoType = editValue as IoType; return true; }


            if (gridView.FocusedColumn.FieldName.StartsWith("IoSignalType"))
            { moduleIO.IoSignalType = editValue as IoSignalType; return true; }



            // An unmatched column changes nothing but still reports true.
            return true;
        }

        #region Column ReadOnly und RepositoryItems
        /// <summary>
        /// The checks do not exclude each other, and each one assigns ReadOnly outright. A column
        /// that matches a later rule therefore gets that rule's value, except after the root
        /// key-column rule, which sets it to true and returns.
        /// </summary>
        public override void SetColumnReadOnly(GridSource source, bool isKeyColumn)
        {
            // Rows without a module I/O leave the editor's ReadOnly flag as it was.
            if (source?.ModuleIo == null) { return; }

            // On a root row, key columns are always locked and no later rule can unlock them.
            if (isKeyColumn && source.ModuleIo.IsRoot) { source.GridEditor.ReadOnly = true; return; }

            if (source.GridEditor.Column.FieldName.StartsWith("IoType")) { source.GridEditor.ReadOnly = IsIoTypeReadOnly(source.ModuleIo); }

            if (source.GridEditor.Column.FieldName.StartsWith("IsSpare")) { source.GridEditor.ReadOnly = !source.ModuleIo.IsSpareEditable; }

            if (source.GridEditor.Column.FieldName.StartsWith("AllowedIoSignalTypesAsString")) { source.GridEditor.ReadOnly = IsAllowedIoSignalTypeReadOnly(source.ModuleIo); }

            // The exact match keeps this rule off longer names. "AllowedIoSignalTypesAsString" is
            // handled only by the prefix rule above, because it does not start with
            // "IoSignalTypes".
            if (source.GridEditor.Column.FieldName == "IoSignalTypesAsString") { source.GridEditor.ReadOnly = IsIoSignalTypeReadOnly(source.ModuleIo); }

            // The text item can only be edited once a symbolic has been chosen.
            if (source.GridEditor.Column.FieldName.StartsWith("IoTextItem")) { source.GridEditor.ReadOnly = source.ModuleIo.IoSymbolic == null; }

            // The address stays locked until the row has a channel.
            if (source.GridEditor.Column.FieldName == "IoAddress") { source.GridEditor.ReadOnly = source.ModuleIo.IoChannel == null; }
        }

        /// <summary>
        /// Returns true when this method has chosen the cell's editor. Non-key columns and rows
        /// without a module I/O return false so that other handling can apply.
        /// </summary>
        public override bool DoModuleIoCustomRowCellEdit(GridSource source, IContextSession contextSession, bool isKeyColumn)
        {
            if (!isKeyColumn || source?.ModuleIo == null) { return false; }

            //Wenn es sich um den Root handelt, dann wird es nicht bearbeitet
            if (source.ModuleIo.IsRoot)
            {
                // The IsSpare column keeps its own editor on root rows; every other column shows
                // plain text. Both cases report the cell as handled.
                if (!source.RowCell.Column.FieldName.StartsWith("IsSpare")) { source.RowCell.RepositoryItem = TextRepositoryItem; }
                return true;
            }

            // The exact signal-type column is tried before the prefix checks below.
            if (HandleModuleIoCustomRowCellEdit(source)) { return true; }

            if (source.RowCell.Column.FieldName.StartsWith("IoType")) { return DoGetModuleIoTypeEditor(source); }

            if (source.RowCell.Column.FieldName.StartsWith("AllowedIoSignalTypesAsString")) { return HandleModuleIoAllowedSignalType(source); }

            if (source.RowCell.Column.FieldName.StartsWith("IoSymbolic")) { return DoGetModuleIoSymbolicEditor(source, contextSession); }

            if (source.RowCell.Column.FieldName.StartsWith("IoTextItem")) { return DoGetModuleIoTextItemEditor(source); }

            return false;
        }



        /// <summary>
        /// The null-conditional chain turns a missing column or field name into false instead of an
        /// exception.
        /// </summary>
        private bool HandleModuleIoCustomRowCellEdit(GridSource source) { return (source?.RowCell?.Column?.FieldName == "IoSignalTypesAsString" && HandleModuleIoSignalTypeCustomRowCellEdit(source)); }

        #endregion


        #region CellStyles
        /// <summary>
        /// Returns true when the cell's colour is decided here. Checks run in order, and the first
        /// matching group ends the method.
        /// </summary>
        public override bool SetModuleIoRowCellStyle(GridSource source, bool isKeyColumn)
        {
            if (!isKeyColumn || source?.ModuleIo == null) { return false; }

            // A root row is greyed out no matter which key column is being styled.
            if (source.ModuleIo.IsRoot) { source.RowStyle.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor; return true; }

            if (SetModuleIoCellBackColor(source)) { return true; }

            if (SetIoSignalTypeAndIoTypeCellBackColor(source)) { return true; }

            //immer editierbar
            if (source.RowStyle.Column.FieldName.StartsWith("IoSymbolic")) { return true; }


            // Greyed out when there is no channel, matching the read-only rule for IoAddress. The
            // column counts as handled either way.
            if (source.RowStyle.Column.FieldName == "IoAddress") { if (source.ModuleIo.IoChannel == null) { source.RowStyle.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor; } return true; }


            return false;
        }

        /// <summary>
        /// Returns true for IsSpare and IoTextItem columns even when their colour is left
        /// unchanged, so the caller stops looking.
        /// </summary>
        private bool SetModuleIoCellBackColor(GridSource source)
        {
            if (source.RowStyle.Column.FieldName.StartsWith("IsSpare"))
            {
                if (!source.ModuleIo.IsSpareEditable) { source.RowStyle.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor; }
                return true;
            }


            if (source.RowStyle.Column.FieldName.StartsWith("IoTextItem"))
            {
                if (source.ModuleIo.IoSymbolic == null) { source.RowStyle.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor; }
                return true;
            }

            return false;
        }

        private bool SetIoSignalTypeAndIoTypeCellBackColor(GridSource source)
        {
            if (source.RowStyle.Column.FieldName.StartsWith("IoType"))
            {
                if (IsIoTypeReadOnly(source.ModuleIo)) { source.RowStyle.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor; }
                return true;
            }


            if (source.RowStyle.Column.FieldName.StartsWith("AllowedIoSignalTypesAsString"))
            {
                // Unlike IoType, this column is set both ways: Color.Empty clears any disabled
                // colour left from before.
                source.RowStyle.Appearance.BackColor = IsAllowedIoSignalTypeReadOnly(source.ModuleIo) ? GuiSupport.Appearance.ItemDisabledColor : System.Drawing.Color.Empty;
                return true;
            }


            // Also matches the property path built from x => x.IoSignalType.Name, so both
            // signal-type columns share one colour rule.
            if (source.RowStyle.Column.FieldName == "IoSignalTypesAsString" || source.RowStyle.Column.FieldName == PropertyNameHelper<IModuleIo>.GetPropertyName(x => x.IoSignalType.Name))
            {
                source.RowStyle.Appearance.BackColor = IsIoSignalTypeReadOnly(source.ModuleIo) ? GuiSupport.Appearance.ItemDisabledColor : System.Drawing.Color.Empty;
                return true;
            }

            return false;
        }

        #endregion
    }
}
