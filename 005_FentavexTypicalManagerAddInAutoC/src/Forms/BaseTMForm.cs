using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms
{
    /// <summary>
    /// Base of the add-in's dialogs: a ribbon on top and a client panel below it that the dialog fills.
    /// </summary>
    public class BaseTMForm : XtraForm
    {
        protected RibbonControl ribbon = new RibbonControl { Dock = DockStyle.Top };
        protected PanelControl clientPanel = new PanelControl { Dock = DockStyle.Fill };
        protected DXErrorProvider dxErrorProviderBase = new DXErrorProvider();

        public BaseTMForm()
        {
            Controls.Add(clientPanel);
            Controls.Add(ribbon);
        }
    }
}
