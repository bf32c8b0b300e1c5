/*
 * Drives a product configuration diagram. Clicks, keys, rubber-band selection and drag-over
 * hovering change which configuration view elements are selected. Holding Shift turns on a
 * straight connector tool. Dropped data is linked to diagram shapes. This control does not decide
 * which links or connections are allowed: it raises OnAcceptSources and AcceptConnectDiagramItems
 * to ask subscribers, and OnLinkSources and ConnectDiagramItems to hand over the result. Point
 * conversion, hit testing, selection lookup and the connection-possibility check go through the
 * injected helper. The connector-tool flag and the hover fields are shared across handlers, so the
 * order in which events arrive shapes the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static MoreLinq.Extensions.ForEachExtension;
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram;
using Fentavex.TypicalManager.Client.Helpers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// Konfigurationskarte/-bibliothek.
    /// </summary>
    public sealed class ProductConfigurationMapLibraryUC : ProductConfigurationMapBaseUC, IProductConfigurationMapLibraryUC, IContextMenuUC
    {
        /// <summary>
        /// Supplies the geometry and selection lookups used by drag-drop and connector handling:
        /// point conversion, hit testing, the selected items, the connection-possibility check,
        /// z-ordering and filtering of dragged objects.
        /// </summary>
        private readonly IProductConfigurationMapLibraryUCHelper fProductConfigurationMapLibraryUCHelper;
        /// <summary>
        /// Extracts the dragged payload from the drag data; a null result makes DragOver and
        /// DragDrop ignore the drag.
        /// </summary>
        private readonly Interfaces.Utils.IDragDropHelper fDragDropHelper;
        /// <summary>
        /// Built once in SetConnectorTool and installed as the active diagram tool only while Shift
        /// is held.
        /// </summary>
        private FactoryConnectorTool fConnectorTool;
        /// <summary>
        /// True from the Shift key-down until CancelActiveTool runs. While it is set, left clicks
        /// leave the selection alone and Escape only cancels the tool.
        /// </summary>
        private bool fConnectorToolActive;
        /// <summary>
        /// Shape under the pointer during a drag. DragOver clears it whenever the pointer is not
        /// over an unselected element, which restarts the hover timer.
        /// </summary>
        private IDiagramShapeAttributeValue fHoveredItem;
        /// <summary>
        /// Time the pointer first entered fHoveredItem; SetSelectionOnHover compares it with the
        /// current time against a 350 ms threshold.
        /// </summary>
        private DateTime fEnterHoveredItemTime;
        /// <summary>
        /// Re-entrancy guard: if QueryConnectionPoints is raised again while the first call is
        /// still being handled, the nested call does nothing.
        /// </summary>
        private bool fIsQueryConnectionPointsPending;

        /// <inheritdoc cref="ProductConfigurationMapLibraryUC"/>
        public ProductConfigurationMapLibraryUC(IValueSetHelper valueSetHelper, IProductConfigurationMapLibraryUCHelper productConfigurationMapLibraryUCHelper, Interfaces.Utils.IDragDropHelper dragDropHelper)
            : base(valueSetHelper)
        {
            productConfigurationMapLibraryUCHelper.AssureNotNull("IProductConfigurationMapLibraryController");
            dragDropHelper.AssureNotNull(nameof(Interfaces.Utils.IDragDropHelper));
            fProductConfigurationMapLibraryUCHelper = productConfigurationMapLibraryUCHelper;
            fDragDropHelper = dragDropHelper;
            // Multiple selection enables rubber-band selection, which
            // DiagramControl_SelectionChangedByMouseDrag mirrors onto the view elements.
            DiagramControl.OptionsBehavior.SelectionMode = DevExpress.Diagram.Core.SelectionMode.Multiple;
            SetEvents();
            SetConnectorTool();
            InitializeDragDrop();
        }

        /// <inheritdoc cref="ProductConfigurationMapLibraryUC"/>
        public bool IsReadonly { get; set; }

        /// <inheritdoc cref="IProductConfigurationMapLibraryUC"/>
        public event DiagramItemsEventHandler ConnectDiagramItems;

        /// <inheritdoc cref="IProductConfigurationMapLibraryUC"/>
        public event AcceptConnectDiagramItemsHandler AcceptConnectDiagramItems;

        /// <inheritdoc cref="IProductConfigurationMapLibraryUC"/>
        public event AcceptSourcesEventHandler OnAcceptSources;

        /// <inheritdoc cref="IProductConfigurationMapLibraryUC"/>
        public event LinkSourcesEventHandler OnLinkSources;

        #region Event Handlers

        private void SetEvents()
        {
            DiagramControl.KeyUp += DiagramControlKeyUp;
            DiagramControl.MouseLeave += DiagramControlMouseLeave;
            DiagramControl.AddingNewItem += DiagramControlAddingNewItem;
            DiagramControl.QueryConnectionPoints += DiagramControlQueryConnectionPoints;
            DiagramControl.SelectionChanged += DiagramControl_SelectionChangedByMouseDrag;
        }

        /// <summary>
        /// Reacts only while the current cursor is DiagramCursors.Cross and the diagram selection
        /// holds at least one configuration view element; every other selection change is ignored
        /// here.
        /// </summary>
        private void DiagramControl_SelectionChangedByMouseDrag(object sender, DiagramSelectionChangedEventArgs e)
        {
            var allDataContextInDiagramItem = ProductConfigurationDiagramHelper.GetAllDataContextInDiagramItem<IProductConfigurationViewElement>(DiagramControl.SelectedItems);

            if (Cursor.Current != DiagramCursors.Cross || !allDataContextInDiagramItem.AnyOrDefault())
            {
                return;
            }

            // The Selected flags are cleared first, so elements outside the dragged rectangle lose
            // their selection; then the diagram's selected items are marked selected.
            SetAllItemsUnselected();
            SetConfigurationValueSelectedStatus(ProductConfigurationDiagramHelper.GetAllDataContextInDiagramItem<IProductConfigurationViewElement>(DiagramControl.SelectedItems), true);
        }

        /// <summary>
        /// Verantwortlichkeit vom Klick auf einen ConfigurationValue.
        /// </summary>
        protected override void ConfigurationValueClicked(IProductConfigurationViewElement configViewElement, MouseButtons mouseButton)
        {
            //Rechtsclick-Menü anzeigen
            if (mouseButton == MouseButtons.Right)
            {
                // A right-click on an unselected element makes it the sole selection so the popup
                // menu acts on it. A right-click on an already selected element keeps the whole
                // multi-selection.
                if (!configViewElement.Selected)
                {
                    SetAllItemsUnselected();
                    SetConfigurationValueSelectedStatus(configViewElement.AssureNotNull(), true);
                }

                ShowPopupMenu();
                return;
            }

            // While the connector tool is active, left clicks do not change the selection.
            if (!fConnectorToolActive && mouseButton == MouseButtons.Left)
            {
                if (configViewElement == null)
                {
                    return;
                }

                // Without Ctrl the rest of the selection is cleared before toggling. With Ctrl
                // held, only this element flips and the others stay as they are.
                if (!ModifierKeys.HasFlag(Keys.Control))
                {
                    SetAllItemsUnselected();
                }

                configViewElement.Selected = !configViewElement.Selected;
                RaiseSelectionChanged();
                // Refresh redraws the shapes so the new Selected flags are visible at once.
                DiagramControl.Refresh();
            }
        }

        /// <summary>
        /// Used by Escape. The root is the first diagram data context with no Parent, so the
        /// selection falls back to that single element.
        /// </summary>
        private void SetOnlyRootItemSelected()
        {
            SetAllItemsUnselected();
            var rootItem = ProductConfigurationDiagramHelper.GetAllDataContextInDiagramItem<IProductConfigurationViewElement>(GetAllItems()).FirstOrDefault(x => x.Parent == null);
            SetConfigurationValueSelectedStatus(rootItem.AssureNotNull(), true);
        }

        private void SetConnectorTool()
        {
            fConnectorTool = new FactoryConnectorTool("Connector", () => "Connector", diagram => new DiagramConnector { Type = ConnectorType.Straight });
        }

        /// <summary>
        /// Setzt den Status "selektiert" des Wurzel-Elements im Diagramm.
        /// </summary>
        protected override void SetInitialSelectedState()
        {
            SetAllItemsUnselected();
            // Looks the root up in the view model's Items, not among the diagram items.
            // SelectionChanged is raised with the root's element passed explicitly; with no root,
            // everything simply stays unselected.
            var rootItem = ProductConfigurationBaseViewModel.Items.FirstOrDefault(i => i.Parent == null);
            if (rootItem != null)
            {
                rootItem.Selected = true;
                RaiseSelectionChanged(new List<IProductConfigurationElement> { rootItem.ProductConfigurationElement });
            }
        }

        #endregion

        #region Key Events

        /// <summary>
        /// In einem DxUserControl Event verarbeiten können DiagramControls Keys nicht überschrieben werden
        /// </summary>
        protected override void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyData combines the key code with the modifiers, so pressing Shift by itself
            // arrives as Shift | ShiftKey.
            switch (e.KeyData)
            {
                //Modus für Linien erstellen
                case Keys.Shift | Keys.ShiftKey:
                    // A read-only control never gets the connector tool. The diagram's IsReadOnly
                    // protection is lifted only while the tool is active, and CancelActiveTool
                    // sets it back to true.
                    if (!IsReadonly)
                    {
                        DiagramControl.OptionsBehavior.ActiveTool = fConnectorTool;
                        DiagramControl.OptionsProtection.IsReadOnly = false;
                        fConnectorToolActive = true;
                        // Containers get their attach state recomputed so they match the tool
                        // state that was just set.
                        SetContainerAttachState();
                    }

                    break;
                //alle Items deselektieren und ConnectorTool aufheben
                case Keys.Escape:
                    OnEscKeyDown();
                    break;
                //alle Items selektieren
                case Keys.Control | Keys.A:
                    SetAllItemsSelected();
                    break;
                default:
                    // Every other key combination goes to the base handling.
                    base.OnKeyDown(sender, e);
                    break;
            }
        }

        private void OnEscKeyDown()
        {
            // With the tool active or the left button held, Escape only cancels the tool and keeps
            // the selection. Otherwise it resets the selection to the root element.
            if (fConnectorToolActive || Control.MouseButtons == MouseButtons.Left)
            {
                CancelActiveTool();
                return;
            }

            SetOnlyRootItemSelected();
        }

        /// <summary>
        /// Releasing any key cancels the tool, so the connector mode lasts only while Shift stays
        /// pressed.
        /// </summary>
        private void DiagramControlKeyUp(object sender, KeyEventArgs e)
        {
            CancelActiveTool();
        }

        /// <summary>
        /// Leaving the control also cancels the tool, so the mode cannot remain on if Shift is
        /// released with the pointer outside the control.
        /// </summary>
        private void DiagramControlMouseLeave(object sender, EventArgs e)
        {
            CancelActiveTool();
        }

        /// <summary>
        /// Undoes every step of the Shift branch: no active tool, the diagram read-only again, the
        /// flag cleared and the container attach states refreshed.
        /// </summary>
        private void CancelActiveTool()
        {
            DiagramControl.OptionsBehavior.ActiveTool = null;
            DiagramControl.OptionsProtection.IsReadOnly = true;
            fConnectorToolActive = false;
            SetContainerAttachState();
        }

        private void SetContainerAttachState()
        {
            // Each container's attach state is set from the current state by the shared diagram
            // helper.
            DiagramControl.Items.OfType<DiagramContainer>().ForEach(ProductConfigurationDiagramHelper.SetContainerAttachState);
        }

        #endregion

        #region DiagramControl DragDrop

        private void InitializeDragDrop()
        {
            DiagramControl.DragOver += DiagramControl_DragOver;
            DiagramControl.DragDrop += DiagramControl_DragDrop;
            DiagramControl.DragLeave += DiagramControl_DragLeave;
        }

        /// <summary>
        /// Die Methode wird durchgeführt sobald das Control verlassen wird.
        /// </summary>
        internal void DiagramControl_DragLeave(object sender, EventArgs e)
        {
            // Hides any attach button that DragOver showed, once the drag leaves the control.
            HideAllAttachButtons();
        }

        /// <summary>
        /// Die Methode wird durchgeführt Droppen auf das DiagramControl oder ein DiagramItem in diesem.
        /// </summary>
        internal void DiagramControl_DragDrop(object sender, DragEventArgs e)
        {
            // The finally block hides the attach buttons on every exit path, including the early
            // returns and exceptions.
            try
            {
                var diagram = sender as DiagramControl;
                if (diagram == null)
                {
                    return;
                }

                var dragObject = fDragDropHelper.GetDraggedData(e.Data);
                if (dragObject == null)
                {
                    return;
                }

                // e.X and e.Y are screen coordinates; they are converted to control coordinates
                // before the hit test.
                var diagramControlPoint = fProductConfigurationMapLibraryUCHelper.PointToClient(diagram, new Point(e.X, e.Y));
                var hitItem = fProductConfigurationMapLibraryUCHelper.CalcHitItem(diagram, diagramControlPoint);

                fProductConfigurationMapLibraryUCHelper.FilterChildObjects(dragObject.XpoDataSource);

                //Nicht selektierter Kasten
                var item = ProductConfigurationDiagramHelper.GetDiagramShapeAttributeValue(hitItem)?.DataContext as IProductConfigurationViewElement;
                // A drop on an unselected shape makes that shape the sole selection and the only
                // link target. Any other drop uses every element the view model reports as
                // selected.
                if (item != null && !item.Selected)
                {
                    SetAllItemsUnselected();
                    SetConfigurationValueSelectedStatus(item.AssureNotNull(), true);
                    LinkSources(item.AssureNotNull(), dragObject.XpoDataSource, hitItem);
                }
                //selektierter Kasten oder selektierte Kasten
                else
                {
                    var selectedItems = fProductConfigurationMapLibraryUCHelper.GetSelectedItems(ProductConfigurationBaseViewModel).ToList();
                    LinkSources(selectedItems, dragObject.XpoDataSource, hitItem);
                }

                // SelectionChanged is raised after linking in both branches, since the first
                // branch changes the selection.
                RaiseSelectionChanged();
            }
            finally
            {
                HideAllAttachButtons();
            }
        }

        /// <summary>
        /// Passes targets, sources and the hit item to OnLinkSources subscribers; with no
        /// subscribers the drop has no effect.
        /// </summary>
        private void LinkSources(IReadOnlyCollection<IProductConfigurationViewElement> targets, IReadOnlyCollection<IFentavexBase> sources, IDiagramItem hitItem)
        {
            var linkSourceEventArgs = new LinkSourceEventArgs(targets, sources, hitItem);
            OnLinkSources?.Invoke(this, linkSourceEventArgs);
        }

        /// <summary>
        /// Die Methode wird durchgeführt beim Object über dem DiagramControl bewegt wird.
        /// </summary>
        internal void DiagramControl_DragOver(object sender, DragEventArgs e)
        {
            // The effect starts as None, so every early return refuses the drop.
            e.Effect = DragDropEffects.None;
            var diagram = sender as DiagramControl;
            if (diagram == null)
            {
                return;
            }

            var dragObject = fDragDropHelper.GetDraggedData(e.Data);
            if (dragObject == null)
            {
                return;
            }

            var diagramControlPoint = fProductConfigurationMapLibraryUCHelper.PointToClient(diagram, new Point(e.X, e.Y));
            var hitItem = fProductConfigurationMapLibraryUCHelper.CalcHitItem(diagram, diagramControlPoint);
            var diagramShapeAttributeValue = ProductConfigurationDiagramHelper.GetDiagramShapeAttributeValue(hitItem);
            var selectedItems = fProductConfigurationMapLibraryUCHelper.GetSelectedItems(ProductConfigurationBaseViewModel);

            // Over an unselected element, the effect is computed for that element alone and the
            // hover timer runs. Over a selected element or empty space, the current selection is
            // used and the hover state is reset.
            if (diagramShapeAttributeValue?.DataContext is IProductConfigurationViewElement item && !item.Selected)
            {
                SetSelectionOnHover(diagramShapeAttributeValue);
                selectedItems = new List<IProductConfigurationViewElement> { item };
            }
            else
            {
                fHoveredItem = null;
            }

            e.Effect = SetDragDropEffects(dragObject, selectedItems, diagram, hitItem);
            // Attach buttons are updated after the effect on every DragOver with valid data;
            // SetAttachButtonAppearance hides them all first.
            SetAttachButtonAppearance(dragObject, diagram, hitItem);
        }

        #region CreateDragDropEffect

        /// <summary>
        /// Die Methode berechnet den DragDropEffect währen Objekte über das DiagramControl gezogen werden.
        /// </summary>
        private DragDropEffects SetDragDropEffects(IDragObject dragObject, IEnumerable<IProductConfigurationViewElement> selectedItems, DiagramControl control, IDiagramItem hitItem)
        {
            var draggedData = dragObject.XpoDataSource;

            // One accepting target is enough here, whereas attach buttons require all checked
            // targets to accept. An empty selection always yields None.
            if (!selectedItems.Any(item => AcceptSources(item, draggedData, hitItem)))
            {
                return DragDropEffects.None;
            }

            return GetCorrectDragDropEffect(dragObject, control, hitItem);
        }

        private bool AcceptSources(IProductConfigurationViewElement item, IReadOnlyCollection<IFentavexBase> draggedData, IDiagramItem hitItem)
        {
            var acceptSourceEventArgs = new AcceptSourceEventArgs(item, draggedData, hitItem);
            OnAcceptSources?.Invoke(this, acceptSourceEventArgs);
            // The result is whatever the subscribers left in AcceptSources; it is not combined
            // across targets here.
            return acceptSourceEventArgs.AcceptSources;
        }

        /// <summary>
        /// Die Methode setzt den korrekten DragDropEffect.
        /// Abhängig vom Source der gezogenen Daten.
        /// </summary>
        private DragDropEffects GetCorrectDragDropEffect(IDragObject dragObject, DiagramControl control, IDiagramItem hitItem)
        {
            // The order of the checks matters. A drag that started in this control is always a
            // Move, even over an attach button. Data from elsewhere is a Move over a value shape,
            // a Copy over an attach button and None anywhere else.
            if (dragObject.Source == control)
            {
                return DragDropEffects.Move;
            }

            if (hitItem is IDiagramShapeAttributeValue)
            {
                return DragDropEffects.Move;
            }

            if (hitItem is IDiagramShapeAttachButton)
            {
                return DragDropEffects.Copy;
            }

            return DragDropEffects.None;
        }

        #endregion CreateDragDropEffect

        #region AttachButton

        /// <summary>
        /// Die Methode setzt die Darstellung der AttachButtons im DiagramControl nach den Einstellungen, welche bei der DragOver-Methode verwendet werden
        /// </summary>
        internal void SetAttachButtonAppearance(IDragObject dragObject, IDiagramControl control, IDiagramItem hitItem)
        {
            // Everything is hidden first, so each DragOver ends with at most the hit item's attach
            // button visible.
            HideAllAttachButtons();

            // An empty payload shows no button.
            if (dragObject == null || dragObject.XpoDataSource.AnyOrDefault() == false)
            {
                return;
            }

            if (!(hitItem is IDiagramShapeAttributeValue) && !(hitItem is IDiagramShapeAttachButton))
            {
                return;
            }

            var diagramShapeAttachButton = ProductConfigurationDiagramHelper.GetDiagramShapeAttachButton(hitItem);
            var diagramShapeAttributeValue = ProductConfigurationDiagramHelper.GetDiagramShapeAttributeValue(hitItem);
            // Both an attach button and a configuration view element must be found for the hit
            // item; otherwise every button stays hidden.
            if (diagramShapeAttachButton == null || !(diagramShapeAttributeValue?.DataContext is IProductConfigurationViewElement item))
            {
                return;
            }

            // Only the hovered element is checked, and the attach button is passed as the hit item
            // so subscribers can tell a drop on the button apart from a drop on the shape.
            if (AllSelectedItemsAcceptEntities(new[] { item }, dragObject, diagramShapeAttachButton))
            {
                diagramShapeAttachButton.SetVisibility(true);
                // The hover highlight is set only when the pointer is on the button itself, not on
                // its value shape.
                diagramShapeAttachButton.SetHover(hitItem is IDiagramShapeAttachButton);
                fProductConfigurationMapLibraryUCHelper.BringItemsToFront(control, diagramShapeAttachButton);
            }
        }

        private bool AllSelectedItemsAcceptEntities(IEnumerable<IProductConfigurationViewElement> selectedItems, IDragObject dragObject, IDiagramShapeAttachButton attachButton)
        {
            return selectedItems.All(selectedItem => AcceptSources(selectedItem, dragObject.XpoDataSource, attachButton));
        }
        #endregion AttachButton

        private void HideAllAttachButtons()
        {
            foreach (var diagramItem in GetAllItems())
            {
                if (diagramItem is IDiagramShapeAttachButton diagramShapeAttachButton)
                {
                    diagramShapeAttachButton.SetVisibility(false);
                }
            }
        }

        /// <summary>
        /// Example: the pointer enters shape A at t=0 ms and the timer starts. A DragOver at t=200
        /// ms changes nothing. At t=400 ms, 400 &gt; 350, so A becomes the sole selection. Moving
        /// to shape B restarts the timer.
        /// </summary>
        private void SetSelectionOnHover(IDiagramShapeAttributeValue hitItem)
        {
            if (hitItem is null)
            {
                fHoveredItem = null;
                return;
            }

            if (fHoveredItem != hitItem)
            {
                fEnterHoveredItemTime = DateTime.Now;
                fHoveredItem = hitItem;
            }

            if (DateTime.Now - fEnterHoveredItemTime > TimeSpan.FromMilliseconds(350))
            {
                SetAllItemsUnselected();
                // The cast relies on DragOver calling this only after matching the DataContext as
                // an IProductConfigurationViewElement.
                SetConfigurationValueSelectedStatus(((IProductConfigurationViewElement)hitItem.DataContext).AssureNotNull(), true);
            }
        }
        #endregion DiagramControl DragDrop

        #region IProductConfigurationMapLibraryUC

        /// <summary>
        /// Selects the value shapes whose element's ValueAttribute GlobalId matches any of the
        /// given values; elements without a ProductConfigurationElement are skipped. The previous
        /// selection is cleared first, so an empty input leaves nothing selected.
        /// </summary>
        void IProductConfigurationMapLibraryUC.SetConfigurationValueStatus(IEnumerable<IProductConfigurationAttributeBase> configurationValues)
        {
            var configViewElements = GetAllItems().OfType<IDiagramShapeAttributeValue>()
                .Select(x => x.DataContext).OfType<IProductConfigurationViewElement>()
                .Where(viewElement => viewElement.ProductConfigurationElement != null).Where(viewElement => configurationValues.Select(x => x.GlobalId)
                .Contains(viewElement.ProductConfigurationElement.ValueAttribute.GlobalId));

            SetAllItemsUnselected();
            SetConfigurationValueSelectedStatus(configViewElements, true);
        }

        IEnumerable<IProductConfigurationViewElement> IProductConfigurationMapLibraryUC.GetAllConfigurationViewElements()
        {
            // Covers every diagram item, not only value shapes. The query is lazy and reads the
            // items when it is enumerated.
            return GetAllItems().Select(item => item.DataContext).OfType<IProductConfigurationViewElement>();
        }

        #endregion IProductConfigurationMapLibraryUC

        #region DiagramItemConnection

        private void DiagramControlAddingNewItem(object sender, DiagramAddingNewItemEventArgs e)
        {
            // The new item is always cancelled, so the diagram never keeps a drawn connector; the
            // gesture is only turned into a ConnectDiagramItems event.
            e.Cancel = true;

            if (!(sender is DiagramControl) || !(e.Item is DiagramConnector diagramConnector))
            {
                return;
            }

            var startItem = diagramConnector.BeginItem;
            var endItem = diagramConnector.EndItem;
            // A container as the start item stands for all configuration view elements inside it;
            // any other start item contributes its own data context.
            var startItemConfigurationViewElements = startItem is DiagramContainer diagramContainerStart ? ProductConfigurationDiagramHelper.GetAllDataContextInDiagramItem<IProductConfigurationViewElement>(diagramContainerStart).ToList() : ProductConfigurationDiagramHelper.GetDataContextInItem<IProductConfigurationViewElement>(startItem).AssureNotNull();
            var endItemConfigurationViewElement = ProductConfigurationDiagramHelper.GetDataContextInItem<IProductConfigurationViewElement>(endItem);

            // A connector whose end has no configuration view element raises nothing.
            if (endItemConfigurationViewElement == null)
            {
                return;
            }

            var diagramItemsEventArgs = new DiagramItemsEventArgs(startItemConfigurationViewElements, endItemConfigurationViewElement);
            ConnectDiagramItems?.Invoke(this, diagramItemsEventArgs);
        }

        private void DiagramControlQueryConnectionPoints(object sender, DiagramQueryConnectionPointsEventArgs e)
        {
            if (fIsQueryConnectionPointsPending)
            {
                return;
            }

            try
            {
                fIsQueryConnectionPointsPending = true;
                DiagramControlQueryConnectionPoints(e);
            }
            finally
            {
                fIsQueryConnectionPointsPending = false;
            }
        }

        private void DiagramControlQueryConnectionPoints(DiagramQueryConnectionPointsEventArgs e)
        {
            var sourceElement = e.OppositeItem?.DataContext as IProductConfigurationViewElement;
            var sourceContainer = e.OppositeItem as DiagramContainer;
            var targetElement = e.HoveredItem?.DataContext as IProductConfigurationViewElement;

            // All connection points are hidden, so no shape offers snap points; the target is
            // judged only from the hovered item.
            e.ItemConnectionPointStates.ForEach(x => { x.State = ConnectionElementState.Hidden; });
            // The hovered container's attach state is updated before the possibility check, so it
            // happens even when the connection is later refused.
            SetContainerAttachStateToAttachToDiagramItems(e, sourceElement, sourceContainer);

            if (!fProductConfigurationMapLibraryUCHelper.IsConnectionPossible(sourceElement, targetElement, sourceContainer))
            {
                return;
            }

            // With no single source element, the sources are all elements inside the source
            // container.
            var items = sourceElement == null ? ProductConfigurationDiagramHelper.GetAllDataContextInDiagramItem<IProductConfigurationViewElement>(sourceContainer) : new List<IProductConfigurationViewElement> { sourceElement };
            if (items == null)
            {
                return;
            }

            var esa = new AcceptConnectDiagramItemsEventArgs(items, targetElement);
            AcceptConnectDiagramItems?.Invoke(this, esa);
            // Subscribers decide: Hand shows an accepted connection, No a refused one.
            SetCursor(esa.AcceptDiagramItems);
        }

        private void SetContainerAttachStateToAttachToDiagramItems(DiagramQueryConnectionPointsEventArgs e, IProductConfigurationViewElement sourceElement, DiagramContainer sourceContainer)
        {
            var sourceConfigurationElement = ProductConfigurationDiagramHelper.GetDataContextInItem<IProductConfigurationViewElement>(sourceContainer);

            // The hovered container becomes an attach target when the source is a single element,
            // or when it is a different container whose own element has an
            // IProductConfigurationAttributeLookUp as its value attribute.
            if (e.HoveredItem is DiagramContainer containerOnMouse && (sourceElement != null || containerOnMouse != sourceContainer && sourceConfigurationElement?.ProductConfigurationElement?.ValueAttribute is IProductConfigurationAttributeLookUp))
            {
                ProductConfigurationDiagramHelper.SetContainerAttachStateToAttachToDiagramItems(containerOnMouse);
            }
        }

        private void SetCursor(bool isAccepted)
        {
            Cursor.Current = isAccepted ? Cursors.Hand : Cursors.No;
        }

        #endregion DiagramItemConnection

        #region IBaseUC

        /// <summary>
        /// The explicit IBaseUC members forward to the control's own Name, Tag and Enabled.
        /// </summary>
        string IBaseUC.Name { get => Name; set => Name = value; }

        object IBaseUC.Tag { get => Tag; set => Tag = value; }

        bool IBaseUC.Enabled { get => Enabled; set => Enabled = value; }

        #endregion IBaseUC

        /// <summary>
        /// Exposes the control's ContainsFocus through IContextMenuUC.
        /// </summary>
        bool IContextMenuUC.ContainsFocus => ContainsFocus;
    }
}
