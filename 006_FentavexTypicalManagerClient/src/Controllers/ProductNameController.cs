/*
 * Shows product names in a flat grid with one editable unbound column per language, and each cell
 * reads or writes the matching translated value of that row's product name. BuildForm gathers the
 * query and the language columns, then wires default sorting, unbound cell data and reference
 * lookup onto a new grid control. By default the grid sorts ascending on the system language's
 * column. Before deletion it checks whether the selected names are in use, and if so it replaces
 * the standard delete question with one that lists how often each name is used.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Strings = Fentavex.TypicalManager.Client.Properties.Strings;

namespace Fentavex.TypicalManager.Client.Controllers
{
	internal class ProductNameController : BaseController, MenuControl.IFormPresenter
	{
        /// <summary>
        /// Set by BuildForm, which replaces it on every reload.
        /// </summary>
        private BaseGridUC fBaseGridUC;
        public ProductNameController(GuiView view) : base(view)
		{
        }

        public void BuildForm()
        {
            var productNames = this.BusinessServices.ProductName.GetProductNamesQuery();
            List<GridField> displayFields = this.GetDisplayFields();

            this.fBaseGridUC = new BaseGridUC(this.GuiView);
            this.SetTags(this.fBaseGridUC, Position.Master);
            this.SetDelegates(this.fBaseGridUC);

            this.fBaseGridUC.OnGetDefaultSorting += this.OnGetDefaultSorting;
            this.fBaseGridUC.GridView.CustomUnboundColumnData += this.DoCustomUnboundColumnData;
            this.fBaseGridUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;

            this.fBaseGridUC.GridController.Configure(productNames, displayFields);
            this.DoViewChanged(this.fBaseGridUC);
            this.fBaseGridUC.SetActiveRow(null);
        }

        private List<GridField> GetDisplayFields()
        {
            List<GridField> result = new List<GridField>();
            // Field name and caption are both the language name, which is how
            // DoCustomUnboundColumnData finds the translation for a cell.
            foreach (string name in this.BusinessServices.Language.GetAll().Select(s => s.Name))
                result.Add(new GridField(typeof(UnboundColumnType), name, name, false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.Editable));

            return result;
        }

        private void DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            string languageName = e.Column.FieldName;

            ProductName productName = e.Row as ProductName;
            // Each row must be a ProductName with a translated value for the column's language;
            // First throws InvalidOperationException when none matches.
            TextTranslatedValue textTranslatedValue = (productName).TextTranslatedValues.First(x => x.Language.Name == languageName);

            // An edit writes the new text back and returns, so the read branch below is skipped.
            if (e.IsSetData)
            {
                textTranslatedValue.TranslatedValue = e.Value as string;

                return;
            }

            if (e.IsGetData)
            {
                e.Value = textTranslatedValue.TranslatedValue;
            }
        }

        private void OnGetDefaultSorting(object sender, SortingEventArgs e)
        {
            ILanguage defaultLanguage = this.BusinessServices.Language.GetSystemLanguage();
            // The sort key is a column field name, so sorting targets the column named after the
            // system language.
            e.ColumnSortings = new Dictionary<string, DevExpress.Data.ColumnSortOrder> { { defaultLanguage.Name, DevExpress.Data.ColumnSortOrder.Ascending } };
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            ProductName productName = fentavexObject as ProductName;

            // A non-ProductName object becomes null before it reaches InitializeNew.
            this.BusinessServices.ProductName.InitializeNew(productName);
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            // Runs the copy inside ExecuteWaitAction.
            this.ExecuteWaitAction<ICopyable>(() => (source as ICopyable).Copy(destination as ICopyable));
        }

        protected internal override void ReloadData() => this.BuildForm();

        public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
        {
            // Defaults to the standard question; this is cleared only when a used name is found.
            showDeleteQuestion = true;

            if (entities != null && entities.Count > 0)
            {
                Dictionary<string, int> usedValues = new Dictionary<string, int>();

                // IsUsed returns a count and fills usedValues. A null or empty selection skips the
                // check and allows deletion with the standard question.
                if (this.BusinessServices.ProductName.IsUsed(entities.OfType<ProductName>(), out usedValues) > 0)
                {
                    showDeleteQuestion = false;
                    return this.AllowDeleteTextValue(usedValues);
                }
            }

            return true;
        }

        private bool AllowDeleteTextValue(Dictionary<string, int> usedValues)
        {
            string usedValuesText = String.Empty;

            foreach (KeyValuePair<string, int> value in usedValues)
            {
                // Adds one formatted line per used value with its key, count and a newline; two
                // used names give two lines.
                usedValuesText += Strings.Get(Strings.Info_ProductNameValueUsedCount, value.Key, value.Value, Environment.NewLine);
            }

            // Deletion goes ahead only when the user answers Yes.
            return this.FormDialog.ShowQuestionDialog(Strings.Get(Strings.Question_DeleteUsedProductNames, usedValuesText)) == System.Windows.Forms.DialogResult.Yes;
        }
    }
}
