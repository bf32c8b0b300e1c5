// Stand-in for DevExpress Diagram (DevExpress.XtraDiagram, DevExpress.Diagram.Core): a diagram control that keeps its
// shapes, containers and connectors, lays them out as a simple tree, draws them as boxes and lines, hit-tests,
// selects and raises the events the code handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Layout;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraDiagram.ViewInfo;

namespace DevExpress.Diagram.Core
{
    // An item is also the sequence of just itself, so one item can go where items are expected.
    public interface IDiagramItem : IEnumerable<IDiagramItem> { object DataContext { get; } bool CanAttachConnectorBeginPoint { get; set; } bool CanAttachConnectorEndPoint { get; set; } }
    public interface IDiagramShape : IDiagramItem { string Content { get; set; } }
    public interface IDiagramContainer : IDiagramItem { }
    public interface IDiagramControl { }

    public enum Alignment { Near, Center, Far }
    public enum ConnectorType { Straight, Curved, RightAngle }
    public enum CanvasSizeMode { None, AutoExpand, Fill }
    public enum SelectionMode { Single, Multiple, Extended, None }
    public enum DiagramLayoutKind { None, Tree, Sugiyama }
    public enum DiagramScrollMode { Content, Page }
    public enum ConnectionElementState { Visible, Hidden, Disabled }

    public class ShapeDescription
    {
        internal ShapeDescription(string id) { Id = id; }
        public string Id { get; }
    }
    public static class BasicShapes
    {
        public static ShapeDescription Rectangle { get; } = new ShapeDescription(nameof(Rectangle));
        public static ShapeDescription Ellipse { get; } = new ShapeDescription(nameof(Ellipse));
        public static ShapeDescription RoundCornerRectangle { get; } = new ShapeDescription(nameof(RoundCornerRectangle));
    }

    public class PointCollection : List<PointFloat>
    {
        public PointCollection() { }
        public PointCollection(IEnumerable<PointFloat> points) : base(points) { }
    }
    public class DiagramDoubleCollection : List<double>
    {
        public DiagramDoubleCollection() { }
        public DiagramDoubleCollection(IEnumerable<double> values) : base(values) { }
    }
    public class StencilCollection : List<string>
    {
        public StencilCollection() { }
        public StencilCollection(params string[] stencils) : base(stencils) { }
    }

    public static class DiagramCursors { public static Cursor Cross => Cursors.Cross; }

    public class DiagramTool { }
    public class FactoryConnectorTool : DiagramTool
    {
        /// <summary>
        /// The getName argument is ignored in this stub, while DevExpress keeps it as the tool's
        /// display name.
        /// </summary>
        public FactoryConnectorTool(string id, Func<string> getName, Func<IDiagramControl, IDiagramItem> createConnector) { Id = id; CreateConnector = createConnector; }
        public string Id { get; }
        internal Func<IDiagramControl, IDiagramItem> CreateConnector;
    }

    public class ConnectionPointState
    {
        public IDiagramItem Item { get; set; }
        public int Index { get; set; }
        public ConnectionElementState State { get; set; }
    }
}

namespace DevExpress.Diagram.Core.Layout
{
    public enum LayoutDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }
    public class TreeLayoutSettings
    {
        /// <summary>
        /// isCompact and alignment are ignored in this stub, so its tree layout never uses them,
        /// while DevExpress applies both when it arranges the tree.
        /// </summary>
        public TreeLayoutSettings(double horizontalSpacing, double verticalSpacing, LayoutDirection direction, bool isCompact, DevExpress.Diagram.Core.Alignment alignment)
        {
            HorizontalSpacing = horizontalSpacing; VerticalSpacing = verticalSpacing; Direction = direction;
        }
        public double HorizontalSpacing { get; }
        public double VerticalSpacing { get; }
        public LayoutDirection Direction { get; }
    }
}

namespace DevExpress.Diagram.Core.Native
{
    public static class ArrangeActions
    {
        public static void BringItemsToFront(IDiagramControl diagram, IEnumerable<IDiagramItem> items) => (diagram as DevExpress.XtraDiagram.DiagramControl)?.BringItemsToFront(items.OfType<DevExpress.XtraDiagram.DiagramItem>());
    }
}

namespace DevExpress.Diagram.Core.Workspace
{
    internal enum NamespaceAnchor { }
}

namespace DevExpress.Diagram.Core.Native.Search
{
    internal enum NamespaceAnchor { }
}

namespace DevExpress.XtraDiagram.Utils
{
    internal enum NamespaceAnchor { }
}

namespace DevExpress.XtraDiagram
{
    public class DiagramAppearanceObject : AppearanceObject
    {
        public float BorderSize { get; set; } = 1f;
        public DiagramDoubleCollection BorderDashPattern { get; set; }
    }

    public class DiagramBinding
    {
        public DiagramBinding(string propertyName, string expression) { PropertyName = propertyName; Expression = expression; }
        public string PropertyName { get; }
        public string Expression { get; }
    }

    public class DiagramItemCollection : Collection<DiagramItem>
    {
        readonly DiagramItem owner; readonly DiagramControl control;
        internal DiagramItemCollection(DiagramItem o, DiagramControl c) { owner = o; control = c; }
        protected override void InsertItem(int index, DiagramItem item)
        {
            item.ParentItem = owner; item.Diagram = control ?? owner?.Diagram;
            base.InsertItem(index, item);
            item.Diagram?.Invalidate();
        }
        protected override void RemoveItem(int index)
        {
            this[index].ParentItem = null;
            base.RemoveItem(index);
        }
    }

    public class DiagramItem : IDiagramItem
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; } = 100;
        public float Height { get; set; } = 75;
        public float MinHeight { get; set; }
        public PointFloat Position { get => new PointFloat(X, Y); set { X = value.X; Y = value.Y; } }
        public Padding Padding { get; set; }
        public object DataContext { get; set; }
        public object Tag { get; set; }
        public DiagramAppearanceObject Appearance { get; } = new DiagramAppearanceObject();
        public bool CanAttachConnectorBeginPoint { get; set; } = true;
        public bool CanAttachConnectorEndPoint { get; set; } = true;
        public bool CanChangeParent { get; set; } = true;
        public bool CanCopy { get; set; } = true;
        public bool CanMove { get; set; } = true;
        public bool CanResize { get; set; } = true;
        public bool CanRotate { get; set; } = true;
        public bool CanSelect { get; set; } = true;
        public bool CanHideSubordinates { get; set; }
        public bool AreSubordinatesVisible { get; internal set; } = true;
        public bool IsVisible { get; internal set; } = true;
        public PointCollection ConnectionPoints { get; set; }
        public List<DiagramBinding> Bindings { get; } = new List<DiagramBinding>();
        public PointFloat CollapseButtonOffset { get; set; }
        public PointFloat CollapseButtonPosition { get; set; }
        public Alignment CollapseButtonHorizontalAlignment { get; set; }
        public Alignment CollapseButtonVerticalAlignment { get; set; }
        public DiagramItem ParentItem { get; internal set; }
        internal DiagramControl Diagram;
        internal PointF Abs => ParentItem == null ? new PointF(X, Y) : new PointF(ParentItem.Abs.X + X, ParentItem.Abs.Y + Y);
        public RectangleF ClientDiagramBounds() => new RectangleF(Abs, new SizeF(Width, Height));
        public IEnumerator<IDiagramItem> GetEnumerator() { yield return this; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DiagramShape : DiagramItem, IDiagramShape
    {
        public DiagramShape() { }
        public DiagramShape(ShapeDescription shape) { Shape = shape; }
        public DiagramShape(ShapeDescription shape, float x, float y, float width, float height, string content) : this(shape) { X = x; Y = y; Width = width; Height = height; Content = content; }
        public ShapeDescription Shape { get; set; } = BasicShapes.Rectangle;
        public string Content { get; set; }
        public RectangleF EditorBounds => ClientDiagramBounds();
    }

    public class DiagramContainer : DiagramShape, IDiagramContainer
    {
        public DiagramContainer() { Items = new DiagramItemCollection(this, null); }
        public DiagramItemCollection Items { get; }
        public bool ItemsCanAttachConnectorBeginPoint { get; set; } = true;
        public bool ItemsCanAttachConnectorEndPoint { get; set; } = true;
    }

    public class DiagramConnector : DiagramItem
    {
        public DiagramConnector() { }
        public DiagramConnector(DiagramItem beginItem, DiagramItem endItem) { BeginItem = beginItem; EndItem = endItem; }
        public DiagramItem BeginItem { get; set; }
        public DiagramItem EndItem { get; set; }
        public ConnectorType Type { get; set; }
    }

    public enum CustomDrawItemMode { None, Background, Content, All }

    public class CustomDrawBackgroundEventArgs : EventArgs
    {
        internal CustomDrawBackgroundEventArgs(GraphicsCache cache) { GraphicsCache = cache; }
        public GraphicsCache GraphicsCache { get; }
        public Graphics Graphics => GraphicsCache.Graphics;
    }

    public class CustomDrawItemEventArgs : EventArgs
    {
        readonly Action<CustomDrawItemEventArgs, CustomDrawItemMode> draw;
        internal CustomDrawItemEventArgs(DiagramItem item, GraphicsCache cache, Action<CustomDrawItemEventArgs, CustomDrawItemMode> d) { Item = item; GraphicsCache = cache; Appearance = item.Appearance; draw = d; }
        public DiagramItem Item { get; }
        public GraphicsCache GraphicsCache { get; }
        public Graphics Graphics => GraphicsCache.Graphics;
        public DiagramAppearanceObject Appearance { get; }
        public bool Handled { get; set; }
        public void DefaultDraw() => DefaultDraw(CustomDrawItemMode.All);
        public void DefaultDraw(CustomDrawItemMode mode) => draw(this, mode);
    }

    public class DiagramSelectionChangedEventArgs : EventArgs { }

    public class DiagramItemEventArgs : EventArgs
    {
        internal DiagramItemEventArgs(DiagramItem item) { Item = item; }
        public DiagramItem Item { get; }
    }
    public class DiagramSubordinatesHiddenEventArgs : DiagramItemEventArgs { internal DiagramSubordinatesHiddenEventArgs(DiagramItem i) : base(i) { } }
    public class DiagramSubordinatesShownEventArgs : DiagramItemEventArgs { internal DiagramSubordinatesShownEventArgs(DiagramItem i) : base(i) { } }
    public class DiagramAddingNewItemEventArgs : DiagramItemEventArgs
    {
        internal DiagramAddingNewItemEventArgs(DiagramItem i) : base(i) { }
        public bool Cancel { get; set; }
    }

    public class DiagramCustomCursorEventArgs : EventArgs
    {
        internal DiagramCustomCursorEventArgs(PointF p, Cursor c) { DiagramPoint = p; Cursor = c; }
        public PointF DiagramPoint { get; }
        public Cursor Cursor { get; set; }
    }

    public class DiagramQueryConnectionPointsEventArgs : EventArgs
    {
        internal DiagramQueryConnectionPointsEventArgs(DiagramItem hovered, DiagramItem opposite, List<ConnectionPointState> states) { HoveredItem = hovered; OppositeItem = opposite; ItemConnectionPointStates = states; }
        public DiagramItem HoveredItem { get; }
        public DiagramItem OppositeItem { get; }
        public List<ConnectionPointState> ItemConnectionPointStates { get; }
    }

    public class DiagramUpdateConnectorEventArgs : EventArgs
    {
        internal DiagramUpdateConnectorEventArgs(DiagramConnector c, object data) { Connector = c; DataObject = data; }
        public DiagramConnector Connector { get; }
        public object DataObject { get; }
    }

    public class DiagramGenerateItemEventArgs : EventArgs
    {
        internal DiagramGenerateItemEventArgs(object data) { DataObject = data; }
        public object DataObject { get; }
        public DiagramItem Item { get; set; }
    }

    public class DiagramOptionsBehavior
    {
        public DiagramTool ActiveTool { get; set; }
        public DiagramTool PointerTool { get; } = new DiagramTool();
        public DiagramTool PanTool { get; } = new DiagramTool();
        public DevExpress.Diagram.Core.SelectionMode SelectionMode { get; set; } = DevExpress.Diagram.Core.SelectionMode.Extended;
        public DiagramScrollMode ScrollMode { get; set; }
        public StencilCollection SelectedStencils { get; set; } = new StencilCollection();
    }
    public class DiagramOptionsView
    {
        public CanvasSizeMode CanvasSizeMode { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public bool ShowPageBreaks { get; set; } = true;
        public bool ShowGrid { get; set; } = true;
        public bool ShowRulers { get; set; } = true;
        public bool ShowPanAndZoomPanel { get; set; } = true;
        public float ZoomFactor { get; set; } = 1f;
    }
    public class DiagramOptionsProtection { public bool IsReadOnly { get; set; } }

    public class ZoomHelper
    {
        public static double Floor(double value) => Math.Floor(value * 100) / 100;
        public static double Ceiling(double value) => Math.Ceiling(value * 100) / 100;
    }

    public class DiagramController
    {
        public DiagramController(IDiagramControl diagram) { Diagram = diagram; }
        public IDiagramControl Diagram { get; }
        public virtual double MaxZoomFactor => 5;
        public virtual double MinZoomFactor => 0.1;
    }

    public class DiagramDefaultAppearances
    {
        public DiagramDefaultAppearances(UserLookAndFeel lookAndFeel) { LookAndFeel = lookAndFeel; }
        public UserLookAndFeel LookAndFeel { get; }
        public virtual Color GetItemGlueBorderColor() => Color.Blue;
    }

    // Items are drawn at their diagram coordinates moved by the scroll position; a click selects the item under it.
    public class DiagramControl : Control, IDiagramControl, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        readonly List<DiagramItem> selection = new List<DiagramItem>();
        public DiagramControl()
        {
            Items = new DiagramItemCollection(null, this);
            DoubleBuffered = true;
            Controller = CreateController();
            ViewInfo = CreateViewInfo();
        }
        protected virtual DiagramController CreateController() => new DiagramController(this);
        protected virtual DiagramControlViewInfo CreateViewInfo() => new DiagramControlViewInfo(this);
        public DiagramController Controller { get; }
        public DiagramControlViewInfo ViewInfo { get; }
        public DiagramItemCollection Items { get; }
        public DiagramOptionsBehavior OptionsBehavior { get; } = new DiagramOptionsBehavior();
        public DiagramOptionsView OptionsView { get; } = new DiagramOptionsView();
        public DiagramOptionsProtection OptionsProtection { get; } = new DiagramOptionsProtection();
        public ToolTipController ToolTipController { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public PointF ScrollPos { get; set; }
        public IReadOnlyList<DiagramItem> SelectedItems => selection.ToList();

        public event EventHandler<CustomDrawBackgroundEventArgs> CustomDrawBackground;
        public event EventHandler<CustomDrawItemEventArgs> CustomDrawItem;
        public event EventHandler<DiagramSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<DiagramCustomCursorEventArgs> CustomCursor;
        public event EventHandler<DiagramQueryConnectionPointsEventArgs> QueryConnectionPoints;
        public event EventHandler<DiagramSubordinatesHiddenEventArgs> SubordinatesHidden;
        public event EventHandler<DiagramSubordinatesShownEventArgs> SubordinatesShown;
        public event EventHandler<DiagramAddingNewItemEventArgs> AddingNewItem;

        internal IEnumerable<DiagramItem> All(IEnumerable<DiagramItem> items) => items.SelectMany(i => new[] { i }.Concat(i is DiagramContainer c ? All(c.Items) : Enumerable.Empty<DiagramItem>()));
        /// <summary>
        /// BeginUpdate does nothing in this stub, so each change still repaints at once, while
        /// DevExpress holds back updates until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() => Invalidate();
        /// <summary>
        /// The ZoomFactor is not applied in this conversion or in painting in this stub, while
        /// DevExpress takes the zoom into account when it maps diagram points to the control.
        /// </summary>
        public PointF PointToControl(PointF diagramPoint) => new PointF(diagramPoint.X - ScrollPos.X, diagramPoint.Y - ScrollPos.Y);
        internal PointF PointToDocument(PointF controlPoint) => new PointF(controlPoint.X + ScrollPos.X, controlPoint.Y + ScrollPos.Y);
        /// <summary>
        /// Connectors can never be hit in this stub, while DevExpress hit-testing also returns
        /// connectors under the point.
        /// </summary>
        public DiagramItem CalcHitItem(PointF controlPoint)
        {
            var p = PointToDocument(controlPoint);
            return All(Items).Where(i => i.IsVisible && !(i is DiagramConnector) && i.ClientDiagramBounds().Contains(p)).LastOrDefault();
        }
        public void ClearSelection() { selection.Clear(); SelectionChanged?.Invoke(this, new DiagramSelectionChangedEventArgs()); Invalidate(); }
        internal void SelectItem(DiagramItem item) { selection.Clear(); if (item != null) selection.Add(item); SelectionChanged?.Invoke(this, new DiagramSelectionChangedEventArgs()); Invalidate(); }
        public void BringItemsToFront(IEnumerable<DiagramItem> items)
        {
            foreach (var i in items.ToList())
            {
                var owner = i.ParentItem is DiagramContainer c ? c.Items : Items;
                if (owner.Remove(i)) owner.Add(i);
            }
        }
        /// <summary>
        /// The alignment arguments are ignored in this stub, which always centers the point, while
        /// DevExpress places the point according to them.
        /// </summary>
        public void ScrollToPoint(PointFloat point, HorzAlignment horizontal, VertAlignment vertical) { ScrollPos = new PointF(Math.Max(0, point.X - Width / 2f), Math.Max(0, point.Y - Height / 2f)); Invalidate(); }
        public void FitToItems(IEnumerable<DiagramItem> items)
        {
            var list = items.ToList();
            // This stub only scrolls to the items' top-left corner and leaves the zoom as it is,
            // while DevExpress changes the zoom so the items fill the view.
            if (list.Count > 0) ScrollPos = new PointF(list.Min(i => i.ClientDiagramBounds().Left), list.Min(i => i.ClientDiagramBounds().Top));
            Invalidate();
        }
        public void ToggleSubordinatesVisibility(DiagramItem item)
        {
            item.AreSubordinatesVisible = !item.AreSubordinatesVisible;
            foreach (var s in Subordinates(item)) s.IsVisible = item.AreSubordinatesVisible;
            if (item.AreSubordinatesVisible) SubordinatesShown?.Invoke(this, new DiagramSubordinatesShownEventArgs(item));
            else SubordinatesHidden?.Invoke(this, new DiagramSubordinatesHiddenEventArgs(item));
            Invalidate();
        }
        IEnumerable<DiagramItem> Subordinates(DiagramItem item) => All(Items).OfType<DiagramConnector>().Where(c => c.BeginItem == item && c.EndItem != null)
            .SelectMany(c => new[] { c, c.EndItem }.Concat(Subordinates(c.EndItem)));

        // Places each connector's end item below its begin item, children side by side.
        public void ApplyTreeLayout(TreeLayoutSettings settings)
        {
            var cons = Items.OfType<DiagramConnector>().ToList();
            var shapes = Items.Where(i => !(i is DiagramConnector)).ToList();
            float x = 0, h = (float)settings.HorizontalSpacing, v = (float)settings.VerticalSpacing;
            void Place(DiagramItem i, float depth, HashSet<DiagramItem> seen)
            {
                if (!seen.Add(i)) return;
                var kids = cons.Where(c => c.BeginItem == i && c.EndItem != null).Select(c => c.EndItem).ToList();
                float start = x;
                // Every direction other than LeftToRight is laid out top to bottom in this stub,
                // so BottomToTop and RightToLeft are not mirrored as they are in DevExpress.
                foreach (var k in kids) Place(k, depth + (settings.Direction == LayoutDirection.LeftToRight ? i.Width : i.Height) + v, seen);
                float mid = kids.Count == 0 ? x : (start + x - h) / 2;
                if (kids.Count == 0) x += (settings.Direction == LayoutDirection.LeftToRight ? i.Height : i.Width) + h;
                if (settings.Direction == LayoutDirection.LeftToRight) { i.X = depth; i.Y = mid; } else { i.X = mid; i.Y = depth; }
            }
            var seenAll = new HashSet<DiagramItem>();
            foreach (var root in shapes.Where(s => !cons.Any(c => c.EndItem == s))) Place(root, 0, seenAll);
            Invalidate();
        }

        // With a connector tool active, a drag from one item to another adds a connector unless AddingNewItem cancels it.
        DiagramItem connectFrom;
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var hit = CalcHitItem(e.Location);
            if (OptionsBehavior.ActiveTool is FactoryConnectorTool && !OptionsProtection.IsReadOnly && hit != null && hit.CanAttachConnectorBeginPoint) connectFrom = hit;
            else if (hit == null || hit.CanSelect) SelectItem(hit);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var from = connectFrom; connectFrom = null;
            var to = from == null ? null : CalcHitItem(e.Location);
            if (to == null || to == from || !to.CanAttachConnectorEndPoint || !(OptionsBehavior.ActiveTool is FactoryConnectorTool tool)) return;
            var c = tool.CreateConnector(this) as DiagramConnector ?? new DiagramConnector();
            c.BeginItem = from; c.EndItem = to;
            var a = new DiagramAddingNewItemEventArgs(c);
            AddingNewItem?.Invoke(this, a);
            if (!a.Cancel) Items.Add(c);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (connectFrom != null && CalcHitItem(e.Location) is DiagramItem hovered)
            {
                var points = hovered.ConnectionPoints ?? new PointCollection(new[] { new PointFloat(0.5f, 0), new PointFloat(1, 0.5f), new PointFloat(0.5f, 1), new PointFloat(0, 0.5f) });
                QueryConnectionPoints?.Invoke(this, new DiagramQueryConnectionPointsEventArgs(hovered, connectFrom, points.Select((p, n) => new ConnectionPointState { Item = hovered, Index = n }).ToList()));
            }
            if (CustomCursor == null) return;
            var a = new DiagramCustomCursorEventArgs(PointToDocument(e.Location), Cursor);
            CustomCursor(this, a);
            Cursor = a.Cursor ?? Cursors.Default;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var cache = new GraphicsCache(e.Graphics);
            CustomDrawBackground?.Invoke(this, new CustomDrawBackgroundEventArgs(cache));
            foreach (var i in All(Items).Where(i => i.IsVisible))
            {
                var a = new CustomDrawItemEventArgs(i, cache, Draw);
                CustomDrawItem?.Invoke(this, a);
                if (!a.Handled) Draw(a, CustomDrawItemMode.All);
            }
        }

        void Draw(CustomDrawItemEventArgs a, CustomDrawItemMode mode)
        {
            var g = a.Graphics; var i = a.Item;
            using (var pen = new Pen(i.Appearance.Options.UseBorderColor ? i.Appearance.BorderColor : selection.Contains(i) ? Color.Blue : Color.Gray, Math.Max(1f, i.Appearance.BorderSize)))
            {
                if (i is DiagramConnector c)
                {
                    if (c.BeginItem != null && c.EndItem != null)
                    {
                        RectangleF b = Bounds(c.BeginItem), f = Bounds(c.EndItem);
                        // The connector's Type is ignored in this stub and every connector is
                        // drawn as one straight line, while DevExpress draws curved and
                        // right-angle routes.
                        g.DrawLine(pen, b.Right, b.Top + b.Height / 2, f.Left, f.Top + f.Height / 2);
                    }
                    return;
                }
                var r = Bounds(i);
                if (mode != CustomDrawItemMode.Content)
                {
                    if (i.Appearance.Options.UseBackColor) using (var br = new SolidBrush(i.Appearance.BackColor)) g.FillRectangle(br, r);
                    // Every shape is drawn as a plain rectangle in this stub, whatever its Shape,
                    // while DevExpress draws the geometry of the shape description.
                    g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                }
                if (mode != CustomDrawItemMode.Background && i is DiagramShape s && !string.IsNullOrEmpty(s.Content))
                    g.DrawString(s.Content, i.Appearance.GetFont(), i.Appearance.GetForeBrush(a.GraphicsCache), r, i.Appearance.GetStringFormat());
            }
        }
        RectangleF Bounds(DiagramItem i) { var b = i.ClientDiagramBounds(); b.Offset(-ScrollPos.X, -ScrollPos.Y); return b; }
    }

    // Builds the diagram from the data: one item per data object (GenerateItem, then its bindings), one connector per link.
    public class DiagramDataBindingController : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public DiagramDataBindingController() { }
        public DiagramDataBindingController(System.ComponentModel.IContainer container) { container?.Add(this); }
        public DiagramControl Diagram { get; set; }
        public object DataSource { get; set; }
        public object ConnectorsSource { get; set; }
        public string KeyMember { get; set; }
        public string ConnectorFromMember { get; set; }
        public string ConnectorToMember { get; set; }
        public DiagramLayoutKind LayoutKind { get; set; }
        public DiagramControl TemplateDiagram { get; } = new DiagramControl();
        public event EventHandler<DiagramGenerateItemEventArgs> GenerateItem;
        public event EventHandler<DiagramUpdateConnectorEventArgs> UpdateConnector;

        static object Get(object o, string member) => o == null || string.IsNullOrEmpty(member) ? o : System.ComponentModel.TypeDescriptor.GetProperties(o)[member]?.GetValue(o);

        public void Refresh()
        {
            if (Diagram == null) return;
            Diagram.BeginUpdate();
            Diagram.Items.Clear();
            var map = new Dictionary<object, DiagramItem>();
            foreach (var data in (DataSource as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                var e = new DiagramGenerateItemEventArgs(data) { Item = new DiagramShape() };
                GenerateItem?.Invoke(this, e);
                if (e.Item == null) continue;
                e.Item.DataContext = data;
                foreach (var b in e.Item.Bindings)
                {
                    var p = e.Item.GetType().GetProperty(b.PropertyName);
                    // Only a plain property name works as the expression in this stub, while
                    // DevExpress evaluates a binding expression in its criteria language.
                    var v = Get(data, b.Expression);
                    if (p != null && p.CanWrite) p.SetValue(e.Item, p.PropertyType == typeof(string) ? v?.ToString() : v, null);
                }
                Diagram.Items.Add(e.Item);
                var key = Get(data, KeyMember);
                if (key != null) map[key] = e.Item;
            }
            foreach (var link in (ConnectorsSource as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                var from = Get(link, ConnectorFromMember); var to = Get(link, ConnectorToMember);
                if (from == null || to == null || !map.ContainsKey(from) || !map.ContainsKey(to)) continue;
                var c = new DiagramConnector(map[from], map[to]) { DataContext = link };
                UpdateConnector?.Invoke(this, new DiagramUpdateConnectorEventArgs(c, link));
                Diagram.Items.Add(c);
            }
            // Only the Tree kind is applied in this stub, so Sugiyama leaves the items where they
            // were, while DevExpress runs its Sugiyama layout for that kind.
            if (LayoutKind == DiagramLayoutKind.Tree) Diagram.ApplyTreeLayout(new TreeLayoutSettings(20, 40, LayoutDirection.TopToBottom, false, Alignment.Center));
            Diagram.EndUpdate();
        }
    }

}

namespace DevExpress.XtraDiagram.ViewInfo
{
    public class DiagramControlViewInfo
    {
        public DiagramControlViewInfo(DiagramControl owner) { Owner = owner; DefaultAppearances = CreateDefaultAppearances(); }
        public DiagramControl Owner { get; }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
        public DiagramDefaultAppearances DefaultAppearances { get; }
        protected virtual DiagramDefaultAppearances CreateDefaultAppearances() => new DiagramDefaultAppearances(LookAndFeel);
        public virtual int GetMouseWheelDistance(int mouseWheelDelta) => mouseWheelDelta <= 0 ? 50 : -50;
    }
}
