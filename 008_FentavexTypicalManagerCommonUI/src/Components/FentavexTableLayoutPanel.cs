/*
 * TableLayoutPanel with double buffering enabled in both constructors. Its Dispose also disposes
 * the internal components container created in InitializeComponent.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Common.UI.Components
{
    public class FentavexTableLayoutPanel : TableLayoutPanel
    {
        private System.ComponentModel.IContainer components;

        public FentavexTableLayoutPanel()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }
        public FentavexTableLayoutPanel(System.ComponentModel.IContainer container)
        {
            // Adding the panel to the given container lets that container dispose it along with
            // its other components.
            container.Add(this);
            InitializeComponent();
            DoubleBuffered = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
