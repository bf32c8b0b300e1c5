/*
 * Builds the electrical panel tree for a Project by sending each node to one of four visitor
 * objects, chosen by the node's runtime type. The roots are an optional "Hardware structure"
 * folder followed by the project products that have a product. Cell reads, child lookups and cell
 * writes all test types in the same order: folder, ProductStructureBase, IModuleElectrical, then
 * ISelectionTypicalElectrical. A node that matches none of these yields null for values and
 * children, and writes to it are dropped. Each tree view instance creates its visitors once and
 * reuses them for every node.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.TreeView
{
	public class TreeViewElectricalPanel : TreeViewCollection
	{
		#region declarations

		/// <summary>
		/// Public column field names. This class never reads them itself; the visitors receive
		/// whatever dataFieldName the base class passes in.
		/// </summary>
		public const string Field_TypeDisp = "TypeDisp";
		public const string Field_Name = "Name";
		public const string Field_Description = "Description";
		public const string Field_Group = "Group";
		public const string Field_SubGroup = "SubGroup";
		public const string Field_TypicalManufacturer = "TypicalManufacturer";
		public const string Field_ModuleFunction = "ModuleFunction";
		public const string Field_ProductId = "Product.Id";

		public const string Field_TagId = "Tag.Id";
		public const string Field_TagCodeDescription = "Tag.CodeDescription";
		public const string Field_TagCodeDescriptionExtra = "Tag.CodeDescriptionExtra";
		public const string Field_ProductName = "Product.Name";
		public const string Field_ProductNameExtra = "Product.NameExtra";
		public const string Field_Panel = "Panel";

		public const string Field_IoLinkModule = "IoLinkModule";
		public const string Field_IoLinkSymbolic = "IoLinkSymbolic";
		public const string Field_IoLinkFunction = "IoLinkFunction";
		public const string Field_ExternalRefId = "ExternalRefId";

		#endregion

		/// <summary>
		/// Each visitor is created once per tree view and reused for every node of its type.
		/// </summary>
		private readonly VisitorElectricalPanelProductStructureBase fProductStructureBaseVisitor = new VisitorElectricalPanelProductStructureBase();
		private readonly VisitorElectricalPanelModuleElectrical fModuleElectricalVisitor = new VisitorElectricalPanelModuleElectrical();
		private readonly VisitorElectricalPanelSelectionTypicalElectrical fSelectionTypicalElectricalVisitor = new VisitorElectricalPanelSelectionTypicalElectrical();
		/// <summary>
		/// Handles the "Hardware structure" folder node that GetRootObjects creates.
		/// </summary>
		private readonly VisitorHardwareProductFolder fVisitorFolder = new VisitorHardwareProductFolder();

		#region constructor

		internal TreeViewElectricalPanel(TreeViewTypes treeViewType, IFentavexBase rootObject)
			: base(treeViewType, rootObject)
		{
		}

		#endregion

		#region overrides

		/// <summary>
		/// The order of the type tests matters: an object that is both a ProductStructureBase and
		/// an IModuleElectrical is handled by the structure visitor.
		/// </summary>
		protected override object GetCellValue(string dataFieldName, object target)
		{
			if (target is VisitorFolder) return fVisitorFolder.GetCellValue(TreeViewType, dataFieldName, (VisitorFolder)target);
			if (target is ProductStructureBase) return fProductStructureBaseVisitor.GetCellValue(TreeViewType, dataFieldName, (ProductStructureBase)target);
			if (target is IModuleElectrical) return fModuleElectricalVisitor.GetCellValue(TreeViewType, dataFieldName, (IModuleElectrical)target);
			if (target is ISelectionTypicalElectrical) return fSelectionTypicalElectricalVisitor.GetCellValue(TreeViewType, dataFieldName, (ISelectionTypicalElectrical)target);
			// Unrecognised node types show empty cells.
			return null;
		}

		protected override IList GetChildObjects(object target)
		{
			if (target is VisitorFolder) return fVisitorFolder.GetChildObjects(TreeViewType, (VisitorFolder)target);
			if (target is ProductStructureBase) return fProductStructureBaseVisitor.GetChildObjects(TreeViewType, (ProductStructureBase)target);
			if (target is IModuleElectrical) return fModuleElectricalVisitor.GetChildObjects(TreeViewType, (IModuleElectrical)target);
			if (target is ISelectionTypicalElectrical) return fSelectionTypicalElectricalVisitor.GetChildObjects(TreeViewType, (ISelectionTypicalElectrical)target);
			// A null result gives an unrecognised node no children.
			return null;
		}

		/// <summary>
		/// Each branch returns early, so exactly one visitor gets the write; targets of any other
		/// type are ignored silently.
		/// </summary>
		protected override void SetCellValue(string dataFieldName, object target, object value)
		{
			if (target is VisitorFolder)
			{
				fVisitorFolder.SetCellValue(TreeViewType, dataFieldName, target, value);
				return;
			}
			if (target is ProductStructureBase)
			{
				fProductStructureBaseVisitor.SetCellValue(TreeViewType, dataFieldName, target, value);
				return;
			}
			if (target is IModuleElectrical)
			{
				fModuleElectricalVisitor.SetCellValue(TreeViewType, dataFieldName, target, value);
				return;
			}
			if (target is ISelectionTypicalElectrical) fSelectionTypicalElectricalVisitor.SetCellValue(TreeViewType, dataFieldName, target, value);
		}

		protected override IList GetRootObjects(IFentavexBase rootObject)
		{
			// The direct cast throws InvalidCastException if the root is not a Project.
			var project = (Project)rootObject;
			var visitorItems = new List<IType>();

			// The folder is added first, and only if at least one hardware product has a Product.
			// It keeps the root object. Example: with two hardware products, one of them with a
			// product, plus three project products, two of them with products, the result is the
			// folder followed by two project products, three items in all.
			if (project.HardwareProducts.Any(x => x.Product != null)) visitorItems.Add(new VisitorFolder("Hardware structure", Interface.BusinessLayer.Enum.EntityType.HardwareProduct, rootObject));

			// Project products whose Product is null are left out of the roots.
			visitorItems.AddRange(project.ProjectProducts.Where(x => x.Product != null));

			return visitorItems;
		}

		#endregion
	}
}
