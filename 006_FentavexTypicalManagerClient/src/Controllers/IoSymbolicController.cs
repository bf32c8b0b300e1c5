/*
 * Shows symbolic I/O entries in a split view. The left grid lists the symbolics, and the right
 * grid lists the text items of the focused symbolic, with one unbound column per language.
 * BuildForm configures both sides and calls RefreshData, which reloads the symbolics from
 * IoTypeService and binds the right grid to the focused symbolic's IoTextItems. A change of the
 * focused symbolic rebinds the right grid, and an import from either side reloads both through
 * RefreshData. Each language column reads and writes the translation whose language name equals
 * the column's field name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;
using Res = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    class IoSymbolicController : SplitViewController, IFormPresenter
    {
        /// <summary>
        /// Resolved on first use, when the text columns are built, and not when the controller is
        /// constructed.
        /// </summary>
        private readonly Lazy<ILanguageService> fLanguageService;
        /// <summary>
        /// Used both as the unbound column's field name and in its data handler, so the two always
        /// match.
        /// </summary>
        private const string USED = "Used";

        public IoSymbolicController() : base(GuiView.All)
        {
            fLanguageService = new Lazy<ILanguageService>(() => BusinessServices.Language);
        }

        /// <summary>
        /// Both views must be configured before DoViewChanged runs and before RefreshData loads
        /// rows into them.
        /// </summary>
        public void BuildForm()
        {
            ConfigureLeftView();
            ConfigureRightView();

            LeftView.ShowImportExportButton = true;
            RightGridView.ShowImportExportButton = true;

            DoViewChanged();
            RefreshData();
        }

        protected override void SetLeftViewEvents(IBaseGridUC leftView)
        {
            leftView.GridController.DoCustomUnboundColumnData += DoCustomUnboundColumnDataMain;
            leftView.OnGetDefaultSorting += DoGetDefaultSortingMain;
            leftView.OnImport += OnImport;
            leftView.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
        }

        protected override void SetRightViewEvents(IBaseGridUC rightView)
        {
            rightView.GridController.DoCustomUnboundColumnData += DoCustomUnboundColumnDataItems;
            rightView.OnGetDefaultSorting += DoGetDefaultSortingDetail;
            rightView.OnImport += OnImport;
            rightView.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
        }

        protected override void ConfigureRightView(IBaseUC rightView, SplitViewConfigureDto dto)
        {
        }

        private void ConfigureLeftView()
        {
            var dto = new SplitViewConfigureDto
            {
                Caption = Res.Caption_Symbolics,
                DisplayFields = GetDisplayFieldsSymbolics()
            };

            ConfigureLeftView(dto);
        }
        
        private void ConfigureRightView() 
        {
            var dto = new SplitViewConfigureDto
            {
                Caption = Res.Caption_Texts,
                DisplayFields = GetDisplayFieldsSymbolicTexts()
            };

            ConfigureRightView(dto);
        }

        private List<GridField> GetDisplayFieldsSymbolics()
        {
            var sName = Res.GridheaderSymbolic;
            var sEnabled = Res.Gridheader_Enable;
            var sInUse = Res.Gridheader_InUse;
            var sIoPriority = Res.Gridheader_IoPriority;
            const string sPriority = nameof(IoSymbolic.Priority);

            // Name is sorted ascending by default. "Used" is an unbound column filled by
            // DoCustomUnboundColumnDataMain.
            var fields = new List<GridField>
            {
                new GridField(typeof (string), nameof(IoSymbolic.Name), sName, false, DevExpress.Data.ColumnSortOrder.Ascending, true, false),
                new GridField(typeof (int), sPriority, sIoPriority, false),
                new GridField(typeof (bool), nameof(IoSymbolic.Enabled), sEnabled, false),
                new GridField(typeof (UnboundColumnType), USED, sInUse, true, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.NotEditableTrueMarked, true)
            };

            return fields;
        }

        private List<GridField> GetDisplayFieldsSymbolicTexts()
        {
            var sDefault = Res.Gridheader_Default;

            var fields = new List<GridField>
            {
                new GridField(typeof (bool), nameof(IoTextItem.IsDefault), sDefault, false)
            };

            // The language list is read again on every BuildForm, so ReloadData picks up languages
            // added since the last build.
            var languageService = fLanguageService.Value.GetLanguages();

            var languages = languageService.Select(l => l.Name);
            foreach (var language in languages)
            {
                // Each language name serves as both field name and caption. For example, languages
                // English and German give the columns IsDefault, English and German.
                fields.Add(new GridField(typeof (UnboundColumnType), language, language, false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.LocalizableButtonEdit, true));
            }

            return fields;
        }

        private void OnImport(object sender, EventArgs e)
        {
            // The dialog receives the current symbolics. Subscribing RefreshData makes both grids
            // reload once the import finishes.
            var controller = new ImportExportIoSymbolicController(BusinessServices.IoTypeService.GetSymbolicIos().OfType<IoSymbolic>(), Res.Caption_ImportIoSymbolic);
            controller.OnAfterImport += RefreshData;
            controller.ShowImportExportForm();
        }

        private void RefreshData()
        {
            LeftView.GridController.Reload(BusinessServices.IoTypeService.GetSymbolicIos());
            // If no symbolic has the focus, SetRightGridView returns early and the right grid
            // keeps its previous data source.
            SetRightGridView(LeftView.GetFocusedRecord<IoSymbolic>());
        }

        private static void DoCustomUnboundColumnDataMain(object sender, CustomColumnDataEventArgs e)
        {
            // Casts every row of the left view to IoSymbolic, and treats every unbound column
            // there as the "Used" column.
            GridHelper.SetInUseSign(e, USED, ((IoSymbolic)e.Row).InUse);
        }

        private static void DoCustomUnboundColumnDataItems(object sender, CustomColumnDataEventArgs e)
        {
            var item = e.Row as IoTextItem;
            if (item == null) return;

            // The field name is a language name, taken from the columns built in
            // GetDisplayFieldsSymbolicTexts.
            string languageName = e.Column.FieldName;

            // The first translation whose language name matches exactly is used. With no match,
            // the cell is neither read nor written, so an edit to it is dropped.
            var translation = item.TextTranslatedValues.FirstOrDefault(ttv => ttv.Language.Name.Equals(languageName));
            if (translation == null) return;
            
            if (e.IsSetData)
            {
                // A value that is not a string is stored as null.
                translation.TranslatedValue = e.Value as string;
                return;
            }

            if (e.IsGetData)
            {
                e.Value = translation.TranslatedValue;
            }
        }

        private void DoGetDefaultSortingMain(object sender, SortingEventArgs e)
        {
            e.ColumnSortings = new Dictionary<string, DevExpress.Data.ColumnSortOrder>() { { nameof(IoSymbolic.Name), DevExpress.Data.ColumnSortOrder.Ascending } };
        }

        private void DoGetDefaultSortingDetail(object sender, SortingEventArgs e)
        {
            // Sorts the text items by the current language's column, which exists only if that
            // language came back from GetLanguages.
            var sourceObjectName = BusinessServices.Language.GetCurrentLanguage().Name;
            e.ColumnSortings = new Dictionary<string, DevExpress.Data.ColumnSortOrder>() { { sourceObjectName, DevExpress.Data.ColumnSortOrder.Ascending } };
        }

        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            var ioSymbolic = entity as IoSymbolic;
            // Only a symbolic change rebinds the right grid; changes to text items are ignored
            // here.
            if (ioSymbolic != null)
            {
                SetRightGridView(ioSymbolic);
            }
        }

        private void SetRightGridView(IoSymbolic ioSymbolic)
        {
            if (ioSymbolic == null)
                return;
            // The grid is bound to the symbolic's own collection, so edits in it go straight to
            // that symbolic's text items.
            RightGridView.GridControl.DataSource = ioSymbolic.IoTextItems;
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            // The source is tried first as a symbolic and then as a text item; sources of any
            // other type copy nothing.
            ExecuteWaitAction(() =>
            {
                var symbolic = source as IoSymbolic;
                if (symbolic != null)
                {
                    symbolic.Copy(destination as ICopyable);
                    return;
                }

                var textItem = source as IoTextItem;
                textItem?.Copy(destination as ICopyable);
            });

        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            var symbolic = fentavexObject as IoSymbolic;
            if (symbolic != null)
            {
                BusinessServices.IoTypeService.AddIoSymbolic(symbolic);
                return;
            }

            var textItem = fentavexObject as IoTextItem;
            if (textItem != null)
            {
                // A new text item is attached to whichever symbolic has the focus in the left
                // grid.
                BusinessServices.IoTypeService.AddIoTextItem(textItem, LeftView.GetFocusedRecord<IoSymbolic>());
            }
        }

        protected internal override void ReloadData()
        {
            // A full rebuild, so the language columns are created anew as well.
            BuildForm();
        }
    }
}
