/*
 * Builds DevExpress SuperToolTip objects from a title and a content text, given either directly or
 * as message keys looked up through TextResources.
 */
using System.Diagnostics.CodeAnalysis;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace Fentavex.TypicalManager.Common.UI
{
    public static class ToolTipHelper
    {
        public const int DefaultToolTipDuration = 15;

        public static SuperToolTip GetToolTipFromMessages(string titleKey, string contentKey)
        {
            var title = TextResources.GetMessage(titleKey);
            var content = TextResources.GetMessage(contentKey);
            return GetToolTip(title, content);
        }

        public static SuperToolTip GetToolTip(string title, string content)
        {
            var superToolTip = new SuperToolTip();
            // MaxWidth caps the tooltip at 500 pixels. Setup turns the title and content texts
            // into the tooltip's items.
            superToolTip.MaxWidth = 500;

            var setupArgs = new SuperToolTipSetupArgs();
            setupArgs.Title.Text = title;
            setupArgs.Contents.Text = content;
            superToolTip.Setup(setupArgs);

            return superToolTip;

        }

    }
}
