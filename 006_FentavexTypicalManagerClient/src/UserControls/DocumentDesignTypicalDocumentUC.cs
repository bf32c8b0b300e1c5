using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The document designer's grid of the project's typicals not yet divided into the document. Its context
    /// menu divides the selected rows into the document through OnDivide.
    /// </summary>
    public class DocumentDesignTypicalDocumentUC : BaseGridUC
    {
        public event Action<IList<ILinked>> OnDivide;

        public DocumentDesignTypicalDocumentUC(GuiView viewMode, DragDropMode dragDropMode)
            : base(viewMode, dragDropMode)
        {
            var barManager = new BarManager { Form = this };
            var divide = new BarButtonItem(barManager, Resources.GetString("Caption_Divide"));
            divide.ItemClick += (sender, e) => Divide();
            ManualPopUpMenu = new PopupMenu(barManager);
            ManualPopUpMenu.AddItem(divide);
        }

        private void Divide()
        {
            var typicals = GetGroupAndRowsRecords(true).OfType<ILinked>().ToList();
            if (typicals.Count > 0)
            {
                OnDivide?.Invoke(typicals);
            }
        }
    }
}
