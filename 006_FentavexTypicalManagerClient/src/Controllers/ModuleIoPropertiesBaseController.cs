/*
 * Drives the cell editors and display of a DevExpress grid that lists module IOs. It wires grid
 * events, picks a repository item (cell editor) for each cell, maps unbound columns to module IO
 * values, and formats display text and tooltips. Setup has to run first: SetModuleIoDelegates or
 * SetModuleIoBaseDelegates creates or clears the editor caches, loads IO types and signal types
 * for the current company standard, and then subscribes the handlers. The cell-editor methods use
 * those dictionaries without null checks. Editors are cached per module IO, either by object or by
 * global id, and one symbolic editor is shared by all rows. Signal-type editors are rebuilt when
 * IsCorrectState rejects them and are evicted when signal types are reassigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Controllers.DataSource;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Client.Controllers.Io;
using Ensure = Fentavex.TypicalManager.Guard;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal abstract partial class ModuleIoPropertiesBaseController : ModulePropertiesController<IModuleIo>
    {
        /// <summary>
        /// linkIoController and displayFieldsBuilder go straight to the base constructor, which
        /// runs before these checks. Each of the other seven arguments is null-checked before any
        /// of them is stored.
        /// </summary>
        protected ModuleIoPropertiesBaseController(ILinkIoController linkIoController, IModulePropertiesDisplayFieldsBuilder displayFieldsBuilder,
            IModuleIoDisplayFieldsBuilder moduleIoDisplayFieldsBuilder, IModuleIoProvider ioService, IComponentCreator componentCreator,
            IDataTransferObjectsBuilder dataTransferObjectsBuilder, ICompanyStandardService companyStandardService,
            IModuleIoControllerRepositoryItemHelper moduleIoPropertiesControllerHelper, IGridViewHelper gridViewHelper)
            : base(linkIoController, displayFieldsBuilder)
        {
            Ensure.ArgumentIsNotNull(moduleIoDisplayFieldsBuilder, "IModuleIoDisplayFieldsBuilder");
            Ensure.ArgumentIsNotNull(ioService, "IModuleIoProvider");
            Ensure.ArgumentIsNotNull(componentCreator, "IComponentCreator");
            Ensure.ArgumentIsNotNull(dataTransferObjectsBuilder, "IDataTransferObjectsBuilder");
            Ensure.ArgumentIsNotNull(companyStandardService, "ICompanyStandardService");
            Ensure.ArgumentIsNotNull(moduleIoPropertiesControllerHelper, "IModuleIoControllerRepositoryItemHelper");
            Ensure.ArgumentIsNotNull(gridViewHelper, "IGridViewHelper");

            fModuleIoDisplayFieldsBuilder = moduleIoDisplayFieldsBuilder;
            fIoService = ioService;
            fComponentCreator = componentCreator;
            fDataTransferObjectsBuilder = dataTransferObjectsBuilder;
            fCompanyStandardService = companyStandardService;
            ModuleIoControllerRepositoryItemHelper = moduleIoPropertiesControllerHelper;
            fGridViewHelper = gridViewHelper;
        }

        public void SetModuleIoDelegates(IBaseGridUC baseGridUC)
        {
            // Overloads without a session argument all use BusinessServices.Data.CurrentSession.
            SetModuleIoDelegates(baseGridUC, BusinessServices.Data.CurrentSession);
        }

        public void SetModuleIoBaseDelegates(IBaseGridUC baseGridUC, TmFunctions tmFunction)
        {
            // TmFunction is set before wiring because DoGetModuleIoTypeEditor reads it when it
            // builds an IO-type editor.
            TmFunction = tmFunction;
            SetModuleIoBaseDelegates(baseGridUC, BusinessServices.Data.CurrentSession);
        }

        public bool RowCellEdit(GridSource source, bool isKeyColumn)
        {
            return DoModuleIoCustomRowCellEdit(source, BusinessServices.Data.CurrentSession, isKeyColumn);
        }

        protected bool HandleModuleIoSignalTypeCustomRowCellEdit(GridSource source)
        {
            // The cached editor is keyed by the module IO object itself. It is reused only while
            // IsCorrectState says it still fits this IO and column; otherwise a new editor is
            // built and replaces the entry. Every path returns true, so the caller always treats
            // the cell as handled.
            if (CachedRepositoryIoSignalTypes.ContainsKey(source.ModuleIo))
            {
                IIoSignalTypeRepositoryItem repo = CachedRepositoryIoSignalTypes[source.ModuleIo];
                if (repo.IsCorrectState(source.ModuleIo, source.RowCell.Column.FieldName))
                {
                    source.RowCell.RepositoryItem = repo.RepositoryItem;
                }
                else
                {
                    source.RowCell.RepositoryItem = ModuleIoControllerRepositoryItemHelper.GetRepositoryItemForIoSignalType(source.GridView, source.ModuleIo);
                    repo = ModuleIoControllerRepositoryItemHelper.BuildIoSignalTypeRepositoryItem(source.ModuleIo, source.RowCell.RepositoryItem);
                    CachedRepositoryIoSignalTypes[source.ModuleIo] = repo;
                }
            }
            else
            {
                source.RowCell.RepositoryItem = ModuleIoControllerRepositoryItemHelper.GetRepositoryItemForIoSignalType(source.GridView, source.ModuleIo);
                IIoSignalTypeRepositoryItem repo = ModuleIoControllerRepositoryItemHelper.BuildIoSignalTypeRepositoryItem(source.ModuleIo, source.RowCell.RepositoryItem);
                CachedRepositoryIoSignalTypes.Add(source.ModuleIo, repo);
            }
            return true;
        }

        protected bool HandleModuleIoChannelAddressCustomRowCellEdit(GridSource source)
        {
            // One address editor is built per global id. The last GridField argument is true when
            // the IO has no IoChannel, and that value stays fixed until the caches are cleared.
            if (!CachedRepositoryIoAddress.ContainsKey(source.ModuleIo.GetGlobalId()))
            {
                GridField gridField = new GridField(typeof(UnboundColumnType), "ChannelAddress", Resources.Gridheader_IoAddress,
                    source.ModuleIo.IoChannel == null)
                { DisplayType = GridFieldDisplayFieldType.TextItem };

                // The cast assumes the grid control's parent is a BaseGridUC; any other parent
                // throws InvalidCastException here.
                CachedRepositoryIoAddress.Add(source.ModuleIo.GetGlobalId(), ((BaseGridUC)source.GridView.GridControl.Parent).GridController.
                    CreateRepositoryItemFromGridField(gridField));
            }
            source.RowCell.RepositoryItem = CachedRepositoryIoAddress[source.ModuleIo.GetGlobalId()];
            return true;
        }

        /// <summary>
        /// Works even before setup because each cache is null-checked. Unlike ClearCachedIoValues,
        /// it never creates the dictionaries.
        /// </summary>
        public void ClearRepositoryItemsInCache()
        {
            CachedRepositoryAllowedIoSignalTypes?.Clear();
            CachedRepositoryIoSignalTypes?.Clear();
            CachedRepositoryIoTypes?.Clear();
            CachedRepositoryIoAddress?.Clear();
            fCachedRepositoryItemIoSymbolic = null;
        }

        public IBaseGridUC GetPropertiesUC(TmFunctions tmFunction)
        {
            return GetPropertiesUC(BusinessServices.Data.CurrentSession, tmFunction);
        }

        protected override string Caption => Resources.Caption_Io;

        protected override List<GridField> GetDisplayFields(IContextSession contextSession)
        {
            IEnumerable<IIoSymbolic> ioSymbolicList = fIoService.GetSymbolicIos(contextSession);
            // Passes the fixed Library_Maintenance_Products function, not the current TmFunction.
            return fModuleIoDisplayFieldsBuilder.GetDisplayFieldsIoModuleProperties(ReadOnly, TmFunctions.Library_Maintenance_Products, ioSymbolicList);
        }

        protected override void SetEvents(IBaseGridUC userControl, IContextSession contextSession)
        {
            // Base events are wired first. SetModuleIoDelegates then clears the caches, reloads IO
            // values and adds the module-IO handlers.
            base.SetEvents(userControl, contextSession);
            SetModuleIoDelegates(userControl, contextSession);
        }

        private void DoCustomRowCellEdit(object gridViewObject, CustomRowCellEditEventArgs e, IContextSession contextSession)
        {
            GridSource source = GridSourceConverter.ConvertToGridSource(gridViewObject, e);
            // The converter can return null; such cells keep the grid's default editor.
            if (source == null)
            {
                return;
            }
            // isKeyColumn is always true on this event path, while RowCellEdit passes the caller's
            // value.
            DoModuleIoCustomRowCellEdit(source, contextSession, true);
        }

        private void AllowedIoSignalType_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Both values are names joined by "; ". For example, old "A; B; C" and new "A; C" give
            // removed = ["B"].
            List<string> oldValue = Convert.ToString(e.OldValue).Split(new[] { "; " }, StringSplitOptions.RemoveEmptyEntries).ToList();
            List<string> newValue = Convert.ToString(e.NewValue).Split(new[] { "; " }, StringSplitOptions.RemoveEmptyEntries).ToList();

            // If either side has no names, no prompt is shown, so clearing every entry or starting
            // from empty never warns.
            if (oldValue.IsNullOrEmpty() || newValue.IsNullOrEmpty())
            {
                return;
            }

            List<string> removedAllowedIoSignalTypes = oldValue.Except(newValue).ToList();
            if (removedAllowedIoSignalTypes.IsNullOrEmpty())
            {
                return;
            }

            IModuleIo moduleIo = GetFirstModuleIo(sender);

            if (moduleIo == null)
            {
                return;
            }

            // Finds the IOs sharing with the first row whose current signal type is among the
            // removed names. IOs with no signal type give a null name and never match.
            List<IModuleIo> moduleIoList = moduleIo.GetSharedModuleIos().Where(module => removedAllowedIoSignalTypes.Contains(module.IoSignalType?.Name)).ToList();

            if (moduleIoList.IsNullOrEmpty())
            {
                return;
            }

            // The count of affected IOs is formatted into the warning. Only a non-OK answer undoes
            // the edit.
            if (FormDialog.ShowWarningCancelableDialog(string.Format(Resources.Question_RemoveUsedAllowedSignalType, moduleIoList.Count)) != DialogResult.OK)
            {
                // Putting the old value back as NewValue keeps the previous selection in the
                // editor.
                e.NewValue = e.OldValue;
            }
        }

        private IModuleIo GetFirstModuleIo(object sender)
        {
            // Gives null unless the editor sits directly in a FentavexGridControl bound to ModuleIo
            // rows, and then no warning is shown.
            if ((sender as Control)?.Parent is FentavexGridControl { DataSource: IEnumerable<ModuleIo> moduleIoList })
            {
                return moduleIoList.FirstOrDefault();
            }
            return null;
        }

        private void DoBeforeShowingGridEditor(object gridViewObject, BeforeShowingGridEditorEventArgs e)
        {
            GridSource source = GridSourceConverter.ConvertToGridSource(gridViewObject, e);
            SetColumnReadOnly(source, true);
        }

        private void DoSetRowCellStyle(object gridViewObject, RowCellStyleEventArgs e)
        {
            GridSource source = GridSourceConverter.ConvertToGridSource(gridViewObject, e);
            SetModuleIoRowCellStyle(source, true);
        }

        private void DoManageModuleIoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            SetCustomUnboundColumnData(e.Row as IModuleIo, e);
        }

        private void DoOnShowToolTipIoTypeAndSignalType(object sender, ComponentEditorToolTipEventArgs e)
        {
            ShowToolTipIoTypeAndSignalType(e);
        }

        private void DoOnComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            // Convert.ToString turns null into an empty string, so a change from null to "" counts
            // as no change. The change is cancelled, and DoOnComboBoxEditValueChanged does not run
            // for it.
            if (Convert.ToString(e.OldValue) == Convert.ToString(e.NewValue))
            {
                e.Cancel = true;
            }
        }

        private void DoOnComboBoxEditValueChanged(object sender, EventArgs e)
        {
            if (!(sender is CheckedComboBoxEdit componentControl))
            {
                return;
            }

            // The checked items are resolved to signal-type objects by name through
            // GetIoSignalTypes.
            IEnumerable<IIoSignalType> ioSignalTypeList = GetIoSignalTypes(componentControl.Properties.Items);
            if ((((Control)componentControl).Parent as DevExpress.XtraGrid.GridControl)?.FocusedView is GridView gridView)
            {
                // The focused row becomes null if it is not a ModuleIo.
                IModuleIo moduleIo = gridView.GetFocusedRow() as ModuleIo;
                fIoService.AssignSignalTypes(moduleIo, ioSignalTypeList.Cast<IoSignalType>().ToList());

                // Evicts every cached signal-type editor whose IO shares the focused IO's
                // DefinitionId, so each of those rows rebuilds its editor on the next
                // CustomRowCellEdit. If there is no focused IO, nothing is evicted.
                List<IModuleIo> cachedItemsToRemove = CachedRepositoryIoSignalTypes.Keys.Where(module => moduleIo != null && module.DefinitionId == moduleIo.DefinitionId).ToList();
                foreach (IModuleIo i in cachedItemsToRemove)
                {
                    CachedRepositoryIoSignalTypes.Remove(i);
                }
            }
        }

        public IBaseGridUC GetPropertiesUC(IContextSession contextSession, TmFunctions tmFunction)
        {
            TmFunction = tmFunction;
            // The control is created only once. Later calls just change TmFunction and return the
            // same instance.
            return PropertiesUC ?? (PropertiesUC = CreatePropertiesUC(contextSession));
        }

        /// <summary>
        /// Differs from SetModuleIoDelegates only in that it does not subscribe the row-level grid
        /// events.
        /// </summary>
        private void SetModuleIoBaseDelegates(IBaseGridUC baseGridUC, IContextSession contextSession)
        {
            // The caches are cleared before the IO values are reloaded, so no cached editor keeps
            // IO types from an earlier load.
            ClearCachedIoValues();
            GetIoValues(contextSession);
            SetEvents(baseGridUC);
        }

        private void SetModuleIoDelegates(IBaseGridUC baseGridUC, IContextSession contextSession)
        {
            ClearCachedIoValues();
            GetIoValues(contextSession);
            SetEvents(baseGridUC);
            SetAdditionalEvents(baseGridUC, contextSession);
        }

        private void ClearCachedIoValues()
        {
            (CachedRepositoryIoTypes ?? (CachedRepositoryIoTypes = new Dictionary<Guid, RepositoryItem>())).Clear();
            (CachedRepositoryIoAddress ?? (CachedRepositoryIoAddress = new Dictionary<Guid, RepositoryItem>())).Clear();
            (CachedRepositoryAllowedIoSignalTypes ?? (CachedRepositoryAllowedIoSignalTypes = new Dictionary<IModuleIo, IIoSignalTypeRepositoryItem>())).Clear();
            (CachedRepositoryIoSignalTypes ?? (CachedRepositoryIoSignalTypes = new Dictionary<IModuleIo, IIoSignalTypeRepositoryItem>())).Clear();
            fCachedRepositoryItemIoSymbolic = null;
        }

        private void GetIoValues(IContextSession contextSession)
        {
            TextRepositoryItem = fComponentCreator.CreateTextEditControl();
            // Because of the ?. operator, fIoTypes is null when the provider returns null; signal
            // types have no such guard. OrderBy is deferred, so the sort runs again each time the
            // sequence is enumerated.
            fIoTypes = fIoService.GetIoTypesForStandard(contextSession, fCompanyStandardService.CurrentStandard, true)?.OrderBy(x => x.Name);
            fIoSignalTypes = fIoService.GetSignalTypes(contextSession, fCompanyStandardService.CurrentStandard).OrderBy(x => x.Name);
        }

        /// <summary>
        /// Virtual so that derived controllers can change which grid-controller events get
        /// subscribed. Both setup paths call it.
        /// </summary>
        protected virtual void SetEvents(IBaseGridUC baseGridUC)
        {
            baseGridUC.GridController.OnShowToolTipPopUpValue += DoOnShowToolTipIoTypeAndSignalType;
            baseGridUC.GridController.OnComboBoxEditValueChanging += DoOnComboBoxEditValueChanging;
            baseGridUC.GridController.OnComboBoxEditValueChanged += DoOnComboBoxEditValueChanged;
        }

        private void SetAdditionalEvents(IBaseGridUC baseGridUC, IContextSession contextSession)
        {
            // The lambda captures the session passed at setup, so every later cell-edit lookup
            // uses that session.
            baseGridUC.GridView.CustomRowCellEdit += (s, e) => DoCustomRowCellEdit(s, e, contextSession);
            baseGridUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            baseGridUC.RowCellSetStyleEvent += DoSetRowCellStyle;
            baseGridUC.GridController.DoCustomUnboundColumnData += DoManageModuleIoCustomUnboundColumnData;
            baseGridUC.GridController.OnCustomDisplayTextEvent += DoCustomDisplayTextEvent;
        }

        private void DoCustomDisplayTextEvent(object sender, CustomDisplayTextEventArgs e)
        {
            SetDisplayText(e);
        }

        protected bool DoGetModuleIoTypeEditor(GridSource source)
        {
            // One IO-type editor is built per global id, using the fIoTypes and TmFunction current
            // at that moment. It is not rebuilt when TmFunction changes until the caches are
            // cleared.
            if (!CachedRepositoryIoTypes.ContainsKey(source.ModuleIo.GetGlobalId()))
            {
                RepositoryItem componentEditControl = ModuleIoControllerRepositoryItemHelper.GetRepositoryItemForIoType(source.GridView, source.ModuleIo, fIoTypes, TmFunction);
                CachedRepositoryIoTypes.Add(source.ModuleIo.GetGlobalId(), componentEditControl);
            }
            source.RowCell.RepositoryItem = CachedRepositoryIoTypes[source.ModuleIo.GetGlobalId()];
            return true;
        }

        protected bool HandleModuleIoAllowedSignalType(GridSource source)
        {
            bool repoItemFound = CachedRepositoryAllowedIoSignalTypes.TryGetValue(source.ModuleIo, out IIoSignalTypeRepositoryItem repo);

            // Reuse needs an entry that is not null and still passes IsCorrectState. This path
            // returns early, so the reused item keeps the name and handler it was given when it
            // was built.
            if (repoItemFound && repo != null && repo.IsCorrectState(source.ModuleIo, source.RowCell.Column.FieldName))
            {
                source.RowCell.RepositoryItem = repo.RepositoryItem;
                return true;
            }

            // A stale entry is replaced in place; a missing entry is added. Either way, the new
            // editor comes from the helper and its wrapper from fDataTransferObjectsBuilder.
            if (repoItemFound)
            {
                source.RowCell.RepositoryItem = ModuleIoControllerRepositoryItemHelper.GetRepositoryItemForAllowedIoSignalType(source.GridView, source.ModuleIo);
                repo = fDataTransferObjectsBuilder.BuildNewIoSignalTypeRepositoryItem(source.ModuleIo, source.RowCell.RepositoryItem);
                CachedRepositoryAllowedIoSignalTypes[source.ModuleIo] = repo;
            }
            else
            {
                source.RowCell.RepositoryItem = ModuleIoControllerRepositoryItemHelper.GetRepositoryItemForAllowedIoSignalType(source.GridView, source.ModuleIo);
                CachedRepositoryAllowedIoSignalTypes.Add(source.ModuleIo, fDataTransferObjectsBuilder.BuildNewIoSignalTypeRepositoryItem(source.ModuleIo, source.RowCell.RepositoryItem));
            }

            // Only freshly built items get the name and the EditValueChanging handler. The helper
            // may return null, in which case both are skipped.
            if (source.RowCell.RepositoryItem != null)
            {
                source.RowCell.RepositoryItem.Name = "IoSignalType";
                source.RowCell.RepositoryItem.EditValueChanging += AllowedIoSignalType_EditValueChanging;
            }

            return true;
        }

        protected bool DoGetModuleIoSymbolicEditor(GridSource source, IContextSession contextSession)
        {
            // A single editor is shared by all rows. The symbolic list is read from the session
            // once and is read again only after a cache clear sets this field to null.
            if (fCachedRepositoryItemIoSymbolic == null)
            {
                IEnumerable<IIoSymbolic> symbolics = fIoService.GetSymbolicIos(contextSession);
                GridField gridField = fModuleIoDisplayFieldsBuilder.GetIoSymbolicGridField(symbolics);
                IBaseGridUC baseGridUC = fGridViewHelper.GetGridControlParent(source.GridView);
                fCachedRepositoryItemIoSymbolic = baseGridUC.GridController.CreateRepositoryItemFromGridField(gridField);
            }
            source.RowCell.RepositoryItem = fCachedRepositoryItemIoSymbolic;
            return true;
        }

        protected bool DoGetModuleIoTextItemEditor(GridSource source)
        {
            // Not cached: every call builds a new editor. textItems stays null when the IO has no
            // symbolic.
            bool isMissingIoSymbolic = source.ModuleIo.IoSymbolic == null;

            IEnumerable<IIoTextItem> textItems = null;
            if (!isMissingIoSymbolic)
            {
                textItems = source.ModuleIo.IoSymbolic.IoTextItems;
            }

            GridField gridField = fModuleIoDisplayFieldsBuilder.GetIoTextGridField(isMissingIoSymbolic, textItems);
            IBaseGridUC baseGridUC = fGridViewHelper.GetGridControlParent(source.GridView);
            source.RowCell.RepositoryItem = baseGridUC.GridController.CreateRepositoryItemFromGridField(gridField);
            return true;
        }

        protected static bool IsIoTypeReadOnly(IModuleIo moduleIo)
        {
            // Each read-only check is just the inverse of the module IO's matching Editable flag.
            return !moduleIo.IsIoTypeEditable;
        }

        protected static bool IsIoSignalTypeReadOnly(IModuleIo moduleIo)
        {
            return !moduleIo.IsIoSignalTypeEditable;
        }

        protected static bool IsAllowedIoSignalTypeReadOnly(IModuleIo moduleIo)
        {
            return !moduleIo.IsAllowedIoSignalTypeEditable;
        }

        public bool SetCustomUnboundColumnData(IModuleIo moduleIo, CustomColumnDataEventArgs e)
        {
            // Returning false means the column was not handled; a row that is not an IModuleIo
            // also gives false.
            if (moduleIo == null)
            {
                return false;
            }
            if (e.IsGetData)
            {
                switch (e.Column.FieldName)
                {
                    case "AllowedIoSignalTypesAsString":
                    case "AllowedIoSignalTypesAsStringImport":
                        e.Value = moduleIo.AllowedIoSignalTypesAsString;
                        return true;
                    // Returns the IIoSignalType object rather than a string, and SetDisplayText
                    // then shows its Name. When there is no signal type, e.Value is left unset but
                    // the column still counts as handled.
                    case "IoSignalTypesAsString":
                        if (moduleIo.IoSignalType != null)
                        {
                            e.Value = moduleIo.IoSignalType;
                        }
                        return true;
                    case "IoAddress":
                        if (moduleIo.IoChannel != null)
                        {
                            e.Value = moduleIo.IoChannel.Address;
                        }
                        return true;
                }
            }
            else if (e.IsSetData && e.Column.FieldName == "IoAddress")
            {
                // Only IoAddress is writable. The value goes through Convert.ToString, so null is
                // stored as "". Without a channel the edit is dropped but still reported as
                // handled.
                if (moduleIo.IoChannel != null)
                {
                    moduleIo.IoChannel.Address = Convert.ToString(e.Value);
                }
                return true;
            }
            // Any other column, or a set on a column other than IoAddress, is reported as not
            // handled.
            return false;
        }

        public void ShowToolTipIoTypeAndSignalType(ComponentEditorToolTipEventArgs e)
        {
            // Both cases use the same header resource. Records of any other type leave the tooltip
            // unchanged.
            switch (e.DataRecord)
            {
                case IIoType ioType:
                    e.ToolTipHeader = Resources.Gridheader_IOTypeDescription;
                    e.ToolTipContext = ioType.Description;
                    break;
                case IIoSignalType signalType:
                    e.ToolTipHeader = Resources.Gridheader_IOTypeDescription;
                    e.ToolTipContext = signalType.Description;
                    break;
            }
        }

        private IEnumerable<IIoSignalType> GetIoSignalTypes(CheckedListBoxItemCollection collection)
        {
            // Single throws InvalidOperationException if a checked name is missing from
            // fIoSignalTypes or appears there more than once.
            return collection
                .Where(x => x.CheckState == CheckState.Checked)
                .Select(item => fIoSignalTypes.Single(x => x.Name == Convert.ToString(item.Value)))
                .ToList();
        }

        public void SetDisplayText(CustomDisplayTextEventArgs e)
        {
            switch (e.Value)
            {
                case IIoTextItem textItem:
                    e.DisplayText = textItem.LanguageValue;
                    break;
                case IIoType ioType:
                    e.DisplayText = ioType.Name;
                    break;
                case IIoSignalType signalType:
                    e.DisplayText = signalType.Name;
                    break;
                case IIoSymbolic ioSymbolic:
                    e.DisplayText = ioSymbolic.Name;
                    break;
                default:
                    // When there is no value, text containing "EditValue is null" is replaced with
                    // an empty string so the cell shows blank.
                    if (e.Value == null && !string.IsNullOrWhiteSpace(e.DisplayText) && e.DisplayText.Contains("EditValue is null"))
                        e.DisplayText = string.Empty;
                    break;
            }
        }
    }
}
