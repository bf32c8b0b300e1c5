/*
 * Documentation panel for the expression editor that turns off the find panel of its category tree
 * once the base layout has been initialized.
 */
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.DataAccess.UI.ExpressionEditor;

namespace Fentavex.TypicalManager.Client.Components.ExpressionEditor
{
    internal class CustomExpressionDocumentationControl : ExpressionDocumentationControl
    {
        public CustomExpressionDocumentationControl(IExpressionEditorColorProvider colorProvider)
            : base(colorProvider)
        {
        }

        protected override void InitLayout()
        {
            base.InitLayout();
            treeListCategories.OptionsFind.AllowFindPanel = false;
        }
    }
}
