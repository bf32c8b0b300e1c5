/*
 * Adds a row of extra buttons beside the close button of a lookup editor's popup. Buttons are
 * registered once through AddButton and are reused for every popup. On each Popup they are moved
 * into the popup window and placed in line with the close button, and on Closed they are detached
 * from it. The buttons follow later resizes by the change in size. The helper unhooks its window
 * handlers when the popup window is disposed, and its repository item handlers when the item is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using JetBrains.Annotations;

namespace Fentavex.TypicalManager.Client.Components
{
    public class LookUpEditButtonHelper
    {
        /// <summary>
        /// The popup size at the last layout, used to turn each resize into a delta.
        /// </summary>
        private Size fSize;
        private readonly List<Control> fControls;
        public bool AnchorLeft { get; set; } = true;
        /// <summary>
        /// True until SizeChanged is hooked on the current popup window. It is reset when that
        /// window is disposed, so the next window gets hooked.
        /// </summary>
        private bool fNeedInitialize = true;

        public LookUpEditButtonHelper(RepositoryItemLookUpEdit ri)
        {
            ri.Disposed += RepositoryItem_Disposed;
            ri.Popup += RepositoryItem_Popup;
            ri.Closed += RepositoryItem_Closed;
            fControls = new List<Control>();
            ButtonWidth = 70;
        }

        public int ButtonWidth { get; set; }

        public void AddButton(string buttonText, EventHandler eventHandler)
        {
            int index = fControls.Count;
            // Each button gets its position in the list as its TabIndex and name suffix, so the
            // order of AddButton calls is the tab and layout order.
            var simpleButton = new SimpleButton
            {
                Name = $"simpleButton{index}",
                Text = buttonText
            };
            simpleButton.Click += eventHandler;
            simpleButton.TabIndex = index;
            fControls.Add(simpleButton);
        }

        private void RepositoryItem_Closed(object sender, ClosedEventArgs e)
        {
            foreach (Control control in fControls)
            {
                // Detaching the buttons from the closing popup keeps them for reuse the next time
                // it opens.
                control.Parent = null;
            }
        }

        private void RepositoryItem_Popup(object sender, EventArgs e)
        {
            Control form = ((IPopupControl)sender).PopupWindow;
            // Removing before adding keeps exactly one Disposed handler on a window that pops up
            // more than once.
            form.Disposed -= Window_Disposed;
            form.Disposed += Window_Disposed;

            // SizeChanged is hooked once per popup window this helper sees.
            if (fNeedInitialize)
            {
                form.SizeChanged += FormOnSizeChanged;
                fNeedInitialize = false;
            }

            // Buttons must be added and fSize recorded before UpdateButtons, because later
            // SizeChanged deltas are measured from that size.
            AddButtons(form);
            UpdateButtons(form);
        }

        private void Window_Disposed(object sender, EventArgs ea)
        {
            var form = (Control)sender;
            form.Disposed -= Window_Disposed;
            form.SizeChanged -= FormOnSizeChanged;
            fNeedInitialize = true;
        }

        private void RepositoryItem_Disposed(object sender, EventArgs e)
        {
            var ri = (RepositoryItemLookUpEdit)sender;
            ri.Disposed -= RepositoryItem_Disposed;
            ri.Popup -= RepositoryItem_Popup;
            ri.Closed -= RepositoryItem_Closed;
        }

        public void AddButtons(Control form)
        {
            // ToArray is needed because AddRange takes an array.
            form.Controls.AddRange(fControls.ToArray());
            fSize = form.Size;
        }

        public void UpdateButtons(Control form)
        {
            if (fControls.Count == 0)
            {
                return;
            }

            // Without a CloseButton the bounds are all zero, so buttons get zero height and sit at
            // the top edge.
            BoundsKeeper boundsKeeper = FindYAndHeight(form.Controls);

            int left = 0;
            const int MARGIN = 5;

            foreach (Control control in fControls)
            {
                control.Size = new Size(ButtonWidth, boundsKeeper.Size.Height);
                left += control.Size.Width + MARGIN;
                // left adds up width plus a 5 margin per button. With AnchorLeft, a close button
                // at X 10 and width 20, and width 70, the first button goes to 10+20+75-70 = 35
                // and the second to 110, growing rightwards. Otherwise, on a 300 wide form, they
                // go to 205 and then 130, growing leftwards from the right edge.
                int x = AnchorLeft ? boundsKeeper.Location.X + boundsKeeper.Size.Width + left - control.Size.Width : form.Width - left - 20;
                control.Location = new Point(x, boundsKeeper.Location.Y);
            }
        }

        private BoundsKeeper FindYAndHeight([NotNull] Control.ControlCollection collection)
        {
            foreach (Control control in collection)
            {
                if (control is CloseButton)
                {
                    // The close button is made 2 pixels taller each time a layout runs, and the
                    // buttons copy that height.
                    control.Size = new Size(control.Size.Width, control.Size.Height + 2);

                    return new BoundsKeeper
                    {
                        Location = control.Location,
                        Size = control.Size
                    };
                }
            }

            return BoundsKeeper.Empty;
        }

        private void FormOnSizeChanged(object sender, EventArgs eventArgs)
        {
            var form = (PopupBaseForm)sender;

            foreach (Control control in fControls)
            {
                // Buttons keep their distance from the bottom, and from the right edge when not
                // anchored left. For example, going from 300x200 to 340x220 moves them down 20,
                // and right 40 only when AnchorLeft is false.
                int x = AnchorLeft ? control.Location.X : control.Location.X - fSize.Width + form.Width;
                control.Location = new Point(x, control.Location.Y - fSize.Height + form.Height);
            }

            fSize = form.Size;
        }

        private struct BoundsKeeper
        {
            public Point Location;
            public Size Size;

            public static BoundsKeeper Empty => new BoundsKeeper();
        }
    }
}
