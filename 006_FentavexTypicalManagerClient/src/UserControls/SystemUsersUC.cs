/*
 * A grid user control that, except in select view, adds a button to its layout panel; clicking the
 * button raises OnStartUpTMCC for whoever subscribed.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using System;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public partial class SystemUsersUC : BaseGridUC
    {
        #region UC Life Cycle

        public SystemUsersUC(GuiView guiView) : 
            base(GridMode.GridView, guiView)
        {
            // Must run before the button is added, since the button object is created here.
            InitializeComponent();

            // In select view the button is never added, so OnStartUpTMCC is never raised.
            if (guiView != GuiView.Select)
                AddTypicalManagerControlCenterButton();
        }

        #endregion UC Life Cycle

        #region Event Handler

        internal event EventHandler OnStartUpTMCC;

        #endregion Event Handler
        
        #region Controls

        private void AddTypicalManagerControlCenterButton()
        {
            PanelLayoutControl.Controls.Add(simpleButtonManageUsers);
            // Assumes the panel's first item is a group whose second-to-last item holds a
            // SimpleButton; with five items, index 3 is used, and other layouts throw on cast.
            LayoutControlGroup mainLayoutControlGroup = (LayoutControlGroup)PanelLayoutControl.Items[0];
            SimpleButton positionBelongsToButton =
                    (SimpleButton)((LayoutControlItem)mainLayoutControlGroup.Items[mainLayoutControlGroup.Items.Count - 2]).Control;

            simpleButtonManageUsers.MinimumSize = positionBelongsToButton.MinimumSize;
            simpleButtonManageUsers.Padding = new Padding(5, 0, 5, 0);
            // Placed 5 pixels right of that button, on the same top edge.
            simpleButtonManageUsers.Left = positionBelongsToButton.Left + positionBelongsToButton.Width + 5;
            simpleButtonManageUsers.Top = positionBelongsToButton.Top;

            simpleButtonManageUsers.Text = LanguageSimpleButton("Button_ManageUsers");
            simpleButtonManageUsers.Click += SimpleButtonManageUsersClick;
        }

        private void SimpleButtonManageUsersClick(object sender, EventArgs e)
        {
            // With no subscribers the click does nothing; the clicked button is passed as sender.
            OnStartUpTMCC?.Invoke(sender, EventArgs.Empty);
        }

        #endregion Controls
    }
}
