/*
 * Defines the repository item behind FentavexLookUpEdit. Its static constructor registers the
 * editor and item pair with DevExpress under one type name, and EditorTypeName returns that same
 * name so the two are paired. It adds a ToolTipDisplayField setting and a BeforeShowingTooltip
 * event, which OnBeforeShowingTooltip raises.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace Fentavex.TypicalManager.Client.Components
{
    /// <summary>
    /// Repository item of FentavexLookUpEdit: names the row property its popup shows as a tooltip.
    /// </summary>
    [UserRepositoryItem(nameof(RegisterFentavexLookUpEdit))]
    internal class RepositoryItemFentavexLookUpEdit : RepositoryItemLookUpEdit
    {
        public const string FENTAVEX_LOOK_UP_EDIT_NAME = "FentavexLookUpEdit";

        static RepositoryItemFentavexLookUpEdit() => RegisterFentavexLookUpEdit();

        public override string EditorTypeName => FENTAVEX_LOOK_UP_EDIT_NAME;

        public static void RegisterFentavexLookUpEdit()
        {
            // Called from the static constructor, so the registration is in place before the item
            // is first used.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(FENTAVEX_LOOK_UP_EDIT_NAME,
              typeof(FentavexLookUpEdit),
              typeof(RepositoryItemFentavexLookUpEdit),
              null, null, true));
        }

        public string ToolTipDisplayField { get; set; }

        public event ToolTipControllerBeforeShowEventHandler BeforeShowingTooltip;

        internal void OnBeforeShowingTooltip(ToolTipControllerShowEventArgs e)
        {
            BeforeShowingTooltip?.Invoke(this, e);
        }

        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate and EndUpdate apply the copied settings as one change; finally makes
            // sure EndUpdate runs even when base.Assign throws. ToolTipDisplayField is copied only
            // from another item of this type.
            BeginUpdate();
            try
            {
                base.Assign(item);
                if (item is RepositoryItemFentavexLookUpEdit lookUp)
                {
                    ToolTipDisplayField = lookUp.ToolTipDisplayField;
                }
            }
            finally { EndUpdate(); }
        }
    }
}
