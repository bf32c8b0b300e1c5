/*
 * Expression editor control that swaps in the custom documentation panel. It exposes its splitter
 * position and the rich-edit zoom factor so that the hosting view can read and restore them.
 */
using DevExpress.DataAccess.UI.ExpressionEditor;

namespace Fentavex.TypicalManager.Client.Components.ExpressionEditor
{
    public class CustomExpressionEditorControl : ExpressionEditorControl
    {
        internal int SplitViewPosition
        {
            get => SplitContainer.SplitterPosition;
            set => SplitContainer.SplitterPosition = value;
        }

        internal float ZoomFactor
        {
            get => RichEdit.ActiveView.ZoomFactor;
            set => RichEdit.ActiveView.ZoomFactor = value;
        }

        protected override ExpressionDocumentationControl CreateDocumentationControl()
        {
            return new CustomExpressionDocumentationControl(Context.ColorProvider);
        }
    }
}
