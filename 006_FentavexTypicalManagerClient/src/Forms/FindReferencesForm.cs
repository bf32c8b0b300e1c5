/*
 * Shows a FindReferencesUC for the given referable in a taskbar-visible window whose single OK
 * button closes it. The control's show-on-top toggle is relayed to ShowOnTop, which pins the
 * window by making the main form its owner, or unpins it by clearing the owner.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.UserControls.Base;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class FindReferencesForm : BaseOKForm
    {
        private bool fShowOnTop;

        public FindReferencesForm(IReferable referable, bool isPinnedOnTop) : base(TmForms.FindReferencesForm)
        {
            InitializeComponent();
            ShowInTaskbar = true;
            SaveRestoreBaseUC = false;
            ShowOnTop = isPinnedOnTop;
            InitializeFindReferencesUC(referable, isPinnedOnTop);
            simpleButtonOK.Click += SimpleButtonOK_Click;
        }

        public FindReferencesUC FindReferencesUC { get; private set; }
        /// <summary>
        /// Pinning works through WinForms ownership: an owned form stays above its owner, and a
        /// null owner lets it fall behind.
        /// </summary>
        public bool ShowOnTop
        {
            get => fShowOnTop;
            private set
            {
                fShowOnTop = value;
                Owner = value ? TmClientApplication.FormController.MainForm : null;
            }
        }

        private void InitializeFindReferencesUC(IReferable referable, bool isPinnedOnTop)
        {
            FindReferencesUC = new FindReferencesUC(referable, isPinnedOnTop);
            clientPanel.Controls.Add(FindReferencesUC);
            FindReferencesUC.Dock = DockStyle.Fill;
            // Subscribed after construction, so the initial pinned state comes from the
            // constructor's ShowOnTop assignment rather than from this event.
            FindReferencesUC.OnShowOnTopChanged += FindReferencesUC_OnShowOnTopChanged;
        }

        private void FindReferencesUC_OnShowOnTopChanged(object sender, BooleanValueChangedEventArgs e)
        {
            ShowOnTop = e.NewValue;
        }

        private void SimpleButtonOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
