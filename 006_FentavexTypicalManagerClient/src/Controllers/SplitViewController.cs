/*
 * Builds a two-pane editor from a left grid and a right pane, and coordinates editing between the
 * two panes. ConfigureLeftView and ConfigureRightView both call InitializeSplitView, so whichever
 * runs first creates both panes and their container. Each configure method then binds data and
 * events to its own pane, and derived classes attach extra handlers through the abstract hooks.
 * While a new row is being added in one pane, the other pane is disabled. Both panes are enabled
 * again when the row passes validation, when cell validation reports errors, or when Escape is
 * released in the grid. DisposeSplitView clears the container so that the next configure call
 * builds fresh panes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Контроллер для представления типа SplitView.
    /// </summary>
    public abstract class SplitViewController : BaseController, ISplitViewController
    {
        #region Constructors

        protected SplitViewController(GuiView view)
            : base(view)
        {
        }

        #endregion Constructors

        #region Properties

        public IBaseGridUC LeftView { get; private set; }

        public IBaseUC RightView { get; private set; }

        /// <summary>
        /// Null when CreateRightViewUC is overridden to return a control that is not a grid.
        /// </summary>
        public IBaseGridUC RightGridView
        {
            get { return RightView as IBaseGridUC; }
        }

        public ISplitViewUC SplitViewUC { get; private set; }

        #endregion Properties

        #region Methods

        protected abstract void SetLeftViewEvents(IBaseGridUC leftView);

        protected abstract void SetRightViewEvents(IBaseGridUC rightView);

        /// <summary>
        /// Called from ConfigureRightView(dto) only when the right pane is not a grid, so derived
        /// classes bind non-grid panes themselves.
        /// </summary>
        protected abstract void ConfigureRightView(IBaseUC rightView, SplitViewConfigureDto dto);

        /// <summary>
        /// LeftView представляет собой грид с возможностью редактирования и поиска, RightView - грид.
        /// </summary>
        protected virtual IBaseGridUC CreateLeftViewUC(GuiView view)
        {
            return UserControlBuilder.BuildBaseGrid(view, DragDropMode.None);
        }

        /// <summary>
        /// LeftView представляет собой грид с возможностью редактирования и поиска, RightView - грид.
        /// </summary>
        protected virtual IBaseUC CreateRightViewUC(GuiView view)
        {
            return UserControlBuilder.BuildBaseGrid(view, DragDropMode.None);
        }

        protected void ConfigureLeftView(SplitViewConfigureDto dto)
        {
            InitializeSplitView();

            // An empty caption leaves the current pane caption unchanged.
            if (dto.Caption.IsNotNullOrEmpty())
            {
                SplitViewUC.SetLeftControlCaption(dto.Caption);
            }
            
            LeftView.GridController.Configure(dto.Data, dto.DisplayFields);
            SetEvents(LeftView);
            SetLeftViewEvents(LeftView);
        }

        protected void ConfigureRightView(SplitViewConfigureDto dto)
        {
            InitializeSplitView();

            if (dto.Caption.IsNotNullOrEmpty())
            {
                SplitViewUC.SetRightControlCaption(dto.Caption);
            }
            
            // A grid right pane gets the same data binding and shared handlers as the left pane,
            // while any other control goes to the abstract overload.
            if (RightView is IBaseGridUC rightGridUC)
            {
                rightGridUC.GridController.Configure(dto.Data, dto.DisplayFields);
                SetEvents(rightGridUC);
                SetRightViewEvents(rightGridUC);
            }
            else
            {
                ConfigureRightView(RightView, dto);
            }
        }

        /// <summary>
        /// Setting SplitViewUC to null makes the next configure call run InitializeSplitView again
        /// and create new panes. LeftView and RightView still point to the old panes until that
        /// happens.
        /// </summary>
        protected void DisposeSplitView()
        {
            SplitViewUC.Dispose();
            SplitViewUC = null;
            FunctionId = 0;
        }

        protected override void DoOnBeforeAddNewRow(object sender, CancelEventArgs e)
        {
            // Panes are matched by FunctionTag. A new row in the right pane is cancelled while the
            // left grid has no focused record.
            if ((sender as IBaseUC)?.FunctionTag == RightView.FunctionTag && LeftView.GetFocusedRecord<IFentavexBase>() == null)
            {
                e.Cancel = true;
            }
        }
        
        protected void DoViewChanged()
        {
            DoViewChanged(null);
        }
        
        protected void DoViewChanged(IFentavexBase activeRow)
        {
            DoViewChanged(SplitViewUC);

            LeftView.SetActiveRow(activeRow);
            // Places the splitter 25 pixels to the right of the left grid's current width, so a
            // left grid 400 wide puts the splitter at x 425.
            SplitViewUC.SplitterLocation = new Point(LeftView.Width + 25, 0);
        }
        
        protected void EnableBothViews()
        {
            if (!RightView.Enabled)
            {
                RightView.Enabled = true;
            }

            if (!LeftView.Enabled)
            {
                LeftView.Enabled = true;
            }
        }

        private void InitializeSplitView()
        {
            // Returning early while the container exists means both configure methods share one
            // pair of panes.
            if (SplitViewUC != null)
            {
                return;
            }

            LeftView = CreateLeftViewUC(GuiView);
            // Tags 0 and 1 let OnNewObjectAdded tell which pane raised the event.
            LeftView.Tag = 0;
            RightView = CreateRightViewUC(GuiView);
            RightView.Tag = 1;

            SplitViewUC = UserControlBuilder.BuildSplitViewUC(LeftView, RightView);

            SetTags(SplitViewUC, Position.Bottom);
            SetTags(LeftView, Position.Bottom);
            SetTags(RightView, Position.Bottom);

            SetBaseDelegates(SplitViewUC);
        }

        /// <summary>
        /// Adding a row in one pane disables the other pane and listens for Escape on the adding
        /// grid. Senders that are not IBaseUC are ignored.
        /// </summary>
        private void OnNewObjectAdded(object sender, NewObjectEventArgs e)
        {
            if (!(sender is IBaseUC baseUC))
            {
                return;
            }

            if (baseUC.Tag == LeftView.Tag)
            {
                RightView.Enabled = false;
                LeftView.GridControl.FocusedView.KeyUp += FocusedView_KeyUp;
            }
            else if (baseUC.Tag == RightView.Tag)
            {
                LeftView.Enabled = false;
                if (RightView is IBaseGridUC gridView)
                {
                    gridView.GridControl.FocusedView.KeyUp += FocusedView_KeyUp;
                }
            }
        }

        private void SetEvents(IBaseGridUC baseGridUC)
        {
            baseGridUC.OnNewObjectAdded += OnNewObjectAdded;

            baseGridUC.AfterCellValueValidate += DoAfterCellValueValidate;
            baseGridUC.AfterRowValidate += DoAfterRowValidate;

            SetDelegates(baseGridUC);
        }

        /// <summary>
        /// Acts only when cell validation failed: it puts the grid back into edit mode, enables
        /// both panes and adds another Escape handler.
        /// </summary>
        private void DoAfterCellValueValidate(object sender, AfterValidateEventArgs e)
        {
            if (!e.HasErrors || !(sender is IBaseGridUC baseGridUC))
            {
                return;
            }
            
            baseGridUC.SetEditMode();
            EnableBothViews();
            baseGridUC.GridControl.FocusedView.KeyUp += FocusedView_KeyUp;
        }

        /// <summary>
        /// A row with errors returns here and leaves the other pane disabled. A valid row stops the
        /// Escape listening, enables both panes and saves.
        /// </summary>
        private void DoAfterRowValidate(object sender, AfterValidateEventArgs e)
        {
            if (e.HasErrors || !(sender is IBaseGridUC baseGridUC))
            {
                return;
            }

            baseGridUC.GridControl.FocusedView.KeyUp -= FocusedView_KeyUp;
            EnableBothViews();
            baseGridUC.Save();
        }
        
        /// <summary>
        /// Reacts only to Escape from a GridView. Each press removes one subscription from that
        /// view.
        /// </summary>
        private void FocusedView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape || !(sender is GridView gridView))
            {
                return;
            }

            EnableBothViews();
            gridView.KeyUp -= FocusedView_KeyUp;
        }
        
        /// <summary>
        /// Data and DisplayFields are passed to GridController.Configure, and Caption is optional.
        /// </summary>
        protected class SplitViewConfigureDto
        {
            public object Data { get; set; }

            public List<GridField> DisplayFields { get; set; }

            public string Caption { get; set; }
        }

        #endregion Methods
    }
}
