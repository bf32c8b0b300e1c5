/*
 * Base controller for a popup that lists selection-list values in a grid. It builds the user
 * control and hides its create, delete, copy and import/export buttons, then wires grid and
 * context-menu events to handlers that subclasses supply. It also serves unbound column data for
 * the Unit, Type and per-language text columns. CreateForm must run before SetEvents and ExtendUC,
 * because both use SelectionListValueUC. The services are resolved through ServiceLocator on first
 * access and cached in private fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Services;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public abstract class AllowedValuesPopupBaseController : BaseController
    {
        /// <summary>
        /// Unbound column field names matched in DoCustomUnboundColumnData; any other field name is
        /// treated as a language name.
        /// </summary>
        protected const string TYPE = "Type";
        protected const string UNIT = "Unit";
        protected ISelectionListValueUC SelectionListValueUC;

        #region Fields

        /// <summary>
        /// Backing fields stay null until the matching property is first read.
        /// </summary>
        private ILookUpItemValueToolTipExtender fToolTipExtender;
        private ISelectionListValueContextMenuExtender fContextMenuExtender;
        private ISelectionListValueDisplayFieldsBuilder fDisplayFieldBuilder;
        private ILanguageService fLanguageService;

        #endregion

        #region Properties

        /// <exclude></exclude>
        protected ISelectionListValueContextMenuExtender ContextMenuExtender
        {
            get
            {
                // The null-coalescing assignment resolves the service once; later reads return the
                // cached instance.
                return this.fContextMenuExtender ?? (this.fContextMenuExtender = ServiceLocator.Resolve<ISelectionListValueContextMenuExtender>());
            }
        }

        /// <exclude></exclude>
        protected ISelectionListValueDisplayFieldsBuilder DisplayFieldBuilder
        {
            get
            {
                return this.fDisplayFieldBuilder ?? (this.fDisplayFieldBuilder = ServiceLocator.Resolve<ISelectionListValueDisplayFieldsBuilder>());
            }
        }

        #region Language Service

        /// <exclude></exclude>
        protected ILanguageService LanguageService
        {
            get
            {
                return this.fLanguageService ?? (this.fLanguageService = ServiceLocator.Resolve<ILanguageService>());
            }
        }

        #endregion Language Service

        private ILookUpItemValueToolTipExtender ToolTipExtender
        {
            get
            {
                return this.fToolTipExtender ?? (this.fToolTipExtender = ServiceLocator.Resolve<ILookUpItemValueToolTipExtender>());
            }
        }

        #endregion

        /// <summary>
        /// Every popup controller built on this base passes GuiView.List to BaseController.
        /// </summary>
        protected AllowedValuesPopupBaseController() : base(GuiView.List)
        {
        }

        /// <summary>
        /// Creates the control and applies the button settings; call this before SetEvents or
        /// ExtendUC.
        /// </summary>
        protected void CreateForm()
        {
            this.SelectionListValueUC = UserControlBuilder.BuildSelectionListValueUC();
            SetProperties();
        }

        private void SetProperties()
        {
            this.SelectionListValueUC.ShowCreateNewButton = false;
            this.SelectionListValueUC.ShowDeletingButton = false;
            this.SelectionListValueUC.ShowCopyingButton = false;
            this.SelectionListValueUC.ShowImportExportButton = false;
        }

        /// <summary>
        /// Sets the events.
        /// </summary>
        /// <param name="form">The attribute definition form.</param>
        protected virtual void SetEvents(IAllowedValuesPopupForm form)
        {
            form.AllowAllClicked += this.SelectSelectionListValuesFormAllowAllClicked;

            SetDelegates(SelectionListValueUC);
            // The grid asks this handler to get or set every unbound cell, so all three column
            // kinds go through DoCustomUnboundColumnData.
            this.SelectionListValueUC.GridController.DoCustomUnboundColumnData += DoCustomUnboundColumnData;
            this.SelectionListValueUC.BeforeShowingGridEditor += this.DoBeforeShowingEditor;
            this.SelectionListValueUC.RowCellSetStyleEvent += this.DoSetRowCellStyle;

            // These subscriptions attach to the cached extender, so each call to SetEvents adds
            // another handler to it.
            this.ContextMenuExtender.SetItemsSelectedStatusEventHandler += this.ContextMenuSetItemsSelectedStatusEventHandler;
            this.ContextMenuExtender.SetItemsAllowedStatusEventHandler += this.ContextMenuSetItemsAllowedStatusEventHandler;
        }

        /// <summary>
        /// Extends the form BaseGridUC.
        /// </summary>
        /// <param name="form">The form.</param>
        protected void ExtendUC(IAllowedValuesPopupForm form)
        {
            this.ToolTipExtender.ExtendLookUpItemToolTip(this.SelectionListValueUC);
            form.AddUserControl(this.SelectionListValueUC);
            // CanSelect is read once here and its current value is passed as a plain bool.
            this.ContextMenuExtender.ExtendUC(this.SelectionListValueUC, CanSelect);
        }

        /// <summary>
        /// Changes the matching field in place and returns the same list. With Unit "mm" the format
        /// becomes "{0} mm", so a value of 5 is shown as "5 mm". If there is no "Value" field, the
        /// list comes back unchanged.
        /// </summary>
        protected List<GridField> SetDisplayText(List<GridField> gridFields, IAttributeLookUpItemListNumeric lookUpListNumeric)
        {
            GridField gridField = gridFields.Find(g => g.Name == "Value");
            if (gridField != null)
            {
                gridField.CustomDisplayFormatString = "{0} " + lookUpListNumeric.Unit;
            }

            return gridFields;
        }

        #region Event Handlers

        private void DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // The result is null for rows that are not numeric lookup lists, and the handlers
            // below branch on that null.
            var lookUpListNumeric = e.Row as IAttributeLookUpItemListNumeric;
            switch (e.Column.FieldName)
            {
                case UNIT:
                    HandleUnitField(lookUpListNumeric, e);
                    break;

                case TYPE:
                    HandleTypeField(lookUpListNumeric, e);
                    break;

                default:
                    HandleField(e);
                    break;
            }
        }

        private void HandleUnitField(IAttributeLookUpItemListNumeric lookUpItemListNumeric, CustomColumnDataEventArgs e)
        {
            // Numeric rows read and write their Unit. Other rows show an empty string, and writes
            // to them are ignored.
            if (lookUpItemListNumeric != null && e.IsGetData)
            {
                e.Value = lookUpItemListNumeric.Unit;
            }
            else if (lookUpItemListNumeric != null && e.IsSetData)
            {
                lookUpItemListNumeric.Unit = Convert.ToString(e.Value);
                // Rebuilds the display fields through the abstract single-argument SetDisplayText,
                // so the Value column format picks up the new unit.
                SelectionListValueUC.GridController.UpdateDisplayFields(SelectionListValueUC.GridView, SetDisplayText(DisplayFieldBuilder.GetNumericDisplayFields(CanSelect)));
            }
            else if (e.IsGetData)
            {
                e.Value = string.Empty;
            }
        }

        /// <summary>
        /// The Type column is read-only: it shows the localized numeric or text label, and writes
        /// are ignored.
        /// </summary>
        private static void HandleTypeField(IAttributeLookUpItemListNumeric lookUpListNumeric, CustomColumnDataEventArgs e)
        {
            if (lookUpListNumeric != null && e.IsGetData)
            {
                e.Value = Resources.GetString(Resources.Attribute_LookUpItemListNumeric);
            }
            else if (e.IsGetData)
            {
                e.Value = Resources.GetString(Resources.Attribute_LookUpItemListText);
            }
        }

        private static void HandleField(CustomColumnDataEventArgs e)
        {
            // The column's field name is used as a language name. The first translated value whose
            // language name matches is read or written.
            var rowValue = e.Row as ISelectableAttributeLookupItemBaseValue;

            // Rows with no text lookup value, or with no translation for that language, leave
            // e.Value untouched.
            if (!(rowValue?.AttributeLookUpItemValue is ITextAttributeLookUpItemValue textAttributeLookUpItemValue)) return;

            var languageName = e.Column.FieldName;
            var textTranslatedValue = textAttributeLookUpItemValue.AttributeLookUpTextItem.TextTranslatedValues.FirstOrDefault(x => x.Language.Name == languageName);
            if (textTranslatedValue == null) return;
            if (e.IsSetData)
            {
                // The as-cast stores null when the edited value is not a string.
                textTranslatedValue.TranslatedValue = e.Value as string;
            }
            else if (e.IsGetData)
            {
                e.Value = textTranslatedValue.TranslatedValue;
            }
        }
        #endregion

        protected abstract void SelectSelectionListValuesFormAllowAllClicked(object sender, EventArgs e);
        protected abstract void DoBeforeShowingEditor(object sender, BeforeShowingGridEditorEventArgs e);
        protected abstract void DoSetRowCellStyle(object sender, RowCellStyleEventArgs e);
        protected abstract void ContextMenuSetItemsSelectedStatusEventHandler(object sender, ItemsEventArgs<ISelectableAttributeLookupItemBaseValue> e);
        protected abstract void ContextMenuSetItemsAllowedStatusEventHandler(object sender, ItemsEventArgs<ISelectableAttributeLookupItemBaseValue> e);
        /// <summary>
        /// Decides whether rows can be selected. It also picks the numeric display fields after a
        /// unit edit and is handed to the context-menu extender.
        /// </summary>
        protected abstract bool CanSelect { get; }

        /// <summary>
        /// Called after each unit edit to adjust the rebuilt numeric display fields.
        /// </summary>
        protected abstract List<GridField> SetDisplayText(List<GridField> gridFields);

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The base is disposed first. The control is then disposed only if it implements
            // IDisposable, and the field is cleared.
            base.Dispose(disposing);

            (this.SelectionListValueUC as IDisposable)?.Dispose();
            this.SelectionListValueUC = null;
        }
    }
}
