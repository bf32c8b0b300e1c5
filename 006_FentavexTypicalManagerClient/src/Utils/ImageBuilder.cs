/*
 * Builds a bitmap either by laying several bitmaps side by side or by copying one, then draws
 * further bitmaps onto it at an edge, a corner or the centre. ConcatImages or SetImage must run
 * before OverlayImage, which draws on Image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal class ImageBuilder
    {
        public ImageBuilder()
        {
        }

        public enum XPositionImage
        {
            Left,
            Middle,
            Right
        }

        public enum YPositionImage
        {
            Top,
            Middle,
            Bottom
        }

        public Bitmap Image { get; private set; }

        public void ConcatImages(IList<Bitmap> images)
        {
            Image = null;

            // An empty list leaves Image null. A single bitmap becomes Image itself, not a copy,
            // so later overlays draw on the caller's bitmap.
            if (!images.Any())
            {
                return;
            }

            if (images.Count == 1)
            {
                Image = images.Single();
                return;
            }

            ConcatImagesVertical(images, 2);
        }

        public void SetImage(Bitmap image)
        {
            Image = new Bitmap(image);
        }

        public void OverlayImage(Bitmap image, int margin = 0, XPositionImage xPosition = XPositionImage.Left,
            YPositionImage yPosition = YPositionImage.Top)
        {
            Point atPoint = Position(image, margin, xPosition, yPosition);
            using (Graphics gr = Graphics.FromImage(Image))
            {
                OverlayImage(gr, image, atPoint);
            }
        }

        private void ConcatImagesVertical(IList<Bitmap> images, int margin)
        {
            // Width is the sum of the widths plus the gaps between images, and height is the
            // tallest image. For example, widths 16, 16 and 20 with margin 2 give 56, and each
            // image is drawn at the top.
            int imageWidth = images.Sum(x => x.Width) + (margin*(images.Count - 1));
            int maxHeight = images.Max(x => x.Height);
            Image = new Bitmap(imageWidth, maxHeight);
            using (Graphics gr = Graphics.FromImage(Image))
            {
                gr.Clear(Color.Transparent);
                Point atPoint = new Point(0, 0);
                foreach (Bitmap image in images)
                {
                    OverlayImage(gr, image, atPoint);
                    atPoint = new Point(atPoint.X + image.Width + margin, atPoint.Y);
                }
            }
        }

        private Point Position(Bitmap image, int margin, XPositionImage xPosition, YPositionImage yPosition)
        {
            int x = 0, y = 0;
            switch (xPosition)
            {
                case XPositionImage.Middle:
                    // Middle ignores margin and rounds down; for example, a base width of 20 and
                    // an overlay width of 7 give x = 6. Right and Bottom subtract margin from the
                    // far edge.
                    x = Convert.ToInt32(Math.Floor(((decimal)(Image.Width - image.Width))/2));
                    break;
                case XPositionImage.Right:
                    x = Image.Width - image.Width - margin;
                    break;
                case XPositionImage.Left:
                    x = margin;
                    break;
            }
            switch (yPosition)
            {
                case YPositionImage.Middle:
                    y = Convert.ToInt32(Math.Floor(((decimal)(Image.Height - image.Height))/2));
                    break;
                case YPositionImage.Bottom:
                    y = Image.Height - image.Height - margin;
                    break;
                case YPositionImage.Top:
                    y = margin;
                    break;
            }
            return new Point(x, y);
        }

        private void OverlayImage(Graphics graphics, Bitmap image, Point atPoint)
        {
            // Copying lets MakeTransparent change the copy without altering the bitmap passed in.
            var bitmap = new Bitmap(image);
            bitmap.MakeTransparent();
            graphics.DrawImage(bitmap, atPoint);
        }
    }
}
