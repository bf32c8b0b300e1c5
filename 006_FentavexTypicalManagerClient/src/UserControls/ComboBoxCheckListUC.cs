/*
 * A labelled drop-down of checkable strings that reports which are checked and keeps the user from
 * unchecking the last checked item. Opening the popup attaches a checking handler to the popup's
 * checked list, and closing it detaches that handler, so the guard is active only while the list
 * is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public partial class ComboBoxCheckListUC : UserControl
    {
        public ComboBoxCheckListUC()
        {
            InitializeComponent();
            cmbList.Popup += ComboBoxPopup;
            cmbList.CloseUp += ComboBoxCloseUp;
        }

        public void SetItems(IEnumerable<string> itemList)
        {
            // Replaces all items; a null list leaves the drop-down empty.
            cmbList.Properties.Items.Clear();

            if (itemList != null)
            {
                // Each new item starts checked, so three names give three checked entries.
                cmbList.Properties.Items.AddRange(itemList.Select(x => new CheckedListBoxItem(x, true)).ToArray());
            }
        }

        public bool ShowSelectAllOption
        {
            get
            {
                return cmbList.Properties.SelectAllItemVisible;
            }

            set
            {
                cmbList.Properties.SelectAllItemVisible = value;
            }
        }

        public string LabelText
        {
            get
            {
                return lblWorksheets.Text;
            }

            set
            {
                lblWorksheets.Text = value;
            }
        }

        /// <summary>
        /// Hides the inherited Enabled, so only the drop-down is toggled, and only when called
        /// through this type.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return cmbList.Enabled;
            }

            set
            {
                cmbList.Enabled = value;
            }
        }

        /// <summary>
        /// Returns the item count, not the items themselves.
        /// </summary>
        public int Items
        {
            get
            {
                return cmbList.Properties.Items.Count;
            }
        }

        public int SelectedItemCount
        {
            get
            {
                return SelectedItems.Count;
            }
        }

        public List<string> SelectedItems
        {
            get
            {
                return cmbList.Properties.Items.Where(x => x.CheckState == CheckState.Checked).Select(x => x.Value.ToString()).ToList();
            }
        }

        void ComboBoxCloseUp(object sender, CloseUpEventArgs e)
        {
            // Each cast yields null if the popup is not the expected form, and then no handler is
            // attached.
            CheckedListBoxControl box = ((sender as IPopupControl)?.PopupWindow as CheckedPopupContainerForm)?.ActiveControl as CheckedListBoxControl;

            if (box != null)
            {
                box.ItemChecking -= OnItemChecking;
            }
        }

        void ComboBoxPopup(object sender, EventArgs e)
        {
            CheckedListBoxControl box = ((sender as IPopupControl)?.PopupWindow as CheckedPopupContainerForm)?.ActiveControl as CheckedListBoxControl;

            if (box != null)
            {
                box.ItemChecking += OnItemChecking;
            }
        }

        void OnItemChecking(object sender, ItemCheckingEventArgs e)
        {
            CheckedListBoxControl allItemsListBoxControl = sender as CheckedListBoxControl;
            // Only transitions to unchecked are guarded; checking is always allowed.
            if (allItemsListBoxControl == null || e.NewValue != CheckState.Unchecked)
            {
                return;
            }

            // With one checked item, unchecking it is cancelled; with two, the first uncheck
            // succeeds and the remaining one is then locked.
            e.Cancel = allItemsListBoxControl.Items.Count(x => x.CheckState == CheckState.Checked) <= 1;
        }
    }
}
