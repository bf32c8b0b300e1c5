/*
 * Abstract base for controllers that work on TagBase-derived Typical objects which also implement
 * IReferableOid. Both constructors require a non-null lazy in-use extender; the one without a view
 * argument uses the parent form view. SetDelegates wires a TypicalsUC's grid to the base
 * delegates, the reference finder and an unbound-column handler. That handler passes get-data
 * requests for the UnboundInUse column to the extender.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public abstract class TypicalController<T> : BaseController where T : TypicalBase, IReferableOid
    {
        protected TypicalController(Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) : base(GuiView.ParentForm)
        {
            // Because the extender is Lazy, DoCustomUnboundColumnData is the first place its Value
            // is read.
            GridColumnHeaderRefreshExtender = gridColumnHeaderRefreshExtender.MustNotBeNull(nameof(IGridColumnRefreshInUseExtender));
        }

        protected TypicalController(GuiView view, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) : base(view)
        {
            GridColumnHeaderRefreshExtender = gridColumnHeaderRefreshExtender.MustNotBeNull(nameof(IGridColumnRefreshInUseExtender));
        }

        protected TypicalsUC ImportTypicalsUC { get; set; }
        protected Lazy<IGridColumnRefreshInUseExtender> GridColumnHeaderRefreshExtender { get; }
        /// <summary>
        /// An override that skips this base call also skips attaching the reference handler and the
        /// unbound-column handler below.
        /// </summary>
        protected virtual void SetDelegates(TypicalsUC typicalsUC)
        {
            base.SetDelegates(typicalsUC.Typicals);
            typicalsUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
            typicalsUC.Typicals.GridController.DoCustomUnboundColumnData += DoCustomUnboundColumnData;
        }
        /// <summary>
        /// Only get-data requests for UnboundInUse reach the extender; set-data requests and other
        /// columns are ignored here.
        /// </summary>
        private void DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData && e.Column.FieldName == "UnboundInUse")
            {
                GridColumnHeaderRefreshExtender.Value.UpdateInUseState(e);
            }
        }
    }
}
