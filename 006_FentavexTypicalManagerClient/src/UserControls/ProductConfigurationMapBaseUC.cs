/*
 * Shows product configuration view elements as a read-only, left-to-right tree diagram that
 * derived controls specialise. RefreshData stores the view model and binds its Items and
 * Connections to the data binding controller. While the controller rebuilds, GenerateItem groups
 * value shapes into one container per attribute definition and parent, caching containers by id
 * until the next rebuild. Each refresh then reapplies the tree layout and can restore the previous
 * zoom and horizontal scroll. Drawing follows the Selected, IndirectSelect and ReadOnly flags on
 * the view elements rather than the diagram's own selection, which it clears on every custom draw.
 * Clicks on bound shapes go to ConfigurationValueClicked, and selection changes raise
 * SelectedItemsChanged with the underlying elements.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Layout;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using static MoreLinq.Extensions.ForEachExtension;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.Client.Components;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.UserControls
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]

    public abstract class ProductConfigurationMapBaseUC : BaseUC, IProductConfigurationMapBaseUC
    {
        /// <summary>
        /// Gap between tree levels passed to every tree layout; BestFitConfigurationMapOnFirstView
        /// also uses it as the left margin when scrolling to a single item.
        /// </summary>
        private const float HORIZONTAL_SPACING = 50;
        /// <summary>
        /// Gap between sibling shapes in the tree layout.
        /// </summary>
        private const float VERTICAL_SPACING = 5;

        /// <summary>
        /// Set for the length of RefreshConfigurationMap so nested calls made while a refresh runs
        /// return at once instead of starting a second layout.
        /// </summary>
        private bool fRefreshConfigurationMapInProgress;
        private IProductConfigurationBaseViewModel fProductConfigurationBaseViewModel;
        /// <summary>
        /// Containers already built during the current rebind, keyed by the id from
        /// CalculateUniqueIdForContainer; RefreshConfigurationMap clears it only when the binding
        /// controller is refreshed, so partial relayouts keep the existing entries.
        /// </summary>
        private readonly Dictionary<Guid, DiagramContainer> fDiagramContainers = new Dictionary<Guid, DiagramContainer>();

        private IContainer components;
        private FentavexDiagramControl fDiagramControl;
        private DiagramDataBindingController diagramDataBindingController;
        private PopupMenu popupMenu;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        public event SelectedItemsChangedEventHandler<IProductConfigurationElement> SelectedItemsChanged;

        protected IValueSetHelper ValueSetHelper { get; }
        protected IProductConfigurationBaseViewModel ProductConfigurationBaseViewModel => fProductConfigurationBaseViewModel;
        public FentavexDiagramControl DiagramControl => fDiagramControl;
        public PopupMenu PopupMenu => popupMenu;

        /// <summary>
        /// Hands out only directly selected elements, not indirectly selected ones;
        /// GetSelectedItems reads the view model without a null check, so it needs RefreshData to
        /// have run first.
        /// </summary>
        public Func<System.Collections.Generic.IEnumerable<object>> QueryCommandParameter => GetSelectedItems;

        protected abstract void ConfigurationValueClicked(IProductConfigurationViewElement configViewElement, MouseButtons mouseButton);

        /// <summary>
        /// The order matters: InitializeComponent creates the diagram and binding controller that
        /// SetData and SetSettings configure, and SetEvents subscribes to the tooltip controller
        /// that CreateToolTipComponent creates.
        /// </summary>
        protected ProductConfigurationMapBaseUC(IValueSetHelper valueSetHelper)
        {
            valueSetHelper.CheckArgumentNull(nameof(IValueSetHelper));

            ValueSetHelper = valueSetHelper;

            FormTag = 94;

            InitializeComponent();

            SetData();
            SetSettings();
            CreateToolTipComponent();
            SetEvents();
        }

        /// <summary>
        /// Rebinds, rebuilds and lays out the map, then lets the derived class set its initial
        /// selection; a best fit follows only when keepZoom is false and a parent form exists.
        /// </summary>
        void IProductConfigurationMapBaseUC.RefreshData(IProductConfigurationBaseViewModel productConfigurationBaseViewModel, bool keepZoom)
        {
            fProductConfigurationBaseViewModel = productConfigurationBaseViewModel;

            RefreshDataSources(fProductConfigurationBaseViewModel.Items, fProductConfigurationBaseViewModel.Connections);
            RefreshConfigurationMap(keepZoom);
            SetInitialSelectedState();

            if (keepZoom || ParentForm == null)
            {
                return;
            }

            // While the form is still hidden, the best fit waits for its Shown event, so it runs
            // once the form is displayed.
            if (!ParentForm.Visible)
            {
                ParentForm.Shown += ProductConfigurationMapBaseUC_Load;
                return;
            }

            BestFitConfigurationMapOnFirstView();
        }

        void IProductConfigurationMapBaseUC.BestFitConfigurationMap()
        {
            BestFitConfigurationMap();
        }

        private void SetData()
        {
            // Shapes are keyed by the view element Id, and each link's From and To pick the shapes
            // a connector joins.
            diagramDataBindingController.KeyMember = nameof(IProductConfigurationViewElement.Id);
            diagramDataBindingController.ConnectorFromMember = nameof(ProductConfigurationLink.From);
            diagramDataBindingController.ConnectorToMember = nameof(ProductConfigurationLink.To);
            diagramDataBindingController.LayoutKind = DiagramLayoutKind.Tree;
        }

        private void SetSettings()
        {
            Dock = DockStyle.Fill;

            // Uses the same settings as RefreshConfigurationMap, so the initial layout and later
            // relayouts match.
            DiagramControl.ApplyTreeLayout(new TreeLayoutSettings(HORIZONTAL_SPACING, VERTICAL_SPACING, LayoutDirection.LeftToRight, true, Alignment.Center));

            DiagramControl.BorderStyle = BorderStyles.NoBorder;
            DiagramControl.OptionsView.ShowPanAndZoomPanel = true;
            DiagramControl.SubordinatesHidden += DiagramControl_SubordinatesHidden;
            DiagramControl.SubordinatesShown += DiagramControl_SubordinatesShown;
            DiagramControl.CustomDrawBackground += CustomDrawBackground;
        }

        protected virtual void CustomDrawBackground(object sender, CustomDrawBackgroundEventArgs e)
        {

        }

        /// <summary>
        /// Collapsing a branch relayouts the existing items without rebinding, keeping zoom and
        /// horizontal scroll.
        /// </summary>
        private void DiagramControl_SubordinatesHidden(object sender, DiagramSubordinatesHiddenEventArgs e)
        {
            DiagramControl.BeginUpdate();
            RefreshConfigurationMap(true, false);
            DiagramControl.EndUpdate();
        }

        /// <summary>
        /// Expanding a branch is handled the same way as collapsing: a relayout without rebinding
        /// that keeps zoom and horizontal scroll.
        /// </summary>
        private void DiagramControl_SubordinatesShown(object sender, DiagramSubordinatesShownEventArgs e)
        {
            DiagramControl.BeginUpdate();
            RefreshConfigurationMap(true, false);
            DiagramControl.EndUpdate();
        }

        private void CreateToolTipComponent()
        {
            DiagramControl.ToolTipController = new ToolTipController();
        }

        private void SetEvents()
        {
            DiagramControl.SelectionChanged += OnSelectionChanged;
            DiagramControl.ToolTipController.GetActiveObjectInfo += ToolTipControllerGetActiveObjectInfo;
        }

        /// <summary>
        /// Hit-tests the mouse position and shows a tooltip only over a shape bound to a view
        /// element that has a ProductConfigurationElement; the tooltip text may contain HTML.
        /// </summary>
        private void ToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!(e.SelectedControl is FentavexDiagramControl diagramControl))
            {
                return;
            }

            if (!(diagramControl.CalcHitItem(new PointF(e.ControlMousePosition.X, e.ControlMousePosition.Y)) is DiagramShape item)
                || !(item.DataContext is IProductConfigurationViewElement viewElement)
                || viewElement.ProductConfigurationElement == null)
            {
                return;
            }

            e.Info = new ToolTipControlInfo(item.Content, GetAttributeToolTip(viewElement)){AllowHtmlText = DefaultBoolean.True};
        }

        /// <summary>
        /// Builds the tooltip from the element's value attribute; derived classes may override it,
        /// and it is only called when ProductConfigurationElement is not null.
        /// </summary>
        protected virtual string GetAttributeToolTip(IProductConfigurationViewElement element)
        {
            var tooltipPresenter = new UserControls.ToolTip.GuiToolTipPresenter();
            return tooltipPresenter.GetAttributeValueAsObjectToolTip(element.ProductConfigurationElement.ValueAttribute);
        }

        #region BestFitConfigurationMapOnFirstView

        private void ProductConfigurationMapBaseUC_Load(object sender, EventArgs e)
        {
            BestFitConfigurationMapOnFirstView();
        }

        /// <summary>
        /// After fitting, a map with exactly one view element is scrolled so the first diagram item
        /// sits at the left edge, centred vertically. Example: an item at X=200, Y=100 with height
        /// 40 gives the point (150, 120).
        /// </summary>
        private void BestFitConfigurationMapOnFirstView()
        {
            BestFitConfigurationMap();

            if (fProductConfigurationBaseViewModel.Items.Count() == 1)
            {
                var firstItem = fDiagramControl.Items[0];
                var x = firstItem.Position.X - HORIZONTAL_SPACING;
                var y = firstItem.Position.Y + (firstItem.Height / 2f);
                var pos = new PointFloat(x, y);
                fDiagramControl.ScrollToPoint(pos, HorzAlignment.Near, VertAlignment.Center);
            }
        }

        #endregion BestFitConfigurationMapOnFirstView

        protected virtual void SetInitialSelectedState()
        {

        }

        /// <summary>
        /// Fits the view to visible attribute value shapes only, so containers, names and hidden
        /// values don't widen the fit.
        /// </summary>
        protected void BestFitConfigurationMap()
        {
            fDiagramControl.FitToItems(GetAllItems().Where(item => item is DiagramShapeAttributeValue && item.IsVisible));
        }

        /// <summary>
        /// Only assigns the sources; the shapes are regenerated by the controller's Refresh inside
        /// RefreshConfigurationMap.
        /// </summary>
        private void RefreshDataSources(IEnumerable<IProductConfigurationViewElement> items, IEnumerable<IProductConfigurationLink> connections)
        {
            diagramDataBindingController.DataSource = items;
            diagramDataBindingController.ConnectorsSource = connections;
        }

        /// <summary>
        /// Paints every diagram item. Some item kinds are skipped entirely, while the rest get a
        /// computed appearance, a default background draw and centred text drawn here.
        /// </summary>
        private void DiagramControlCustomDrawItem(object sender, CustomDrawItemEventArgs e)
        {
            // Returning without setting Handled leaves this button to the diagram's normal
            // drawing.
            if (e.Item is DiagramShapeAttachButton)
            {
                return;
            }

            // Items that implement the interface but are not the concrete button get the default
            // shape look.
            if (e.Item is IDiagramShapeAttachButton)
            {
                GuiSupport.Appearance.Shape.SetDefault(e.Appearance, false);
            }
            else if (e.Item is DiagramShape shape)
            {
                // A shape without a bound view element is a container or an attribute name. It is
                // suppressed when its own container, or its parent container, has its attribute
                // values hidden.
                if (!(shape.DataContext is IProductConfigurationViewElement viewElement))
                {
                    if (e.Item is IDiagramContainerAttributes container)
                    {
                        if (container.AreAttributeValuesHidden())
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.Item is DiagramShapeAttributeName attributeName)
                    {
                        if (attributeName.ParentItem is IDiagramContainerAttributes parentContainer && parentContainer.AreAttributeValuesHidden())
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else
                {
                    // Selected takes precedence over IndirectSelect, which takes precedence over
                    // the default; the read-only style is applied after whichever one was chosen.
                    if (viewElement.Selected)
                    {
                        GuiSupport.Appearance.Shape.SetSelected(e.Appearance, HasEmptyValue(viewElement), viewElement.ReadOnly);
                    }
                    else if (viewElement.IndirectSelect)
                    {
                        GuiSupport.Appearance.Shape.SetSelectedIndirect(e.Appearance, HasEmptyValue(viewElement));
                    }
                    else
                    {
                        GuiSupport.Appearance.Shape.SetDefault(e.Appearance, HasEmptyValue(viewElement));
                    }

                    GuiSupport.Appearance.Shape.SetReadonly(e.Appearance, viewElement.ReadOnly);
                }
            }
            else if (e.Item is DiagramConnector diagramConnector)
            {
                if (!(diagramConnector.DataContext is IProductConfigurationLink productConfigurationLink))
                {
                    if (e.Item is IDiagramContainerAttributes container)
                    {
                        if (container.AreAttributeValuesHidden())
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else
                {
                    // A link is highlighted only when both of its ends are selected or indirectly
                    // selected; one highlighted end is not enough.
                    if ((productConfigurationLink.From.Selected || productConfigurationLink.From.IndirectSelect) &&
                        (productConfigurationLink.To.Selected || productConfigurationLink.To.IndirectSelect))
                    {
                        GuiSupport.Appearance.Connector.SetSelected(e.Appearance);
                    }
                    else
                    {
                        GuiSupport.Appearance.Connector.SetDefault(e.Appearance);
                    }
                }
            }
            else if (e.Item is IDiagramContainerAttributes otherContainer && otherContainer.AreAttributeValuesHidden())
            {
                e.Handled = true;
                return;
            }

            // Only the background comes from the default drawing; the text is drawn below, so the
            // diagram's own text rendering is replaced.
            e.DefaultDraw(CustomDrawItemMode.Background);


            if (e.Item is DiagramShape item)
            {
                // Long content is shortened with an ellipsis in the middle and centred both ways
                // inside the shape's editor bounds.
                var stringFormat = new StringFormat
                {
                    Trimming = StringTrimming.EllipsisPath,
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };
                e.Graphics.DrawString(item.Content, e.Appearance.Font, new SolidBrush(e.Appearance.ForeColor), item.EditorBounds, stringFormat);
            }

            // Marks the item as fully drawn, so the diagram adds nothing on top.
            e.Handled = true;

            // Drops the diagram's built-in selection on each draw, so highlighting depends only on
            // the view elements' flags.
            DiagramControl.ClearSelection();
        }

        /// <summary>
        /// True only when the value text equals the empty string; when there is no
        /// ProductConfigurationElement the comparison yields false.
        /// </summary>
        private static bool HasEmptyValue(IProductConfigurationViewElement viewElement)
        {
            return viewElement.ProductConfigurationElement?.ValueAttribute.ValueAsText == string.Empty;
        }

        /// <summary>
        /// A click on a bound shape goes to the derived handler with its mouse button and opens no
        /// menu. A right click anywhere else opens the popup menu at the cursor's screen position.
        /// </summary>
        private void DiagramControlMouseClick(object sender, MouseEventArgs e)
        {
            if (!(sender is DiagramControl diagramControl))
            {
                return;
            }

            if (diagramControl.CalcHitItem(e.Location) is DiagramShape item)
            {
                if (item.DataContext is IProductConfigurationViewElement configurationElement)
                {
                    ConfigurationValueClicked(configurationElement, e.Button);
                    return;
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                ShowPopupMenu();
            }
        }

        /// <summary>
        /// Clears the Selected flag on every bound element without raising SelectedItemsChanged or
        /// repainting; callers do that themselves.
        /// </summary>
        protected void SetAllItemsUnselected()
        {
            GetAllItems()
                .Where(item => item.DataContext is IProductConfigurationViewElement)
                .ForEach(item => ((IProductConfigurationViewElement)item.DataContext).Selected = false);
        }

        /// <summary>
        /// Elements without a Parent, the tree roots, are left out; the change goes through
        /// SetConfigurationValueSelectedStatus, so the event and a repaint follow.
        /// </summary>
        protected void SetAllItemsSelected()
        {
            var itemsToSelect = GetAllItems().Select(x => x.DataContext).OfType<IProductConfigurationViewElement>()
                .Where(element => element.Parent != null);

            SetConfigurationValueSelectedStatus(itemsToSelect, true);
        }

        /// <summary>
        /// Flattens the whole diagram, including items nested inside containers at any depth.
        /// </summary>
        protected IEnumerable<DiagramItem> GetAllItems()
        {
            return DiagramControl.Items.SelectMany(GetAllItems);
        }

        /// <summary>
        /// Depth-first and parent first. Example: a container C holding A and B yields C, A, B, and
        /// if A is itself a container, A's children come before B.
        /// </summary>
        private IEnumerable<DiagramItem> GetAllItems(DiagramItem item)
        {
            yield return item;

            if (!(item is DiagramContainer diagramContainer))
            {
                yield break;
            }

            foreach (var innerItem in diagramContainer.Items)
            {
                foreach (var innerInnerItem in GetAllItems(innerItem))
                {
                    yield return innerInnerItem;
                }
            }
        }

        /// <summary>
        /// A null list raises no event but still repaints the diagram.
        /// </summary>
        protected void SetConfigurationValueSelectedStatus(IEnumerable<IProductConfigurationViewElement> itemsToSelect, bool isSelected)
        {
            if (itemsToSelect != null)
            {
                itemsToSelect.ForEach(x => x.Selected = isSelected);
                RaiseSelectionChanged();
            }

            DiagramControl.Refresh();
        }

        private void OnSelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            RaiseSelectionChanged();
        }

        /// <summary>
        /// Reports the ProductConfigurationElement of each directly or indirectly selected view
        /// element.
        /// </summary>
        protected void RaiseSelectionChanged()
        {
            RaiseSelectionChanged(GetSelectedAndIndirectSelectedItems().Select(item => item.ProductConfigurationElement));
        }

        protected void RaiseSelectionChanged(IEnumerable<IProductConfigurationElement> elements)
        {
            SelectedItemsChanged?.Invoke(this, new ItemsEventArgs<IProductConfigurationElement>(elements));
        }

        protected IList<IProductConfigurationViewElement> GetSelectedItems()
        {
            return fProductConfigurationBaseViewModel.Items.Where(
                x => x.Selected).ToList();
        }
        /// <summary>
        /// Returns an empty list when no view model has been set or its Items is null.
        /// </summary>
        protected IList<IProductConfigurationViewElement> GetSelectedAndIndirectSelectedItems()
        {
            return fProductConfigurationBaseViewModel?.Items?.Where(
                x => x.Selected || x.IndirectSelect).ToList() ?? new List<IProductConfigurationViewElement>();
        }

        protected void ShowPopupMenu()
        {
            popupMenu?.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Shows a hand cursor over shapes bound to a view element and leaves the cursor unchanged
        /// elsewhere.
        /// </summary>
        protected virtual void DiagramControlCustomCursor(object sender, DiagramCustomCursorEventArgs e)
        {
            if (!(sender is DiagramControl diagramControl))
            {
                return;
            }

            var mousePos = diagramControl.PointToControl(e.DiagramPoint);
            var item = diagramControl.CalcHitItem(mousePos) as DiagramShape;

            if (item?.DataContext is IProductConfigurationViewElement configurationElement)
            {
                e.Cursor = Cursors.Hand;
            }
        }

        void IProductConfigurationMapBaseUC.RefreshConfigurationMap(bool keepZoom, bool refreshData)
        {
            RefreshConfigurationMap(keepZoom, refreshData);
        }

        protected void RefreshConfigurationMap(bool keepZoom)
        {
            RefreshConfigurationMap(keepZoom, true);
        }

        /// <summary>
        /// Saves zoom and horizontal scroll, optionally rebinds, then reapplies the tree layout.
        /// With keepZoom it fits to visible values and puts back the saved zoom and horizontal
        /// scroll, while the vertical scroll stays where the fit placed it.
        /// </summary>
        protected void RefreshConfigurationMap(bool keepZoom, bool refreshDataController)
        {
            if (fRefreshConfigurationMapInProgress)
            {
                return;
            }

            try
            {
                fRefreshConfigurationMapInProgress = true;
                fDiagramControl.BeginUpdate();

                var zoomFactor = fDiagramControl.OptionsView.ZoomFactor;
                var scrollH = fDiagramControl.ScrollPos.X;

                // The container cache must be emptied before rebinding, otherwise new value shapes
                // would be added to containers from the previous build.
                if (refreshDataController)
                {
                    fDiagramContainers.Clear();
                    diagramDataBindingController.Refresh();
                }

                fDiagramControl.ApplyTreeLayout(new TreeLayoutSettings(HORIZONTAL_SPACING, VERTICAL_SPACING, LayoutDirection.LeftToRight, true, Alignment.Center));

                // The early return still runs the finally block, so EndUpdate and the flag reset
                // always happen.
                if (!keepZoom)
                {
                    return;
                }

                // Example: at zoom 1.5 with horizontal scroll 300, the fit changes both, then the
                // zoom is set back to 1.5 and the horizontal scroll back to 300.
                fDiagramControl.FitToItems(GetAllItems().Where(item => item is DiagramShapeAttributeValue && item.IsVisible));
                fDiagramControl.OptionsView.ZoomFactor = zoomFactor;
                fDiagramControl.ScrollPos = new PointF(scrollH, fDiagramControl.ScrollPos.Y);
            }
            finally
            {
                fDiagramControl.EndUpdate();
                fRefreshConfigurationMapInProgress = false;
            }
        }

        /// <summary>
        /// Ctrl+Alt+Z fits the map to its visible values.
        /// </summary>
        protected virtual void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Z | Keys.Control | Keys.Alt))
            {
                BestFitConfigurationMap();
            }
        }

        private void DiagramDataBindingControllerUpdateConnector(object sender, DiagramUpdateConnectorEventArgs e)
        {
            // Every bound connector is drawn curved and brought in front of the shapes.
            e.Connector.Type = ConnectorType.Curved;
            DiagramControl.BringItemsToFront(new[] { e.Connector });
        }

        /// <summary>
        /// Elements without an attribute definition or a parent fall back to Guid.Empty for that
        /// part of the key, so such elements can share a container. The first element with a given
        /// key creates the container, and later ones are added to it.
        /// </summary>
        private void DiagramDataBindingControllerGenerateItem(object sender, DiagramGenerateItemEventArgs e)
        {
            if (!(e.DataObject is IProductConfigurationViewElement dataObject))
            {
                return;
            }

            var attributeDefintionId = dataObject.ProductConfigurationElement?.ValueAttribute.DefinitionId ?? Guid.Empty;
            var parentId = dataObject.Parent?.Id ?? Guid.Empty;
            var diagramContainerId = ProductConfigurationDiagramHelper.CalculateUniqueIdForContainer(attributeDefintionId, parentId);

            if (fDiagramContainers.TryGetValue(diagramContainerId, out var existingContainer))
            {
                var attributeDiagramShape = ProductConfigurationDiagramHelper.AddAttributeToDiagramContainer(existingContainer, dataObject);
                e.Item = (DiagramShapeAttributeValue)attributeDiagramShape;
            }
            else
            {
                var attributeDiagramShape = ProductConfigurationDiagramHelper.CreateAttributeDiagramContainer(DiagramControl, dataObject, IsValueFromValueSet(dataObject), out var diagramContainer);
                e.Item = (DiagramShapeAttributeValue)attributeDiagramShape;
                fDiagramContainers[diagramContainerId] = diagramContainer;
            }
        }

        /// <summary>
        /// Only project view elements are checked against the value set; any other element counts
        /// as not coming from it.
        /// </summary>
        private bool IsValueFromValueSet(IProductConfigurationViewElement viewElement)
        {
            return viewElement is IProductConfigurationProjectViewElement projectConfigurationViewElement &&
                   ValueSetHelper.HasValueFromValueSet(projectConfigurationViewElement.Attribute);
        }

        public void ExpandAll()
        {
            ExpandItems(GetItemsThatCanHideSubordinates());
        }

        /// <summary>
        /// Matches diagram items by their DataContext against the given elements using the default
        /// equality, then expands the matches.
        /// </summary>
        public void ExpandItems(List<IProductConfigurationViewElement> elements)
        {
            var itemsToExpand = GetItemsThatCanHideSubordinates().Where(x => elements.Contains<object>(x.DataContext));
            ExpandItems(itemsToExpand);
        }

        /// <summary>
        /// The visibility filter is evaluated lazily during the loop, so each item is checked after
        /// the items before it in parent-first order have already been toggled.
        /// </summary>
        private void ExpandItems(IEnumerable<DiagramItem> itemsToExpand)
        {
            ToggleExpandItems(itemsToExpand.Where(x => x.IsVisible), true);
        }

        /// <summary>
        /// Reversing the parent-first order collapses the deepest items before their ancestors.
        /// </summary>
        public void CollapseAll()
        {
            ToggleExpandItems(GetItemsThatCanHideSubordinates().Reverse(), false);
        }

        /// <summary>
        /// Toggles only items not yet in the wanted state, so calling it again leaves already
        /// matching items alone.
        /// </summary>
        private void ToggleExpandItems(IEnumerable<DiagramItem> itemsToToggle, bool expand)
        {
            foreach (var diagramItem in itemsToToggle)
            {
                if (diagramItem.AreSubordinatesVisible == !expand)
                {
                    DiagramControl.ToggleSubordinatesVisibility(diagramItem);
                }
            }
        }

        private IEnumerable<DiagramItem> GetItemsThatCanHideSubordinates()
        {
            return GetAllItems().Where(x => x.CanHideSubordinates);
        }

        /// <summary>
        /// Removes all diagram items; it runs only from Dispose when disposing with components
        /// present.
        /// </summary>
        private void OnDispose()
        {
            fDiagramControl.Items.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                OnDispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires the draw, cursor, key, click, item generation and
        /// connector handlers. It makes the diagram read-only with extended selection and binds the
        /// controller to it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.fDiagramControl = new FentavexDiagramControl();
            this.diagramDataBindingController = new DiagramDataBindingController(this.components);
            this.popupMenu = new PopupMenu(this.components);
            this.barManager = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            ((ISupportInitialize)(this.fDiagramControl)).BeginInit();
            ((ISupportInitialize)(this.diagramDataBindingController)).BeginInit();
            ((ISupportInitialize)(this.diagramDataBindingController.TemplateDiagram)).BeginInit();
            ((ISupportInitialize)(this.popupMenu)).BeginInit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // fDiagramControl
            // 
            this.fDiagramControl.Dock = DockStyle.Fill;
            this.fDiagramControl.Location = new Point(0, 0);
            this.fDiagramControl.Name = "fDiagramControl";
            this.fDiagramControl.OptionsBehavior.ScrollMode = DiagramScrollMode.Page;
            this.fDiagramControl.OptionsBehavior.SelectedStencils = new StencilCollection(new string[] { "BasicShapes", "BasicFlowchartShapes" });
            this.fDiagramControl.OptionsBehavior.SelectionMode = DevExpress.Diagram.Core.SelectionMode.Extended;
            this.fDiagramControl.OptionsProtection.IsReadOnly = true;
            this.fDiagramControl.OptionsView.CanvasSizeMode = CanvasSizeMode.Fill;
            this.fDiagramControl.OptionsView.PaperKind = PaperKind.Letter;
            this.fDiagramControl.OptionsView.ShowGrid = false;
            this.fDiagramControl.OptionsView.ShowPageBreaks = false;
            this.fDiagramControl.OptionsView.ShowRulers = false;
            this.fDiagramControl.Size = new Size(427, 150);
            this.fDiagramControl.TabIndex = 0;
            this.fDiagramControl.Text = "diagramControl1";
            this.fDiagramControl.CustomCursor += new EventHandler<DiagramCustomCursorEventArgs>(this.DiagramControlCustomCursor);
            this.fDiagramControl.CustomDrawItem += new EventHandler<CustomDrawItemEventArgs>(this.DiagramControlCustomDrawItem);
            this.fDiagramControl.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.fDiagramControl.MouseClick += new MouseEventHandler(this.DiagramControlMouseClick);
            // 
            // diagramDataBindingController
            // 
            this.diagramDataBindingController.ConnectorsSource = null;
            this.diagramDataBindingController.Diagram = this.fDiagramControl;
            // 
            // 
            // 
            this.diagramDataBindingController.TemplateDiagram.Location = new Point(0, 0);
            this.diagramDataBindingController.TemplateDiagram.Name = "";
            this.diagramDataBindingController.TemplateDiagram.OptionsBehavior.SelectedStencils = new StencilCollection(new string[] { "TemplateDesigner" });
            this.diagramDataBindingController.TemplateDiagram.OptionsView.CanvasSizeMode = CanvasSizeMode.Fill;
            this.diagramDataBindingController.TemplateDiagram.OptionsView.PaperKind = PaperKind.Letter;
            this.diagramDataBindingController.TemplateDiagram.OptionsView.ShowPageBreaks = false;
            this.diagramDataBindingController.TemplateDiagram.TabIndex = 0;
            this.diagramDataBindingController.GenerateItem += new EventHandler<DiagramGenerateItemEventArgs>(this.DiagramDataBindingControllerGenerateItem);
            this.diagramDataBindingController.UpdateConnector += new EventHandler<DiagramUpdateConnectorEventArgs>(this.DiagramDataBindingControllerUpdateConnector);
            // 
            // popupMenu
            // 
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(427, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 150);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(427, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 150);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(427, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 150);
            // 
            // ProductConfigurationMapBaseUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.fDiagramControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ProductConfigurationMapBaseUC";
            this.Size = new Size(427, 150);
            ((ISupportInitialize)(this.fDiagramControl)).EndInit();
            ((ISupportInitialize)(this.diagramDataBindingController.TemplateDiagram)).EndInit();
            ((ISupportInitialize)(this.diagramDataBindingController)).EndInit();
            ((ISupportInitialize)(this.popupMenu)).EndInit();
            ((ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
