/*
 * Works out configuration-status image keys and tooltip texts for product tree rows and hardware
 * grid rows, and builds the numbered configuration columns with their cell display strings. Image
 * keys are worked out from whether a product's instance configuration is valid, whether it is
 * selected, and whether a collapsed row hides invalid children. Panel, station and unit keys build
 * on each other bottom-up. Tooltip handlers recompute the same keys and map them to resource
 * texts, so a tooltip matches its icon. Column names share the "Configuration::" prefix plus a
 * 1-based index, which GetAttributeByConfigurationColumn parses back into an attribute.
 */
using Castle.Core.Internal;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

// ReSharper disable once CheckNamespace
namespace Fentavex.TypicalManager.Client.Helpers
{
    public sealed class ProjectConfigurationHelper : IProjectConfigurationHelper
    {
        public ProjectConfigurationHelper(ITreeListHelper treeListHelper)
        {
            treeListHelper.ArgumentNotNull(nameof(ITreeListHelper));
            TreeListHelper = treeListHelper;
        }

        /// <summary>
        /// Used only to walk the descendant nodes of a tree node when checking hardware children.
        /// </summary>
        private ITreeListHelper TreeListHelper { get; }

        private string ConfigurationGridFieldName
        {
            // Prefix shared by every configuration column name; a column for index n is named
            // prefix + n, such as "Configuration::3".
            get { return "Configuration::"; }
        }

        /// <summary>
        /// Determines the attribute corresponding to the configuration column
        /// </summary>
        /// <param name="columnName">
        /// The column name
        /// <remarks>
        /// should be in the following format: [ConfigurationGridFieldName userAttributeIndex] 
        /// e.g: "Configuration::1"
        /// </remarks>
        /// </param>
        public IAttributeBase GetAttributeByConfigurationColumn(IProductStructureBase productStructureBase, string columnName)
        {
            // Columns without the prefix, and structures with no product, have no configuration
            // attribute.
            if (productStructureBase?.Product == null || !columnName.StartsWith(this.ConfigurationGridFieldName))
            {
                return null;
            }

            int attributeIndex;
            // Splitting on ':' and taking the last piece reads the index after the prefix:
            // "Configuration::3" splits into "Configuration", "", "3", giving 3.
            if (!int.TryParse(columnName.Split(':').Last(), out attributeIndex))
            {
                return null;
            }
            // Only product attributes whose definition appears among the configuration elements'
            // value attributes count as configuration attributes.
            var configurationAttributeIds = productStructureBase.Product.ProductConfiguration.ProductConfigurationElements.Select(x => x.ValueAttribute.DefinitionId);
            // Ordering by SequenceNumber makes index 1 the attribute with the lowest sequence
            // number, matching the column numbering.
            var userAttributes = productStructureBase.Product.Attributes.Where(a => configurationAttributeIds.Contains(a.DefinitionId)).OrderBy(x => x.SequenceNumber).ToList();

            // Valid indexes run from 1 to the number of matching attributes; 0, negatives and
            // larger numbers give null.
            if (userAttributes.Count < attributeIndex || attributeIndex <= 0)
            {
                return null;
            }

            // Skip(attributeIndex - 1) maps the 1-based column index onto the 0-based list, so
            // index 3 returns the third attribute.
            return userAttributes.Skip(attributeIndex - 1).First();
        }

        string IProjectConfigurationHelper.GetPanelValidationImageKey(IFentavexTreeListNode node, IPanel panel)
        {
            if (node.Expanded)
            {
                return "Panel";
            }
            // A collapsed panel shows "PanelWarningOpen" when it has at least one station and the
            // node's descendant hardware rows include an invalid configuration; otherwise it shows
            // "Panel".
            return panel.IoStations.Any(ioStation => this.HasAnyInvalidConfiguredHardwareProductChildren(node)) ? "PanelWarningOpen" : "Panel";
        }

        /// <summary>
        /// Hardware products are tested before project products; any other structure type gets an
        /// empty key.
        /// </summary>
        string IProjectConfigurationHelper.GetProductConfigurationValidationImageKey(IFentavexTreeListNode node, IProductStructureBase product)
        {
            var hardwareProduct = product as IHardwareProduct;
            if (hardwareProduct != null)
            {
                return this.GetHardwareProductConfigurationValidationImageKey(node, hardwareProduct);
            }

            var projectProduct = product as IProjectProduct;
            if (projectProduct != null)
            {
                return this.GetProjectProductConfigurationValidationImageKey(node, projectProduct);
            }
            return string.Empty;
        }

        string IProjectConfigurationHelper.GetHardwareConfigurationValidationImageKey(IFentavexGridView gridView, int rowHandle)
        {
            // Negative row handles, which DevExpress uses for group and other special rows, carry
            // no business object, so no image is shown.
            if (rowHandle < 0)
            {
                return string.Empty;
            }

            var rowObject = gridView.GetRow(rowHandle);

            var panel = rowObject as IPanel;
            if (panel != null)
            {
                // Expanded state matters only for panels and stations, because a collapsed row
                // also reflects the warnings of its hidden children.
                return this.GetPanelImage(panel, gridView.GetMasterRowExpanded(rowHandle));
            }

            var ioStation = rowObject as IIoStation;
            if (ioStation != null)
            {
                return this.GetStationImage(ioStation, gridView.GetMasterRowExpanded(rowHandle));
            }

            var ioUnit = rowObject as IIoUnit;
            if (ioUnit != null)
            {
                return this.GetUnitImage(ioUnit);
            }

            return string.Empty;
        }

        int IProjectConfigurationHelper.GetMaxNumberOfConfigurationsElements(IEnumerable<IProductStructureBase> productStructureBases)
        {
            return this.GetMaxNumberOfConfigurationsElements(productStructureBases);
        }

        IEnumerable<GridField> IProjectConfigurationHelper.GetConfigurationGridFieldsForExport(IEnumerable<TreeListColumn> configurationColumns)
        {
            // fieldType isn't important in this case
            return this.GetConfigurationGridFields(typeof(object), configurationColumns.ToList());
        }

        IEnumerable<GridField> IProjectConfigurationHelper.GetConfigurationGridFields(IEnumerable<IProductStructureBase> productStructureBases)
        {
            // By default only the first two configuration columns are visible.
            return ((IProjectConfigurationHelper)this).GetConfigurationGridFields(productStructureBases, 2);
        }

        IEnumerable<GridField> IProjectConfigurationHelper.GetConfigurationGridFields(IEnumerable<IProductStructureBase> productStructureBases, int numberOfDefaultShown)
        {
            // UnboundColumnType is passed as the field type, since configuration values are not
            // bound to a property.
            return GetConfigurationGridFields(productStructureBases, typeof (UnboundColumnType), numberOfDefaultShown);
        }

        private string GetHardwareProductConfigurationValidationImageKey(IFentavexTreeListNode node, IHardwareProduct product)
        {
            // A collapsed node that hides an invalid descendant takes precedence over the
            // product's own state.
            if (node != null && !node.Expanded && HasAnyInvalidConfiguredHardwareProductChildren(node))
            {
                return "IOWarningOpen";
            }

            var instanceProduct = product.Product as IInstanceProduct;

            // if product is based on an IO
            if (instanceProduct == null)
            {
                // A hardware product whose product is not an instance product has no configuration
                // to validate.
                return "Io";
            }
           
            var isConfigurationValid = this.IsConfigurationValid(instanceProduct);

            // An unselected product with a valid configuration gets its own key; an invalid one
            // shows the warning whether selected or not.
            if (isConfigurationValid && !product.Product.Selected)
            {
                return "ProductNotSelected";
            }

            if (!isConfigurationValid)
            {
                return "IOWarningFilled";
            }

            return "IOWarningOK";
        }

        private string GetProjectProductConfigurationValidationImageKey(IFentavexTreeListNode node, IProjectProduct product)
        {

            // HasAnyInvalidConfiguredProjectProductChildren returns false for expanded or
            // childless nodes, so those fall through to the product's own state.
            if (node != null && this.HasAnyInvalidConfiguredProjectProductChildren(node, product))
            {
                return "Project product baseOrangeOpen";
            }

            var instanceProduct = product.Product as IInstanceProduct;

            if (instanceProduct == null)
            {
                return "Project product base";
            }

            var isConfigurationValid = this.IsConfigurationValid(instanceProduct);

            if (isConfigurationValid && !product.Product.Selected)
            {
                return "ProductNotSelected";
            }

            var color = isConfigurationValid ? "Green" : "Orange";

            // Produces "Project product baseGreen" or "Project product baseOrange", the keys that
            // GetProjectProductStructureBaseImageToolTipText maps to tooltip texts.
            return string.Concat("Project product base", color);
        }

        private IEnumerable<GridField> GetConfigurationGridFields(Type fieldType, ICollection<TreeListColumn> configurationColumns)
        {
            // Columns without the configuration prefix are left out, so other tree columns are not
            // exported as configuration fields.
            return from configurationColumn in configurationColumns where configurationColumn.FieldName.StartsWith(this.ConfigurationGridFieldName) select this.CreateGridField(fieldType, configurationColumn.Caption, configurationColumn.FieldName, configurationColumn.Visible);
        }

        private IEnumerable<GridField> GetConfigurationGridFields(IEnumerable<IProductStructureBase> productStructureBases, Type fieldType, int numberOfDefaultShown)
        {
            // The number of columns is the largest configuration size among the distinct products,
            // so every product's configuration fits.
            int maxNumberOfConfigurationsElements = this.GetMaxNumberOfConfigurationsElements(productStructureBases);

            var configurationGridFields = new List<GridField>();

            var configurationHeader = Resources.Caption_Configuration;
            for (int index = 1; index <= maxNumberOfConfigurationsElements; index++)
            {
                // With a maximum of 4 and numberOfDefaultShown of 2, this creates
                // "Configuration::1" to "Configuration::4", captioned with the header and the
                // index, with only 1 and 2 visible.
                configurationGridFields.Add(CreateGridField(fieldType, $"{configurationHeader} {index}", $"{this.ConfigurationGridFieldName}{index}", index <= numberOfDefaultShown));
            }

            return configurationGridFields;
        }

        private GridField CreateGridField(Type fieldType, string columnHeader, string name, bool isVisible)
        {
            // Fields are editable lookup-string columns with editing handled manually and sorting
            // by display text, so values sort as the user sees them.
            return new GridField
                   {
                       FieldType = fieldType,
                       DisplayType = GridFieldDisplayFieldType.LookUpString,
                       ColumnHeader = columnHeader,
                       Name = name,
                       SortOrder = ColumnSortOrder.None,
                       ReadOnly = false, Visible = isVisible,
                       HandleEditControlManually = true,
                       SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText
                   };
        }

        /// <summary>
        /// used for grid controls
        /// </summary>
        public string GetCustomDisplayStringForConfigurationColumn(IProductStructureBase productStructureBase, string columnName, object value)
        {
            // Grid cells use the "[Empty]" placeholder for empty lookup attributes.
            return this.GetCustomDisplayStringForConfigurationColumn(productStructureBase, columnName, value, true);
        }

        public string GetCustomDisplayStringForConfigurationColumn(IProductStructureBase productStructureBase, string columnName, object value, bool useEmptyValuePlaceHolder)
        {
            // The prefix is checked here as well, so non-configuration columns return an empty
            // string before any attribute lookup.
            if (!columnName.StartsWith(this.ConfigurationGridFieldName))
            {
                return string.Empty;
            }

            IAttributeBase attribute = this.GetAttributeByConfigurationColumn(productStructureBase, columnName);

            if (attribute == null)
            {
                return string.Empty;
            }

            // If the value displays as "24" for an attribute named "Voltage", the result is "24
            // (Voltage)"; an empty lookup value with the placeholder gives "[Empty] (Voltage)".
            return string.Concat(GetValueDisplayString(value, attribute, useEmptyValuePlaceHolder), " ", this.AttributeCellValuePostFix(attribute));
        }

        #region Tool tip
        /// <summary>
        /// handles TreeList and GridControl tool tips
        /// </summary>
        public void ToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Controls other than the tree list and grid leave e.Info unchanged, so the controller
            // shows no tooltip for them.
            switch (e.SelectedControl)
            {
                case IFentavexTreeList treeList:
                    this.SetTreeListToolTipInfo(treeList, e);
                    break;
                case FentavexGridControl gridControl:
                    this.SetGridControlToolTipInfo(gridControl, e);
                    break;
            }
        }

        public string AttributeCellValuePostFix(IAttributeBase attribute)
        {
            // Wraps the attribute name in parentheses to form the suffix appended to configuration
            // cell values.
            return "(" + attribute.Name + ")";
        }

        private void SetTreeListToolTipInfo(IFentavexTreeList treeList, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            ToolTipControlInfo toolTipInfo = null;
            var hitInfo = treeList.CalcHitInfo(e.ControlMousePosition);
            // Only a hit on the select image in the "Configuration status" column produces a
            // tooltip.
            if (hitInfo.HitInfoType == HitInfoType.SelectImage && hitInfo.Column.FieldName == "Configuration status")
            {
                // The id combines the hit test and node id so each node's status image counts as a
                // separate tooltip object for the controller.
                var cellInfoId = hitInfo.HitTest + hitInfo.Node.Id.ToString();
                var rowObject = treeList.GetRow(hitInfo.Node.Id);
                // The raw DevExpress node is wrapped so the shared image-key logic, which works on
                // IFentavexTreeListNode, can be reused.
                var toolTipText = GetImageToolTipText(new FentavexTreeListNode(hitInfo.Node), rowObject);

                toolTipInfo = new ToolTipControlInfo(cellInfoId, toolTipText);
            }

            if (toolTipInfo != null)
            {
                e.Info = toolTipInfo;
            }
        }

        private void SetGridControlToolTipInfo(FentavexGridControl gridControl, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // The view under the mouse may be a non-grid view or missing; no tooltip is set in
            // that case.
            var gridView = gridControl.GetViewAt(e.ControlMousePosition) as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView == null)
            {
                return;
            }

            ToolTipControlInfo toolTipInfo = null;
            var hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
            // Any row cell triggers the tooltip; rows that are not panels, stations or units get
            // an empty text.
            if (hitInfo.HitTest == GridHitTest.RowCell)
            {


                var cellInfoId = hitInfo.HitTest + hitInfo.RowHandle.ToString();
                var rowObject = gridView.GetRow(hitInfo.RowHandle);
                var toolTipText = string.Empty;
                switch (rowObject)
                {
                    case IPanel panel:
                        // The same image functions as GetHardwareConfigurationValidationImageKey
                        // are used, so the tooltip describes the icon actually shown.
                        toolTipText = this.GetPanelImageToolTipText(GetPanelImage(panel, gridView.GetMasterRowExpanded(hitInfo.RowHandle)));
                        break;
                    case IIoStation ioStation:
                        toolTipText = this.GetHardwareProductStructureBaseImageToolTipText(GetStationImage(ioStation, gridView.GetMasterRowExpanded(hitInfo.RowHandle)));
                        break;
                    case IIoUnit ioUnit:
                        toolTipText = this.GetHardwareProductStructureBaseImageToolTipText(GetUnitImage(ioUnit));
                        break;
                }

                toolTipInfo = new ToolTipControlInfo(cellInfoId, toolTipText);
            }

            if (toolTipInfo != null)
            {
                e.Info = toolTipInfo;
            }
        }

        private string GetImageToolTipText(IFentavexTreeListNode node, object rowObject)
        {
            // Project products are matched before hardware products, and unmatched row types get
            // no text.
            switch (rowObject)
            {
                case IProjectProduct projectProduct:
                    return this.GetProjectProductStructureBaseImageToolTipText(node, projectProduct);
                case IHardwareProduct hardwareProduct:
                    return this.GetHardwareProductStructureBaseImageToolTipText(node, hardwareProduct);
                case IPanel panel:
                    return this.GetPanelImageToolTipText(node, panel);
                default:
                    return string.Empty;
            }
        }

        private string GetProjectProductStructureBaseImageToolTipText(IFentavexTreeListNode node, IProjectProduct projectProduct)

        {
            var projectProductConfigurationValidationImageKey = this.GetProjectProductConfigurationValidationImageKey(node, projectProduct);
            // Keys without a case, such as "ProductNotSelected", yield an empty tooltip.
            switch (projectProductConfigurationValidationImageKey)
            {
                case "Project product base":
                    return Resources.Row_Status_Tool_Tip_Text_NoProduct;
                case "Project product baseOrangeOpen":
                    return Resources.Row_Status_Tool_Tip_Text_Child_Configuration_Invalid;
                case "Project product baseGreen":
                    return Resources.Row_Status_Tool_Tip_Text_Configuration_Valid;
                case "Project product baseOrange":
                    return Resources.Row_Status_Tool_Tip_Text_Configuration_Invalid;
                default:
                    return string.Empty;
            }
        }

        private string GetHardwareProductStructureBaseImageToolTipText(IFentavexTreeListNode node, IHardwareProduct hardwareProduct)
        {
            var hardwareConfigurationValidationImageKey = this.GetHardwareProductConfigurationValidationImageKey(node, hardwareProduct);
            return GetHardwareProductStructureBaseImageToolTipText(hardwareConfigurationValidationImageKey);
        }

        private string GetHardwareProductStructureBaseImageToolTipText(string image)
        {
            // Maps hardware image keys back to status texts; "ProductNotSelected" has no text and
            // returns empty.
            switch (image)
            {
                case "Io":
                    return Resources.Row_Status_Tool_Tip_Text_NoProduct;
                case "IOWarningOK":
                    return Resources.Row_Status_Tool_Tip_Text_Configuration_Valid;
                case "IOWarningOpen":
                    return Resources.Row_Status_Tool_Tip_Text_Child_Configuration_Invalid;
                case "IOWarningFilled":
                    return Resources.Row_Status_Tool_Tip_Text_Configuration_Invalid;
                default:
                    return string.Empty;
            }
        }

        private string GetPanelImageToolTipText(IFentavexTreeListNode node, IPanel panel)
        {
            // An expanded panel always uses the plain "Panel" image, so it gets the matching
            // no-product text.
            if (node.Expanded)
            {
                return Resources.Row_Status_Tool_Tip_Text_NoProduct;
            }

            // Reached only for a collapsed node, so the panel image considers its stations.
            var panelImage = GetPanelImage(panel, node.Expanded);
            return this.GetPanelImageToolTipText(panelImage);
        }

        private string GetPanelImageToolTipText(string panelImage)
        {
            switch (panelImage)
            {
                case "Panel":
                    return Resources.Row_Status_Tool_Tip_Text_NoProduct;
                case "PanelWarningOpen":
                    return Resources.Row_Status_Tool_Tip_Text_Child_Configuration_Invalid;
                default:
                    return string.Empty;
            }
        }
        #endregion

        private static string GetValueDisplayString(object value, IAttributeBase attribute, bool useEmptyValuePlaceHolder)
        {
            // for attributes based on lookups, show a place holder when the attribute holds no value
            if (attribute is IAttributeLookUp)
            {
                // Callers outside grid cells can pass false to get an empty string instead of the
                // placeholder.
                string emptyValuePlaceHolder = useEmptyValuePlaceHolder ? "[Empty]" : string.Empty;

                string valueDisplayString = value.ToDisplayString();
                return valueDisplayString.IsNotNullOrEmpty() ? valueDisplayString : emptyValuePlaceHolder;
            }
            return value.ToDisplayString();
        }

        #region Helpers
        private int GetMaxNumberOfConfigurationsElements(IEnumerable<IProductStructureBase> productStructureBases)
        {
            // Products are deduplicated by definition first, so repeated instances of one product
            // are counted once.
            var products = this.GetDistinctLibraryProducts(productStructureBases);
            var numberOfConfigurationElementsPerProduct = this.GetNumberOfDistinctConfigurationElementsPerProduct(products);
            // Max throws on an empty sequence, so with no products the count falls back to 0.
            if (numberOfConfigurationElementsPerProduct.IsNotNullOrEmpty())
            {
                // Products with 3 and 5 distinct configuration elements give a maximum of 5
                // columns.
                return numberOfConfigurationElementsPerProduct.Max();
            }

            return 0;
        }

        private List<IProduct> GetDistinctLibraryProducts(IEnumerable<IProductStructureBase> productStructureBases)
        {
            // Structures without a product are skipped, and one product per DefinitionId is kept.
            return productStructureBases.Select(productStructureBase => productStructureBase.Product).Where(product => product != null).DistinctAndOrdered(x => x.DefinitionId).ToList();
        }

        private List<int> GetNumberOfDistinctConfigurationElementsPerProduct(List<IProduct> products)
        {
            // Elements are counted distinct by value attribute definition, matching how
            // GetAttributeByConfigurationColumn picks attributes.
            return products.Select(x => x.ProductConfiguration.ProductConfigurationElements.DistinctAndOrdered(e => e.ValueAttribute.DefinitionId).Count()).ToList();
        }

        private bool HasAnyInvalidConfiguredProjectProductChildren(IFentavexTreeListNode node, IProjectProduct projectProduct)
        {
            // Expanded nodes show their children directly, so only collapsed nodes with children
            // report hidden invalid configurations.
            if (!node.HasChildren || node.Expanded || projectProduct == null)
            {
                return false;
            }

            var instanceProduct = projectProduct as ProjectProduct;
            
            // Children without a business instance product are ignored; any remaining child with
            // an invalid configuration makes the result true.
            return instanceProduct.Children.Where(x => x.BusinessInstanceProduct != null).Any(x => !this.IsConfigurationValid(x.BusinessInstanceProduct));
        }

        private bool HasAnyInvalidConfiguredHardwareProductChildren(IFentavexTreeListNode node)
        {
            if (node.Expanded)
            {
                return false;
            }

            // Descendants are read through their data records, the node itself is excluded, and
            // only HardwareProduct rows with a product are checked.
            return TreeListHelper.GetAllChildNodes(node).Where(childNode => childNode.Id != node.Id).Select(childNode => childNode.TreeList.GetDataRecordByNode(childNode.TreeListNode)).OfType<HardwareProduct>().Any(hardwareProduct => hardwareProduct.Product != null && !this.IsConfigurationValid(hardwareProduct.BusinessInstanceProduct));
        }

        private bool IsConfigurationValid(IInstanceProduct instanceProduct)
        {
            // A missing instance product counts as invalid here.
            return instanceProduct != null && instanceProduct.Configuration.IsConfigurationValid();
        }

        private string GetPanelImage(IPanel panel, bool isRowExpanded)
        {
            // Expanded panels and panels without stations show the plain panel image.
            if (isRowExpanded || panel.IoStations.IsNullOrEmpty())
            {
                return "Panel";
            }

            // Stations are evaluated as collapsed, so their units' warnings propagate up to the
            // panel.
            string[] stationImages = panel.IoStations.Select(s => GetStationImage(s, false)).ToArray();

            // If stations give "IOWarningOK" and "IOWarningFilled", the panel shows
            // "PanelWarningOpen".
            if (stationImages.Any(imageKey => imageKey == "IOWarningOpen" || imageKey == "IOWarningFilled"))
            {
                return "PanelWarningOpen";
            }

            return "Panel";
        }

        private string GetStationImage(IIoStation ioStation, bool isExpanded)
        {
            var instanceProduct = ioStation.HardwareProduct?.Product as IInstanceProduct;

            // hasConfig is true only when the station's hardware product is an instance product.
            var hasConfig = instanceProduct != null;

            // Expanded stations and stations without units are judged only by their own
            // configuration.
            if (isExpanded || ioStation.IoUnitBases.IsNullOrEmpty())
            {
                return this.GetStationImageNotConsideringChildren(hasConfig, instanceProduct);
            }

            return GetStationImageConsideringChildren(hasConfig, instanceProduct, ioStation);
        }

        /// <summary>
        /// Same order as for units: no instance product gives "Io", and an invalid configuration
        /// wins over the not-selected state.
        /// </summary>
        private string GetStationImageNotConsideringChildren(bool hasConfig, IInstanceProduct instanceProduct)
        {
            if (!hasConfig)
            {
                return "Io";
            }

            var isConfigurationValid = instanceProduct.Configuration.IsConfigurationValid();
            if (isConfigurationValid && !instanceProduct.Selected)
            {
                return "ProductNotSelected";
            }
            if (!isConfigurationValid)
            {
                return "IOWarningFilled";
            }
            return "IOWarningOK";
        }

        private string GetStationImageConsideringChildren(bool hasConfig, IInstanceProduct instanceProduct, IIoStation ioStation)
        {
            var unitImages = ioStation.IoUnitBases.Select(GetUnitImage).ToArray();
            // A unit with an invalid configuration turns a collapsed station into "IOWarningOpen"
            // before the station's own state is checked.
            if (unitImages.Any(imageKey => imageKey == "IOWarningFilled"))
            {
                return "IOWarningOpen";
            }

            // A missing instance product or configuration is treated as valid here, so such a
            // station falls through to "Io".
            if (!(instanceProduct?.Configuration?.IsConfigurationValid() ?? true))
            {
                return "IOWarningFilled";
            }

            // An unselected station is reported only after its own configuration has been found
            // valid.
            if (hasConfig && instanceProduct != null && !instanceProduct.Selected)
            {
                return "ProductNotSelected";
            }

            if (hasConfig)
            {
                return "IOWarningOK";
            }

            return "Io";
        }

        /// <summary>
        /// Units follow the same ladder: no instance product gives "Io", then not selected, invalid
        /// or valid.
        /// </summary>
        private string GetUnitImage(IIoUnitBase ioUnit)
        {
            var instanceProduct = (ioUnit.HardwareProduct?.Product as IInstanceProduct);
            if (instanceProduct == null)
            {
                return "Io";
            }

            var isConfigurationValid = instanceProduct.Configuration.IsConfigurationValid();
            if (isConfigurationValid && !instanceProduct.Selected)
            {
                return "ProductNotSelected";
            }

            if (!isConfigurationValid)
            {
                return "IOWarningFilled";
            }

            return "IOWarningOK";
        }
        #endregion
    }
}
