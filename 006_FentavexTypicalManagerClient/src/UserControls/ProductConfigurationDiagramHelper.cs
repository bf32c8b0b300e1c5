/*
 * Builds and inspects the DevExpress diagram shapes that show product configuration attributes.
 * CreateAttributeDiagramContainer makes a fixed root container holding a header shape with the
 * attribute name and a value container below it. AddAttributeToDiagramContainer stacks further
 * value containers under the existing content. Each value container holds a value shape bound to
 * its data context's Name and a hidden attach button. Other helpers decide whether connectors
 * attach to a root container or to its inner items, map a clicked item to its value shape or
 * attach button, collect data contexts from a shape tree, and check whether a view element or any
 * descendant is referenced by a configuration.
 */
#region Using

using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.XtraDiagram;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Common.UI;

#endregion Using

namespace Fentavex.TypicalManager.Client.UserControls
{
    internal static class ProductConfigurationDiagramHelper
    {
        /// <summary>
        /// Height of one text row of the header; GetAttributeNameHeight multiplies it by up to 3
        /// rows.
        /// </summary>
        private const int ATTRIBUTE_NAME_ROW_HEIGHT = 17;
        private const int VIEW_ELEMENT_HEIGHT = 50;
        private const int VIEW_ELEMENT_WIDTH = 125;
        private const int CONTAINER_BORDER_SIZE = 2;
        private static readonly System.Drawing.Color fBorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
        private static readonly System.Drawing.Color fAttributeNameColor = System.Drawing.Color.FromArgb(110, 110, 110);
        private static readonly System.Drawing.Font fFont = new System.Drawing.Font(GuiSupport.Appearance.FontFamilyName, 10f, System.Drawing.FontStyle.Regular);

        /// <summary>
        /// One id per pair of attribute definition and parent: the hash of both ids.
        /// </summary>
        internal static Guid CalculateUniqueIdForContainer(Guid attributeDefinitionId, Guid parentId)
        {
            // MD5 gives exactly the 16 bytes a Guid needs, so the same pair of ids always yields
            // the same Guid; the attribute id comes first, so swapping the two arguments normally
            // gives a different Guid.
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return new Guid(md5.ComputeHash(attributeDefinitionId.ToByteArray().Concat(parentId.ToByteArray()).ToArray()));
            }
        }

        /// <summary>
        /// Appends one more value container under the root container's current content and restyles
        /// the root with a dashed light border; the returned value shape is the one inside the new
        /// container.
        /// </summary>
        internal static IDiagramShapeAttributeValue AddAttributeToDiagramContainer(DiagramContainer container, IProductConfigurationViewElement viewElement)
        {
            // The new value container starts 5 below the current bottom and uses the regular font.
            // Example: a root built with a 17 high header is 17 + 50 + 5 = 72 high, so the new
            // container sits at Y = 77.
            DiagramContainer attributeValueContainer = CreateAttributeValueContainer((int)container.Height + 5, VIEW_ELEMENT_WIDTH, VIEW_ELEMENT_HEIGHT, false);

            // Grows the root by a fixed 65 per added value; continuing the example, 72 becomes
            // 137.
            container.Height += 65;
            container.Items.Add(attributeValueContainer);
            container.Appearance.BorderColor = fBorderColor;
            container.Appearance.BackColor = System.Drawing.Color.Transparent;
            container.Appearance.BorderSize = CONTAINER_BORDER_SIZE;
            container.Appearance.BorderDashPattern = new DiagramDoubleCollection(new double[] { 7, 3 });
            GuiSupport.Appearance.Shape.SetReadonly(container.Appearance, viewElement.ReadOnly);

            return GetDiagramShapeAttributeValue(attributeValueContainer);
        }

        #region Creation

        // Create a container for one attribute and a shape for containing it.
        internal static IDiagramShapeAttributeValue CreateAttributeDiagramContainer(DiagramControl diagramControl, IProductConfigurationViewElement viewElement, bool isValueFromValueSet, out DiagramContainer container)
        {
            DiagramShape headerShape = CreateHeaderShape(VIEW_ELEMENT_WIDTH, viewElement);
            // Italic when the element's value text is exactly empty or the value comes from a
            // value set; with no configuration element the comparison is false, so only
            // isValueFromValueSet counts.
            bool isItalicFont = viewElement.ProductConfigurationElement?.ValueAttribute.ValueAsText == string.Empty | isValueFromValueSet;
            // The value container starts directly under the header, whose height already reflects
            // the measured attribute name.
            DiagramContainer attributeValueContainer = CreateAttributeValueContainer((int)headerShape.Height, VIEW_ELEMENT_WIDTH, VIEW_ELEMENT_HEIGHT, isItalicFont);
            int containerHeight = (int)headerShape.Height + VIEW_ELEMENT_HEIGHT;

            // The root gets 15 extra width and 5 extra height over its content, e.g. 125 + 15 =
            // 140 wide.
            container = CreateRootContainer(VIEW_ELEMENT_WIDTH, containerHeight, viewElement.ProductConfigurationElement);
            container.Items.Add(headerShape);
            container.Items.Add(attributeValueContainer);
            diagramControl.Items.Add(container);
            diagramControl.BringItemsToFront(new[] { container }.OfType<DiagramShape>()); // Set DiagramContainer values in front of normal shape.

            // Resolves the value shape through the value container's direct items.
            return GetDiagramShapeAttributeValue(attributeValueContainer);
        }

        private static DiagramContainer CreateRootContainer(int width, int height, IProductConfigurationElement configElement)
        {
            var container = new DiagramContainerAttributes()
            {
                Width = width + 15,
                Height = height + 5,
                Padding = new Padding(10, 0, 10, 0),
                CanChangeParent = false,
                CanCopy = false,
                CanResize = false,
                CanRotate = false,
                CanSelect = false,
                CanMove = false,
            };

            // Decides here, from the element's value type, whether connectors end on this root
            // container or on its items.
            SetContainerAttachState(container, configElement);
            container.Appearance.BorderSize = 0;

            return container;
        }

        #endregion

        #region Diagram Container Helper

        /// <summary>
        /// Takes the first IProductConfigurationViewElement data context found in the container's
        /// shape tree; if none is found, the lookup gives null and reading
        /// ProductConfigurationElement throws.
        /// </summary>
        public static void SetContainerAttachState(DiagramContainer container)
        {
            SetContainerAttachState(container, GetDataContextInItem<IProductConfigurationViewElement>(container).ProductConfigurationElement);
        }

        public static void SetContainerAttachState(DiagramContainer container, IProductConfigurationElement configElement)
        {
            // Only lookup attributes let connectors attach to the container itself; a null element
            // gives false.
            bool canAttachToContainer = configElement?.ValueAttribute is IProductConfigurationAttributeLookUp;
            SetContainerAttachState(container, canAttachToContainer);
        }

        /// <summary>
        /// Passing false makes the container itself refuse connectors and lets its inner items
        /// accept them.
        /// </summary>
        public static void SetContainerAttachStateToAttachToDiagramItems(DiagramContainer container)
        {
            SetContainerAttachState(container, false);
        }

        /// <summary>
        /// Connector attachment is either on the root container or on the items inside it, never
        /// both: every flag pair is set to the value or its negation.
        /// </summary>
        private static void SetContainerAttachState(DiagramContainer container, bool canAttachToContainer)
        {
            container.CanAttachConnectorBeginPoint = canAttachToContainer;
            container.CanAttachConnectorEndPoint = canAttachToContainer;
            container.ItemsCanAttachConnectorBeginPoint = !canAttachToContainer;
            container.ItemsCanAttachConnectorEndPoint = !canAttachToContainer;

            // Except removes the root, which GetAllShapes yields first; nested containers never
            // take connectors themselves, only their items may.
            foreach (var innerContainer in GetAllShapes(container).Except(new[] { container }).OfType<DiagramContainer>())
            {
                innerContainer.CanAttachConnectorBeginPoint = false;
                innerContainer.CanAttachConnectorEndPoint = false;
                innerContainer.ItemsCanAttachConnectorBeginPoint = !canAttachToContainer;
                innerContainer.ItemsCanAttachConnectorEndPoint = !canAttachToContainer;
            }

            // Relative points (0, 0.5) and (1, 0.5) are the middles of the left and right edges.
            container.ConnectionPoints = new PointCollection(new[] { new PointFloat(0, 0.5f), new PointFloat(1, 0.5f) });
        }

        #endregion

        #region DiagramItem Creation

        /// <summary>
        /// Builds the fixed, non-selectable name label at the top left of the root container; its
        /// height follows the name's length.
        /// </summary>
        private static DiagramShape CreateHeaderShape(int width, IProductConfigurationViewElement viewElement)
        {
            var headerShape = new DiagramShapeAttributeName()
            {
                Shape = BasicShapes.RoundCornerRectangle,
                X = 0,
                Y = 0,
                Width = width,
                CanAttachConnectorEndPoint = false,
                CanAttachConnectorBeginPoint = false,
                CanChangeParent = false,
                CanCopy = false,
                CanResize = false,
                CanRotate = false,
                CanSelect = false,
                CanMove = false
            };

            headerShape.Appearance.BorderSize = 0;
            headerShape.Appearance.BackColor = System.Drawing.Color.Transparent;
            headerShape.Appearance.ForeColor = fAttributeNameColor;
            headerShape.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            headerShape.Appearance.Font = fFont;
            headerShape.Content = viewElement.AttributeName;
            // Must run after Content and Font are set, because the height is measured from them.
            headerShape.Height = (float)GetAttributeNameHeight(headerShape);
            GuiSupport.Appearance.Shape.SetReadonly(headerShape.Appearance, viewElement.ReadOnly);

            return headerShape;
        }

        /// <summary>
        /// Rows are measured pixel width divided by shape width, rounded up and capped at 3.
        /// Example: 300 px on a 125 wide shape gives 2.4, so 3 rows and 51; 100 px gives 1 row and
        /// 17; an empty name measures 0 wide and gives height 0.
        /// </summary>
        private static double GetAttributeNameHeight(IDiagramShape shape)
        {
            // Font width in pixel and count it as rows.
            double stringLength = Math.Min(Math.Ceiling(TextRenderer.MeasureText(shape.Content, fFont).Width / ((DiagramShape)shape).Width), 3);

            return ATTRIBUTE_NAME_ROW_HEIGHT * stringLength;
        }

        // Create container which will contain attributes.
        private static DiagramContainer CreateAttributeValueContainer(int posY, int width, int viewElementHeight, bool isItalicFont)
        {
            // The value shape sits at Y = 1 inside its container, which is 2 larger than the shape
            // in each direction.
            IDiagramShapeAttributeValue attributeValue = CreateDiagramShapeAttributeValue(1, width, viewElementHeight, isItalicFont);

            // Places the button at the right edge inside the border, vertically centred: 125 - 25
            // - 2 = 98 and 1 + (50 - 25) / 2 = 13.5.
            float posXAttachButton = attributeValue.Width - 25 - CONTAINER_BORDER_SIZE;
            float posYAttachButton = attributeValue.Y + (attributeValue.Height - 25) / 2; // Height of button is 25!
            IDiagramShapeAttachButton attachButton = CreateDiagramShapeAttachButton(posXAttachButton, posYAttachButton);

            var container = new DiagramContainer
            {
                Width = width + CONTAINER_BORDER_SIZE,                                  // Border size
                Height = viewElementHeight + CONTAINER_BORDER_SIZE,                     // Border size
                CanChangeParent = false,
                CanCopy = false,
                CanResize = false,
                CanRotate = false,
                CanSelect = false,
                CanMove = false,
                X = 0,
                Y = posY,
                Appearance = { BorderSize = 0 }
            };

            // Value shape first, then button; GetDiagramShapeAttributeValue and
            // GetDiagramShapeAttachButton find them by type with FirstOrDefault over these direct
            // items.
            container.Items.Add((DiagramShapeAttributeValue)attributeValue);
            container.Items.Add((DiagramShapeAttachButton)attachButton);

            return container;
        }

        // Creates a DiagramShape for showing attribute value.
        private static IDiagramShapeAttributeValue CreateDiagramShapeAttributeValue(int posY, int width, int viewElementHeight, bool isItalicFont)
        {
            // Only connection points on the left and right middles are offered, and a collapse
            // button at the right middle can hide subordinate shapes.
            var diagramShape = new DiagramShapeAttributeValue
            {
                X = 0,
                Y = posY,
                Width = width,
                Height = viewElementHeight,
                Shape = BasicShapes.RoundCornerRectangle,
                CanChangeParent = true,
                CanCopy = false,
                CanResize = false,
                CanRotate = false
            };

            diagramShape.ConnectionPoints = new PointCollection(new[] { new PointFloat(0, 0.5f), new PointFloat(1, 0.5f) });
            diagramShape.CanHideSubordinates = true;
            diagramShape.CollapseButtonPosition = new PointFloat(1, 0.5f);
            diagramShape.CollapseButtonOffset = new PointFloat(5, 0);
            diagramShape.CollapseButtonHorizontalAlignment = Alignment.Center;
            diagramShape.CollapseButtonVerticalAlignment = Alignment.Center;
            // Each value shape gets its own Font with fFont's family and size, italic or regular
            // as requested.
            diagramShape.Appearance.Font = new System.Drawing.Font(fFont.FontFamily, (float)fFont.Size, isItalicFont ? System.Drawing.FontStyle.Italic : System.Drawing.FontStyle.Regular);
            // Content shows the Name property of whatever object is set as the shape's
            // DataContext.
            diagramShape.Bindings.Add(new DiagramBinding("Content", "Name"));

            return diagramShape;
        }

        private static IDiagramShapeAttachButton CreateDiagramShapeAttachButton(float posX, float posY)
        {
            // The button starts hidden and accepts no connectors; callers show it through
            // SetVisibility.
            var diagramShapeAttachButton = new DiagramShapeAttachButton
            {
                X = posX,
                Y = posY,
                Width = 25,
                Height = 0,
                Shape = BasicShapes.Ellipse,
                CanMove = false
            };

            diagramShapeAttachButton.Appearance.Font = fFont;
            diagramShapeAttachButton.Appearance.BackColor = fBorderColor;
            diagramShapeAttachButton.Appearance.ForeColor = fAttributeNameColor;
            diagramShapeAttachButton.Appearance.BorderColor = fAttributeNameColor;
            diagramShapeAttachButton.Appearance.BorderSize = 1;
            diagramShapeAttachButton.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            diagramShapeAttachButton.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            ((IDiagramShapeAttachButton)diagramShapeAttachButton).SetVisibility(false);
            ((IDiagramItem)diagramShapeAttachButton).CanAttachConnectorBeginPoint = false;
            ((IDiagramItem)diagramShapeAttachButton).CanAttachConnectorEndPoint = false;

            return diagramShapeAttachButton;
        }
        #endregion

        #region Diagram Helper

        /// <summary>
        /// Maps any part of a value container to its attach button: the button itself, a value
        /// shape via its parent container, or a container via its direct items only, so buttons in
        /// nested containers are not found and the result is null.
        /// </summary>
        public static IDiagramShapeAttachButton GetDiagramShapeAttachButton(IDiagramItem hitItem)
        {
            if (hitItem is IDiagramShapeAttachButton attachButton)
            {
                return attachButton;
            }

            // Recurses only when the parent is a DiagramContainer; otherwise the next checks fail
            // and null is returned.
            if (hitItem is IDiagramShapeAttributeValue attributeValue && attributeValue.ParentItem is DiagramContainer)
            {
                return GetDiagramShapeAttachButton(attributeValue.ParentItem);
            }

            if (hitItem is DiagramContainer container)
            {
                return container.Items.FirstOrDefault(x => x is IDiagramShapeAttachButton) as IDiagramShapeAttachButton;
            }

            return null;
        }

        /// <summary>
        /// Mirror of GetDiagramShapeAttachButton: from a value shape, its button or its container
        /// to the value shape; nested containers are not searched.
        /// </summary>
        public static IDiagramShapeAttributeValue GetDiagramShapeAttributeValue(IDiagramItem hitItem)
        {
            if (hitItem is IDiagramShapeAttributeValue attributeValue)
            {
                return attributeValue;
            }

            if (hitItem is IDiagramShapeAttachButton attachButton && attachButton.ParentItem is DiagramContainer)
            {
                return GetDiagramShapeAttributeValue(attachButton.ParentItem);
            }

            if (hitItem is DiagramContainer container)
            {
                return container.Items.FirstOrDefault(x => x is IDiagramShapeAttributeValue) as IDiagramShapeAttributeValue;
            }

            return null;
        }

        /// <summary>
        /// Null when no shape in the tree carries a data context of type T.
        /// </summary>
        public static T GetDataContextInItem<T>(IDiagramItem diagramItem) where T : class
        {
            return GetAllDataContextInDiagramItem<T>(diagramItem).FirstOrDefault();
        }

        /// <summary>
        /// Only items that are value shapes contribute; containers, buttons and header shapes in
        /// the list are skipped.
        /// </summary>
        public static IEnumerable<T> GetAllDataContextInDiagramItem<T>(IEnumerable<IDiagramItem> diagramItems) where T : class
        {
            return diagramItems.OfType<IDiagramShapeAttributeValue>().SelectMany(x => GetAllDataContextInDiagramItem<T>(x));
        }

        /// <summary>
        /// A null item gives an empty sequence; otherwise the item's own DataContext comes first,
        /// then those of the items beneath it.
        /// </summary>
        public static IEnumerable<T> GetAllDataContextInDiagramItem<T>(IDiagramItem container) where T : class
        {
            if (container != null)
            {
                return GetAllShapes(container).Select(x => x.DataContext).OfType<T>();
            }

            return Enumerable.Empty<T>();
        }

        /// <summary>
        /// True when any value of any composition is the value attribute of the view element or of
        /// one of its descendants; null arguments give false.
        /// </summary>
        public static bool IsUsedAsConfiguration(IProductConfiguration productConfiguration, IProductConfigurationViewElement viewElement)
        {
            if (viewElement == null || productConfiguration == null)
            {
                return false;
            }

            // Collects descendants depth first into a new list; the element itself is added last,
            // which does not matter for the Contains check.
            List<IProductConfigurationViewElement> elementWithAllChildren = GetAllChildren(new List<IProductConfigurationViewElement>(), viewElement);
            elementWithAllChildren.Add(viewElement);

            return productConfiguration.ProductConfigurationCompositions.Any(composition => composition.ProductConfigurationValues.Any(value => elementWithAllChildren.Select(x => x.ProductConfigurationElement.ValueAttribute).Contains(value)));
        }

        /// <summary>
        /// Appends descendants depth first into the given list and returns that same list, so
        /// callers can pass an empty list and use the result.
        /// </summary>
        public static List<IProductConfigurationViewElement> GetAllChildren(List<IProductConfigurationViewElement> children, IProductConfigurationViewElement viewElement)
        {
            foreach (IProductConfigurationViewElement child in viewElement.Children)
            {
                children.Add(child);

                // Skips a recursive call that would add nothing.
                if (child.Children.Any())
                {
                    GetAllChildren(children, child);
                }
            }

            return children;
        }

        /// <summary>
        /// Lazily walks the tree in preorder: the item itself first, then each direct item,
        /// descending into any item that is a container.
        /// </summary>
        private static IEnumerable<IDiagramItem> GetAllShapes(IDiagramItem item)
        {
            yield return item;

            if (item is DiagramContainer topItem)
            {
                foreach (DiagramItem innerItem in topItem.Items)
                {
                    yield return innerItem;

                    if (innerItem is DiagramContainer innerConatiner)
                    {
                        foreach (IDiagramItem innestItem in GetAllShapes(innerConatiner))
                        {
                            yield return innestItem;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
