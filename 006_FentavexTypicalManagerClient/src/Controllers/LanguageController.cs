/*
 * Shows the languages in a grid in which selecting a row applies that language. BuildForm creates
 * the user control and fills its grid from the language service with four display fields. It then
 * attaches the selection and unbound-column handlers and raises the view change; ReloadData
 * repeats all of this. The two image columns are computed per row: Active marks the row equal to
 * the default language, and Complete marks languages flagged complete. Saving goes through the
 * base class only while the language service reports modified languages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core.Internal;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class LanguageController : BaseController, IFormPresenter
    {
        /// <summary>
        /// Field names of the two unbound image columns; ManageCustomUnboundColumnData compares
        /// against these same constants, so a column's name and its handler branch must stay in
        /// step.
        /// </summary>
        private const string ColumnNameActive = "Active";
        private const string ColumnNameComplete = "Complete";

        /// <summary>
        /// Resolved once per controller and used for the grid data, for adding languages and for
        /// the modified-languages check before saving.
        /// </summary>
        private readonly TypicalManager.Services.ILanguageService fLanguageService;

        public LanguageController(GuiView view) : base(view)
        {
            fLanguageService = ServiceLocator.Resolve<TypicalManager.Services.ILanguageService>();
        }

        public void BuildForm()
        {
            var languageUC = new LanguageUC(GuiView.GridEditor);
            SetTags(languageUC, Position.Top);
            languageUC.GridController.Configure(fLanguageService.GetLanguages(), GetDisplayFields());
            languageUC.MultiSelectMode = false;
            SetDelegates(languageUC);
            DoViewChanged(languageUC);
        }

        private List<GridField> GetDisplayFields()
        {
            var items = new List<GridField>();
            string colHeaderActive = Language.GetString("Gridheader_Active");
            string colHeaderName = Language.GetString("Gridheader_LanguageName");
            string colHeaderCultureKey = Language.GetString("Gridheader_LanguageCultureKey");
            string colHeaderComplete = Language.GetString("Gridheader_LanguageIsComplete");
            // Unbound, read-only image column with no sorting; its cell values come only from
            // ManageCustomUnboundColumnData.
            items.Add(new GridField(typeof(UnboundColumnType), ColumnNameActive, colHeaderActive, readOnly: true, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.Image, true));
            // Name is the only field given an ascending sort, so rows are ordered by name.
            items.Add(new GridField(typeof(string), "Name", colHeaderName, readOnly: false, DevExpress.Data.ColumnSortOrder.Ascending, true, false));
            items.Add(new GridField(typeof(string), "CultureKey", colHeaderCultureKey, false, false));
            items.Add(new GridField(typeof(UnboundColumnType), ColumnNameComplete, colHeaderComplete, readOnly: true, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.Image, true));
            return items;
        }

        private void ManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            string fieldName = e.Column.FieldName;
            // The negated test sends Active to the else branch and Complete to this one; every
            // other column falls through untouched.
            if (!(fieldName == ColumnNameActive))
            {
                // Only get requests are answered; set requests for Complete are ignored.
                if (fieldName == ColumnNameComplete && e.IsGetData)
                {
                    // A row that is not a Language, or is not complete, gets null, so its cell
                    // shows no image.
                    if ((e.Row as Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Language)?.IsComplete == true)
                    {
                        e.Value = GuiSupport.GetCompleteBitmap();
                    }
                    else
                    {
                        e.Value = null;
                    }
                }
            }
            else
            {
                // Set requests for Active carry nothing to store and are dropped.
                if (!e.IsGetData)
                {
                    return;
                }

                Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Language language = e.Row as Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Language;
                // The default language is fetched again for every cell request, so a refresh
                // reflects the current default.
                ILanguage activeLanguage = GetActiveLanguage();
                // Rows that don't match keep their value unset here, unlike the Complete branch,
                // which clears it to null.
                if (language != null && activeLanguage != null && activeLanguage.Equals(language))
                {
                    e.Value = GuiSupport.GetSelectSignBitmap();
                }
            }
        }

        private ILanguage GetActiveLanguage()
        {
            return BusinessServices.Language.GetDefaultLanguage();
        }

        private void SetActiveLanguage(ILanguage language)
        {
            // Writes the choice to the company standard, then DoSaveAll, which skips the base save
            // when no language is modified.
            BusinessServices.CompanyStandard.ApplyLanguage(language);
            DoSaveAll();
        }

        private void SetDelegates(LanguageUC languageUC)
        {
            languageUC.OnSelectLanguage += new Select<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Language>(DoOnSelectLanguage);
            languageUC.GridController.DoCustomUnboundColumnData += new OnCustomUnboundColumnData(ManageCustomUnboundColumnData);
            base.SetDelegates(languageUC);
        }

        private void DoOnSelectLanguage(GridView sender, List<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Language> selectedObjects)
        {
            // A null or empty selection does nothing; otherwise only the first selected language
            // is applied.
            if (!selectedObjects.IsNullOrEmpty())
            {
                SetActiveLanguage(selectedObjects[0]);
                // Refreshing makes the grid ask again for the Active column values, moving the
                // mark to the language now returned as default.
                sender.RefreshData();
            }
        }

        public override void DoSaveAll()
        {
            // Without modified languages the base save is skipped entirely.
            if (fLanguageService.GetModifiedLanguages().Any())
            {
                base.DoSaveAll();
            }
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // The object is converted to a Language and passed to the language service rather than
            // to the base add logic.
            var language = fentavexObject.As<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Language>();
            fLanguageService.AddLanguage(language);
        }

        /// <summary>
        /// A null source skips the copy; a destination that is not ICopyable is passed on as null.
        /// </summary>
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            ((Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Language)source)?.Copy(destination as ICopyable);
        }

        internal protected override void ReloadData()
        {
            // Each reload builds a new LanguageUC, reloads the languages and attaches its handlers
            // again.
            BuildForm();
        }
    }
}
