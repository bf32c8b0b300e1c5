/*
 * Extends the DevExpress lookup editor with a popup that shows a tooltip for the data row under
 * the mouse. The popup reads the text by reflection from the row's XPO object, using the property
 * named by ToolTipDisplayField. The popup uses the edit's own ToolTipController if it has one and
 * falls back to the shared default controller. Each controller's BeforeShow is forwarded to the
 * repository item, and the subscription moves when the controller is swapped. The popup drops its
 * subscription on dispose.
 */
using System.ComponentModel;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using Fentavex.TypicalManager.Common.UI.Extensions;

namespace Fentavex.TypicalManager.Client.Components
{
    internal class PopupFentavexLookUpEditForm : PopupLookUpEditForm
    {
        private ToolTipController fToolTipController;
        private System.Drawing.Point fPreviousPoint = System.Drawing.Point.Empty;
        private int fPreviousRowIndex = -1;

        public PopupFentavexLookUpEditForm(FentavexLookUpEdit ownerEdit) : base(ownerEdit)
        {
            // When the edit already has a controller, fToolTipController stays null here and
            // SetToolTipController adopts it when the popup is shown.
            if (OwnerEdit.ToolTipController != null)
            {
                return;
            }

            // DefaultController is a shared static instance, so the 15 duration is set on that
            // shared object.
            fToolTipController = ToolTipController.DefaultController;
            fToolTipController.SetToolTipDuration(15);
            fToolTipController.BeforeShow += ToolTipControllerBeforeShow;
        }

        public override void ShowPopupForm()
        {
            // Runs before the base show, so a controller assigned to the edit after construction
            // replaces the current one before any hint appears.
            SetToolTipController();
            base.ShowPopupForm();
        }

        protected override void CheckMouseCursor(LookUpPopupHitTest ht)
        {
            // Acts only when the mouse actually moved. fPreviousRowIndex starts at -1, so the
            // first data row reached always hides any old hint first. The hint is then shown again
            // on every move, even within the same row.
            if (fPreviousPoint.X != ht.Point.X || fPreviousPoint.Y != ht.Point.Y)
            {
                fPreviousPoint = ht.Point;

                if (ht.HitType == LookUpPopupHitType.Data)
                {
                    if (ht.Index != fPreviousRowIndex)
                    {
                        HideHint(ht);
                    }

                    if (OwnerEdit is FentavexLookUpEdit lookUpEdit)
                    {
                        ShowHint(ht, lookUpEdit);
                    }
                }
            }

            base.CheckMouseCursor(ht);
        }

        private void HideHint(LookUpPopupHitTest lookUpPopupHitTest)
        {
            fToolTipController.HideHint();
            fPreviousRowIndex = lookUpPopupHitTest.Index;
        }

        private string GetToolTipMessage(LookUpPopupHitTest lookUpPopupHitTest, FentavexLookUpEdit lookUpEdit)
        {
            // Text comes only from an XPBaseCollection data source whose item at the row index is
            // an XPObject. The property is looked up by the name in ToolTipDisplayField, and a
            // missing property or null value yields an empty string.
            if (OwnerEdit.Properties.DataSource is XPBaseCollection collection && collection.BaseIndexer(lookUpPopupHitTest.Index) is XPObject xpObject)
            {
                PropertyInfo toolTipPropertyInfo = xpObject.GetType().GetProperty(lookUpEdit.Properties.ToolTipDisplayField);

                if (toolTipPropertyInfo?.GetValue(xpObject, null) != null)
                {
                    return toolTipPropertyInfo.GetValue(xpObject, null).ToString();
                }
            }

            return string.Empty;
        }

        private void ShowHint(LookUpPopupHitTest lookUpPopupHitTest, FentavexLookUpEdit lookUpEdit)
        {
            string message = GetToolTipMessage(lookUpPopupHitTest, lookUpEdit);

            // Empty text shows no hint, so rows without a value leave any previous hint as it is.
            if (message.NotIsNullOrEmpty())
            {
                fToolTipController.ShowHint(message);
            }
        }

        private void ToolTipControllerBeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            if (!(OwnerEdit is FentavexLookUpEdit lookUpEdit))
            {
                return;
            }

            lookUpEdit.Properties.OnBeforeShowingTooltip(e);
        }

        private void SetToolTipController()
        {
            // Moves the BeforeShow subscription from the current controller to the edit's
            // controller. The handler is therefore attached to just one controller at a time.
            if (OwnerEdit.ToolTipController != null && OwnerEdit.ToolTipController != fToolTipController)
            {
                if (fToolTipController != null)
                {
                    fToolTipController.BeforeShow -= ToolTipControllerBeforeShow;
                }

                fToolTipController = OwnerEdit.ToolTipController;
                fToolTipController.BeforeShow += ToolTipControllerBeforeShow;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && fToolTipController != null)
            {
                fToolTipController.BeforeShow -= ToolTipControllerBeforeShow;
            }

            base.Dispose(disposing);
        }
    }

    internal class FentavexLookUpEdit : LookUpEdit
    {
        /// <summary>
        /// Registers the matching repository item before any instance is created, so the
        /// "FentavexLookUpEdit" editor name resolves.
        /// </summary>
        static FentavexLookUpEdit()
        {
            RepositoryItemFentavexLookUpEdit.RegisterFentavexLookUpEdit();
        }

        public FentavexLookUpEdit()
        {
            // Column headers are hidden in the popup by default.
            Properties.ShowHeader = false;
        }

        public override string EditorTypeName => "FentavexLookUpEdit";

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupFentavexLookUpEditForm(this);
        }

        /// <summary>
        /// Null when the repository item is not a RepositoryItemFentavexLookUpEdit.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemFentavexLookUpEdit Properties => base.Properties as RepositoryItemFentavexLookUpEdit;
    }
}
