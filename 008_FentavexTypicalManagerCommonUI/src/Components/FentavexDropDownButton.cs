/*
 * Drop-down button and menu item types exposed through Fentavex interfaces. The button forwards
 * its own Click to the FentavexOnClick delegate, which is read at click time so it can be swapped
 * or left null. Enabling acts on the button itself, while visibility acts on its parent
 * LayoutControl. Each menu item stores a caption, an index and a click handler subscribed once in
 * its constructor.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using Fentavex.TypicalManager.Common.UI.Interfaces;

namespace Fentavex.TypicalManager.Common.UI.Components
{
    public sealed class FentavexDropDownButton : DropDownButton, IFentavexDropDownButton
    {
        public FentavexDropDownButton()
        {
            Click += ExecuteClick;
        }

        public EventHandler FentavexOnClick { get; set; }

        private void ExecuteClick(object sender, EventArgs e)
        {
            FentavexOnClick?.Invoke(sender, e);
        }

        void IFentavexDropDownButton.SetVisibility(bool isVisible)
        {
            // A parent that is not a LayoutControl makes this a no-op; otherwise the whole layout
            // control, with every control inside it, is shown or hidden.
            if(Parent is LayoutControl parent)
                parent.Visible = isVisible;
        }

        void IFentavexDropDownButton.SetEnabled(bool isEnabled)
        {
            Enabled = isEnabled;
        }

        bool IFentavexDropDownButton.AutoWidthInLayoutControl
        {
            get => AutoWidthInLayoutControl;
            set => AutoWidthInLayoutControl = value;
        }
    }

    public class FentavexDropDownButtonItem : DXMenuItem, IFentavexDropDownButtonItem
    {
        public FentavexDropDownButtonItem(string caption, EventHandler onClickEvent, int index)
            : base(caption)
        {
            Index = index;
            OnClickEvent = onClickEvent;

            // Subscribed only here, so assigning OnClickEvent later does not change what a click
            // runs.
            Click += OnClickEvent;
        }

        public IFentavexDropDownButton Parent { get; set; }
        public int Index { get; set; }
        public EventHandler OnClickEvent { get; set; }
    }
}
