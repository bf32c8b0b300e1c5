/*
 * Presents a project's tag structure as a tree of project products with editable cells. Roots come
 * from the project's RootProjectProducts, and children and most cell reads, writes and errors go
 * to one lazily created VisitorProjectProduct. Data-field names starting with "Configuration::"
 * are read and written through the injected configuration helper instead. "Configuration status"
 * is answered by the helper on reads only. Child and root lookups are timed with a shared Timer.
 */
using System.Collections;
using System.Linq;

using DevExpress.XtraEditors.DXErrorProvider;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

using FentavexBase = Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase;

namespace Fentavex.TypicalManager.Client.TreeView
{
    /// <summary>
    /// TreeView to show a strict tag structure for a Project instance.
    /// </summary>
    public class TreeViewProjectStructure : TreeViewCollection
    {
        #region Fields
        /// <summary>
        /// Public data-field names; this class passes any field name other than the configuration
        /// ones unchanged to VisitorProjectProduct.
        /// </summary>
        public const string Field_StructureCode = "StructureCode";
        public const string Field_RefId = "RefId";
        public const string Field_StructureId = "StructureId";
        public const string Field_ProductId = "Product";
        public const string Field_ProductName = "ProductName";
        public const string Field_ProductNameExtra = "ProductNameExtra";
        public const string Field_TagCode = "TagCode";
        public const string Field_TagCodeDescription = "TagCodeDescription";
        public const string Field_TagCodeDescriptionExtra = "TagCodeDescriptionExtra";
        public const string Field_TagId = "TagId";
        public const string Field_Panel = "Panel";
        public const string Field_TagStructureFormat = "TagStructureFormat";
        public const string Field_ImportDate = "ImportDate";
        public const string Field_ExternalRefId = "ExternalRefId";
        #endregion

        #region Constructors

        internal TreeViewProjectStructure(TreeViewTypes treeViewType, FentavexBase rootObject, IConfigurationStructureHelper helper)
            : base(treeViewType, rootObject)
        {
            // One timer instance covers both root and child lookups, so their Start/Stop pairs
            // must not overlap.
            Timer = new Utils.Timer<string>(Logging.LoggerType.ProjectStructureTreeGetData, "ProjectStructure Tree :: Get data");
            // The stored helper is the value returned by Guard.ArgumentNotNull, with the interface
            // name given as the argument name.
            ConfigurationHelper = Guard.ArgumentNotNull(helper, nameof(IConfigurationStructureHelper));
        }

        #endregion

        /// <summary>
        /// Gets the visitor project product.
        /// </summary>
        /// <value>
        /// The visitor project product.
        /// </value>
        public VisitorProjectProduct VisitorProjectProduct => fVisitorProjectProduct ?? (fVisitorProjectProduct = new VisitorProjectProduct());

        public IConfigurationStructureHelper ConfigurationHelper { get; }

        /// <summary>
        /// Times the child and root lookups.
        /// </summary>
        internal Utils.Timer<string> Timer { get; }

        /// <summary>
        /// Gets the cell value.
        /// </summary>
        /// <param name="dataFieldName">Name of the data field.</param>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        protected override object GetCellValue(string dataFieldName, object target)
        {
            // Reads use the IProjectProduct interface, while child and error lookups test the
            // concrete ProjectProduct class. Any other target gives null before the field name is
            // inspected.
            if (!(target is IProjectProduct structure))
            {
                return null;
            }

            // The prefix test runs first, so a field such as "Configuration::Voltage" never
            // reaches the visitor. The exact name "Configuration status" lacks the "::" and falls
            // through to the next check.
            if (dataFieldName.StartsWith("Configuration::"))
            {
                return ConfigurationHelper.GetConfigurationAttributeCellValue(dataFieldName, structure);
            }
            if (dataFieldName == "Configuration status")
            {
                return ConfigurationHelper.GetConfigurationStatus(structure);
            }

            return VisitorProjectProduct.GetCellValue(TreeViewType, dataFieldName, target);
        }

        /// <summary>
        /// Gets the child objects.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        protected override IList GetChildObjects(object target)
        {
            // The result is stored before Stop so the timer is stopped on every normal return;
            // targets other than ProjectProduct are still timed and give null.
            Timer.Start();

            var result = target is ProjectProduct structure
                ? VisitorProjectProduct.GetChildObjects(TreeViewType, target)
                : null;

            Timer.Stop();

            return result;
        }

        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            if (!(target is IProjectProduct structure))
            {
                return;
            }

            // Only prefixed configuration fields are written through the helper. "Configuration
            // status" has no special case here, so a write to it reaches
            // VisitorProjectProduct.SetCellValue.
            if (dataFieldName.StartsWith("Configuration::"))
            {
                ConfigurationHelper.SetAttributeConfigurationCellValue(value, dataFieldName, structure);
                return;
            }

            VisitorProjectProduct.SetCellValue(TreeViewType, dataFieldName, target, value);
        }

        protected override void GetCellError(string dataFieldName, object target, ErrorInfo info)
        {
            if (target is ProjectProduct)
            {
                VisitorProjectProduct.GetCellError(dataFieldName, target, info);
            }
        }

        protected override IList GetRootObjects(FentavexBase rootObject)
        {
            // Direct cast: a root object that is not a Project throws InvalidCastException.
            var project = (Project)rootObject;

            Timer.Start();

            // ToList materialises the sequence inside the timed span, so any deferred enumeration
            // is included in the measurement.
            var result = project.RootProjectProducts.ToList();

            Timer.Stop();

            return result;
        }

        #region Fields

        /// <summary>
        /// Backing field for the lazily created visitor; it stays null until the first
        /// VisitorProjectProduct access.
        /// </summary>
        private VisitorProjectProduct fVisitorProjectProduct;

        #endregion
    }
}
