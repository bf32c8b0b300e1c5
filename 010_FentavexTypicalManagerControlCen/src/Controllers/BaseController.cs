using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers
{
    /// <summary>
    /// A controller of one main view: it runs the ribbon's commands and shows its view in the main window.
    /// </summary>
    public abstract class BaseController : ControlCenterControllerContext, IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public abstract void DoMenuAction(MenuItemType menuItem);

        protected void DoViewChanged(Control view)
        {
            ApplicationController.ShowView(view);
        }
    }
}
