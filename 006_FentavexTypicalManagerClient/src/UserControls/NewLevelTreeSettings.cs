/*
 * Holds the display options for a tree control's "new level" buttons: which import/export button
 * to offer, whether selecting and copying are allowed, and the button captions. The constructor
 * fills the captions from resources. Internal properties build the full captions for the new-node
 * and new-child-node buttons.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    public class NewLevelTreeSettings
    {
        public enum ImportExportButton
        {
            Export, 
            ImportExport, 
            MultipleImportExport
        }

        public enum CreateNewLevelType
        {
            RowSubRow,
            Row
        }

        public NewLevelTreeSettings()
        {
            ImportExportPossibilities = new System.Collections.Generic.List<string>();
            ShowSelectOptions = false;
            AllowCopy = false;
            ImportExportButtonOption = ImportExportButton.Export;
            NewLevelType = CreateNewLevelType.RowSubRow;
            NewButtonCaption = Properties.Resources.Button_New;
            NewNodeButtonCaption = Properties.Resources.Button_Row;
            NewChildNodeButtonCaption = Properties.Resources.Button_SubRow;
            SelectCaption = Properties.Resources.Button_Select;
            DeselectCaption = Properties.Resources.Button_Deselect;
        }

        public bool ShowSelectOptions { get; set; }

        public bool AllowCopy { get; set; }

        public ImportExportButton ImportExportButtonOption { get; set; }

        /// <summary>
        /// Left out of the constructor, so it stays false until a caller sets it.
        /// </summary>
        public bool ShowImportExportDropDownArrow { get; set; }

        public CreateNewLevelType NewLevelType { get; set; }

        public string NewButtonCaption { get; set; }

        public string NewNodeButtonCaption { get; set; }
        /// <summary>
        /// With "New" and "Row" this gives "New row". If the new-button caption is null or empty,
        /// only the row caption is used.
        /// </summary>
        internal string NewNodeCaption => string.IsNullOrEmpty(NewButtonCaption) ? NewNodeButtonCaption : NewButtonCaption + " " + NewNodeButtonCaption.ToLower();
        public string NewChildNodeButtonCaption { get; set; }
        internal string NewChildNodeCaption => string.IsNullOrEmpty(NewButtonCaption) ? NewChildNodeButtonCaption : NewButtonCaption + " " + NewChildNodeButtonCaption.ToLower();
        public string SelectCaption { get; set; }

        public string DeselectCaption { get; set; }
        /// <summary>
        /// Has no setter, so callers add entries to the list the constructor creates.
        /// </summary>
        public System.Collections.Generic.List<string> ImportExportPossibilities { get; }
    }
}
