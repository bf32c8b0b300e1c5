/*
 * Draws the standard check box first and then overlays a context image taken from
 * FentavexCheckEditViewInfo. The image is drawn only when the editor is hosted in place (not
 * standalone) and fits inside the content bounds. It is centred vertically and placed at the left
 * edge or, for Far alignment, near the right edge.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using System.Drawing;

namespace Fentavex.TypicalManager.Client.Components.FentavexCheckEdit
{
    public class FentavexCheckEditPainter : CheckEditPainter
    {
        public FentavexCheckEditPainter()
        {
        }

        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            // Base drawing comes first, so the context image is painted on top of the check box
            // and caption.
            base.DrawContent(info);

            // The cast holds only while the view info was created as a FentavexCheckEditViewInfo;
            // any other view info type throws here.
            var checkEditViewInfo = (FentavexCheckEditViewInfo)info.ViewInfo;
            var image = checkEditViewInfo.GetContextImage();

            // If there is no image, the editor is standalone, or the image is taller or wider than
            // the bounds, nothing is added to the base drawing.
            if (!CanDrawImage(image, checkEditViewInfo) || !IsImageFittingInBounds(image, info))
            {
                return;
            }

            var point = info.Bounds.Location;
            // Centres vertically; with bounds height 20 and an image 16 high, Y moves down by 2.
            point.Y += (info.Bounds.Height - image.Height) / 2;

            if (checkEditViewInfo.GetContextImageAlignment() == ContextImageAlignment.Far)
            {
                // Keeps a 2-pixel gap from the right edge; with width 100 and a 16-wide image, X
                // moves right by 82.
                point.X += info.Bounds.Width - image.Width - 2;
            }

            info.Graphics.DrawImage(checkEditViewInfo.GetContextImage(), point);
        }

        private static bool CanDrawImage(Image image, FentavexCheckEditViewInfo checkEditViewInfo)
        {
            return image != null && checkEditViewInfo.InplaceType != InplaceType.Standalone;
        }

        private static bool IsImageFittingInBounds(Image image, ControlGraphicsInfoArgs info)
        {
            return image.Height <= info.Bounds.Height && image.Width <= info.Bounds.Width;
        }
    }
}
