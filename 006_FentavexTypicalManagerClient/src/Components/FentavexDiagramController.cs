/*
 * Customises a DevExpress diagram control by bounding its zoom range, mapping middle-button drags
 * to panning and fixing the wheel step. Black glue borders are drawn for items. The control
 * installs the custom controller and view info through its factory overrides, and the view info in
 * turn creates the custom default appearances.
 */
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram;
using DevExpress.XtraDiagram.ViewInfo;
using DevExpress.XtraEditors;
using JetBrains.Annotations;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Components
{
    public class FentavexDiagramController : DiagramController
    {
        public FentavexDiagramController([NotNull] IDiagramControl diagram) : base(diagram)
        {
        }

        /// <summary>
        /// Zoom is limited to 0.01 through 1.5, with each bound passed through ZoomHelper rounding.
        /// </summary>
        public override double MaxZoomFactor => ZoomHelper.Floor(1.5);
        public override double MinZoomFactor => ZoomHelper.Ceiling(0.01);
    }

    public class FentavexDiagramControl : DiagramControl, IFentavexDiagramControl
    {
        public bool EnablePanToolOnMiddleMouse { get; set; } = true;

        public FentavexDiagramControl()
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A middle press makes the pan tool active, then is re-sent to the base as a left
            // press at the same position. The base therefore starts a pan drag just as it would
            // for a left drag.
            if (EnablePanToolOnMiddleMouse && e.Button == MouseButtons.Middle)
            {
                OptionsBehavior.ActiveTool = OptionsBehavior.PanTool;
                base.OnMouseDown(new MouseEventArgs(MouseButtons.Left, e.Clicks, e.X, e.Y, e.Delta));
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // On middle release the pointer tool is always set, not whatever tool was active
            // before the press.
            if (EnablePanToolOnMiddleMouse && e.Button == MouseButtons.Middle)
            {
                OptionsBehavior.ActiveTool = OptionsBehavior.PointerTool;
            }

            base.OnMouseUp(e);
        }

        protected override DiagramController CreateController()
        {
            return new FentavexDiagramController(this);
        }

        protected override DiagramControlViewInfo CreateViewInfo()
        {
            return new DiagramControlViewInfoEx(this);
        }
    }

    public class DiagramControlViewInfoEx : DiagramControlViewInfo
    {
        public DiagramControlViewInfoEx(DiagramControl owner)
            : base(owner)
        {
        }

        protected override DiagramDefaultAppearances CreateDefaultAppearances()
        {
            return new DiagramDefaultAppearancesEx(LookAndFeel);
        }

        /// <summary>
        /// Only the sign of the delta counts. A delta of 120 gives -75, and 0 or -120 gives 75, so
        /// every wheel notch moves the same 75 units.
        /// </summary>
        public override int GetMouseWheelDistance(int mouseWheelDelta)
        {
            if (mouseWheelDelta <= 0)
            {
                return 75;
            }

            return -75;
        }
    }

    public class DiagramDefaultAppearancesEx : DiagramDefaultAppearances
    {
        public DiagramDefaultAppearancesEx(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
            : base(lookAndFeel)
        {
        }
  
        /// <summary>
        /// Items' glue borders always draw in black, whatever the look-and-feel skin.
        /// </summary>
        public override System.Drawing.Color GetItemGlueBorderColor()
        {
            return System.Drawing.Color.Black;
        }
    }
}
