// Stand-in for the DevExpress report designer (DevExpress.XtraReports.UserDesigner, .Design): menus, commands and the
// design panel as plain objects and controls; there is no design surface, so drops find no target control.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.UserDesigner
{
    public enum ReportState { None, Opening, Opened, Changed, Saved }
    public enum ReportCommand { None, NewReport, OpenFile, SaveFile, SaveFileAs, Closing, Exit }
    public enum MenuKind { Selection, FieldList, ReportExplorer }

    public class MenuItemDescription
    {
        public static readonly MenuItemDescription Separator = new MenuItemDescription("-", null, null);
        public MenuItemDescription(string text, Image iconImage, CommandID commandID, params MenuItemDescription[] subItems)
        {
            Text = text; IconImage = iconImage; CommandID = commandID; SubItems = subItems ?? new MenuItemDescription[0];
        }
        public string Text { get; }
        public Image IconImage { get; }
        public CommandID CommandID { get; }
        public MenuItemDescription[] SubItems { get; }
    }

    public class MenuItemDescriptionCollection : Collection<MenuItemDescription> { }

    public class MenuCommandDescription
    {
        public MenuCommandDescription(CommandID commandID, EventHandler invokeHandler) { CommandID = commandID; InvokeHandler = invokeHandler; }
        public CommandID CommandID { get; }
        public EventHandler InvokeHandler { get; }
    }

    public interface IMenuCreationService
    {
        void ProcessMenuItems(MenuKind menuKind, MenuItemDescriptionCollection items);
        MenuCommandDescription[] GetCustomMenuCommands();
    }

    public interface ICommandHandler
    {
        void HandleCommand(ReportCommand command, object[] args);
        bool CanHandleCommand(ReportCommand command, ref bool useNextHandler);
    }

    public class XRDesignPanel : Panel
    {
        /// <summary>
        /// A plain property here: setting it raises no ReportStateChanged event, whereas the
        /// DevExpress panel raises one when its state changes.
        /// </summary>
        public ReportState ReportState { get; set; }
    }

    public class XRDesignPanelForm : UserControl { }
}

namespace DevExpress.XtraReports.UserDesigner.Native
{
    internal enum NamespaceAnchor { }
}

namespace DevExpress.XtraReports.Design
{
    public interface IDragHandler { void HandleDragDrop(object sender, DragEventArgs e); }
    public interface IFieldListDragDropService { IDragHandler GetDragHandler(); }

    // Maps points between the screen and bands; without a design surface nothing lies under a point.
    public class BandViewService
    {
        public XRControl GetControlByScreenPoint(PointF screenPoint) => null;
        public PointF SnapBandPoint(PointF point, Band band, XRControl control, XRControl[] controls) => point;
        public PointF ControlViewToScreen(PointF point, Band band) => point;
        public RectangleF ScreenToControl(RectangleF bounds, XRControl control) => bounds;
    }

    public class FieldDragHandler : IDragHandler
    {
        public FieldDragHandler(IDesignerHost host) { Host = host; }
        protected IDesignerHost Host { get; }
        protected BandViewService BandViewSvc { get; } = new BandViewService();
        protected XtraReport RootReport => Host?.RootComponent as XtraReport;
        /// <summary>
        /// Does nothing on a drop in this stub; the DevExpress handler adds a control bound to the
        /// dragged field at the drop point.
        /// </summary>
        public virtual void HandleDragDrop(object sender, DragEventArgs e) { }
        protected void ResetUI(DragEventArgs e) { }
        /// <summary>
        /// Returns the drag point as given, with no mapping from screen to band coordinates as
        /// DevExpress performs.
        /// </summary>
        protected PointF EvalBandPoint(DragEventArgs e, Band band) => new PointF(e.X, e.Y);
    }

    public static class DesignToolHelper
    {
        public static void AddToContainer(IDesignerHost host, IComponent component)
        {
            if (component is XRControl c && host?.RootComponent is XtraReport r && c.Parent == null && r.Bands.Count > 0) r.Bands[0].Controls.Add(c);
            host?.Container.Add(component);
        }
    }
}
