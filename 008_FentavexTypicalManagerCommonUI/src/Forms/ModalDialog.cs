using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Fentavex.TypicalManager.Common.UI.Forms
{
    /// <summary>
    /// Layout of modal dialogs, shared by the dialog bases here and those of the client (which derive from its BaseTMForm).
    /// </summary>
    public static class ModalDialog
    {
        /// <summary>
        /// A fixed border without minimise or maximise, no taskbar button, centred on the parent.
        /// </summary>
        public static void SetUp(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
        }

        public static PanelControl NewContentPanel() => new PanelControl { Dock = DockStyle.Fill, Name = "panelControlContent" };

        public static PanelControl NewButtonPanel() => new PanelControl { Dock = DockStyle.Bottom, Height = 41, Name = "panelControlButtons" };

        /// <summary>
        /// Puts the content and button panels into the client panel, and into the button panel a right-aligned OK button that runs click.
        /// </summary>
        public static SimpleButton AddOK(Form form, Control clientPanel, PanelControl content, PanelControl buttons, Action click)
        {
            clientPanel.Controls.Add(content);
            clientPanel.Controls.Add(buttons);
            // A dialog that puts its own controls straight into the client panel gets them in front of the content
            // panel and above the buttons: the two panels stay last in the docking order.
            clientPanel.ControlAdded += (sender, e) =>
            {
                content.SendToBack();
                buttons.SendToBack();
            };
            var button = AddButton(buttons, "simpleButtonOK", "&OK", click);
            form.AcceptButton = button;
            return button;
        }

        /// <summary>
        /// A Cancel button left of OK; Escape presses it.
        /// </summary>
        public static SimpleButton AddCancel(Form form, PanelControl buttons, Action click)
        {
            var button = AddButton(buttons, "simpleButtonCancel", "&Cancel", click);
            form.CancelButton = button;
            return button;
        }

        private static SimpleButton AddButton(PanelControl buttons, string name, string text, Action click)
        {
            var button = new SimpleButton { Text = text, Name = name, Dock = DockStyle.Right };
            button.Click += (sender, e) => click();
            buttons.Controls.Add(button);
            return button;
        }
    }
}
