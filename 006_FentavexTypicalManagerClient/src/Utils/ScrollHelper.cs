/*
 * Makes the mouse wheel scroll a scrollable control from anywhere over it: auto-scroll is turned
 * on, then every child present at the call, recursively, gets a wheel handler that moves the
 * target.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Scrolls a scrollable control with the mouse wheel wherever the pointer is over it, also over its child controls.
    /// </summary>
    internal static class ScrollHelper
    {
        internal static void SetAutoScrollOnMouseWheel(ScrollableControl control)
        {
            control.AutoScroll = true;
            foreach (Control child in control.Controls)
            {
                ForwardMouseWheel(control, child);
            }
        }

        private static void ForwardMouseWheel(ScrollableControl target, Control control)
        {
            control.MouseWheel += (sender, e) =>
            {
                var position = target.AutoScrollPosition;
                // AutoScrollPosition reads back negative offsets but is set with positive ones;
                // e.g. read (0,-100), Delta -120 sets (0,220), scrolling down.
                target.AutoScrollPosition = new Point(-position.X, -position.Y - e.Delta);
                if (e is HandledMouseEventArgs handled)
                {
                    // Marking it handled keeps the wheel from also getting default handling.
                    handled.Handled = true;
                }
            };
            foreach (Control child in control.Controls)
            {
                ForwardMouseWheel(target, child);
            }
        }
    }
}
