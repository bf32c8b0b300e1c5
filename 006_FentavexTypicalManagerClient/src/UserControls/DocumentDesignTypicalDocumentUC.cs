using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The document designer's grid of the project's typicals not yet divided into the document. Its Divide
    /// button hands the selected rows to OnDivide.
    /// </summary>
    public class DocumentDesignTypicalDocumentUC : BaseGridUC
    {
        public event Action<IList<ILinked>> OnDivide;

        public DocumentDesignTypicalDocumentUC(GuiView viewMode, DragDropMode dragDropMode)
            : base(viewMode, dragDropMode)
        {
            ServiceLocator.Get<IButtonExtenderHelper>().AddCommandButton<List<ILinked>>(this, Resources.GetString("Caption_Divide"),
                typicals => OnDivide?.Invoke(typicals), typicals => typicals.Count > 0, typicals => true,
                () => GetGroupAndRowsRecords(true).OfType<ILinked>().ToList(), 0);
        }
    }
}
