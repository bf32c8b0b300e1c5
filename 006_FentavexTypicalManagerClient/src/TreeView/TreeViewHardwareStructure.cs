/*
 * Builds a hardware structure tree whose roots are a Project's hardware locations. Panel nodes and
 * hardware product nodes each have their own visitor. For hardware products, configuration columns
 * are answered by the injected configuration helper before the visitor is asked. The panel visitor
 * is created in the constructor. The product visitor is created on first use, with services taken
 * from the service locator. Only hardware products accept edits.
 */
using System.Collections;
using System.Linq;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.TreeView
{
	public class TreeViewHardwareStructure : TreeViewCollection
	{
		#region declarations

		public const string Field_StructureId = "StructureId";
		public const string Field_TagId = "TagId";
		public const string Field_ProductId = "Product";
		public const string Field_ProductName = "ProductName";
		public const string Field_ProductNameExtra = "ProductNameExtra";
		public const string Field_Panel = "Panel";

		/// <summary>
		/// Backing field for VisitorHardwareProduct; it stays null until the property is first
		/// read.
		/// </summary>
		private VisitorHardwareStructureHardwareProduct fVisitorHardwareProduct;

		#endregion

		#region constructor

		public TreeViewHardwareStructure(TreeViewTypes treeViewType, IFentavexBase rootObject, IConfigurationStructureHelper helper)
			: base(treeViewType, rootObject)
		{
			fVisitorPanel = new VisitorHardwareStructurePanel();
			// The helper is required, because hardware product configuration columns depend on it.
			ConfigurationHelper = Guard.ArgumentNotNull(helper, nameof(IConfigurationStructureHelper));
		}

		#endregion

		#region fields

		private readonly VisitorHardwareStructurePanel fVisitorPanel;

		/// <summary>
		/// The services are resolved on first access rather than at construction; later calls
		/// return the same visitor.
		/// </summary>
		private VisitorHardwareStructureHardwareProduct VisitorHardwareProduct => fVisitorHardwareProduct ?? (fVisitorHardwareProduct = new VisitorHardwareStructureHardwareProduct(ServiceLocator.Singleton.Get<IProjectConfigurationHelper>(), ServiceLocator.Singleton.Get<ILinkerService>()));

		#endregion

		#region properties

		private IConfigurationStructureHelper ConfigurationHelper { get; }

		#endregion

		#region overrides

		protected override object GetCellValue(string dataFieldName, object target)
		{
			if (target is Panel)
			{
				var panel = (Panel)target;
				return fVisitorPanel.GetCellValue(TreeViewType, dataFieldName, panel);
			}
			if (target is HardwareProduct hardwareProduct)
			{
				// Example: a column named "Configuration::Voltage" is read through the helper, and
				// "Configuration status" returns the helper's status. All other columns go to the
				// product visitor.
				if (dataFieldName.StartsWith("Configuration::")) return ConfigurationHelper.GetConfigurationAttributeCellValue(dataFieldName, hardwareProduct);
				if (dataFieldName == "Configuration status") return ConfigurationHelper.GetConfigurationStatus(hardwareProduct);
				return VisitorHardwareProduct.GetCellValue(TreeViewType, dataFieldName, (HardwareProduct)target);
			}
			// Any node that is neither a Panel nor a HardwareProduct shows empty cells.
			return null;
		}

		protected override IList GetChildObjects(object target)
		{
			if (target is Panel) return fVisitorPanel.GetChildObjects(TreeViewType, (Panel)target);
			if (target is HardwareProduct hardwareProduct) return VisitorHardwareProduct.GetChildObjects(TreeViewType, hardwareProduct);
			return null;
		}

		protected override void SetCellValue(string dataFieldName, object target, object value)
		{
			// Only hardware products can be edited; writes to panels or other nodes are ignored.
			if (target is HardwareProduct product) VisitorHardwareProduct.SetCellValue(TreeViewType, dataFieldName, product, value);
		}

		protected override IList GetRootObjects(IFentavexBase rootObject)
		{
			// The cast throws if the root is not a Project; ToList copies the locations into a new
			// list for the base class.
			var project = (Project)rootObject;
			return project.HardwareLocations.ToList();
		}

		#endregion
	}
}
