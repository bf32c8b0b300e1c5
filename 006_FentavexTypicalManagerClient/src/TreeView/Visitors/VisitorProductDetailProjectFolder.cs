/*
 * Supplies tree-view cells and child lists for folder nodes that group a product's modules or
 * interfaces. A folder's own Type names the kind of children it holds, and its Parent is the
 * object that owns them. The public GetChildObjects passes both to a private lookup. That lookup
 * returns either every child or only the Selected ones, depending on ViewAllMode. Callers should
 * set ViewAllMode before asking for children, because each lookup reads its current value.
 */
using System;
using System.Collections;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
	internal class VisitorProductDetailProjectFolder : IVisitorTreeView<VisitorFolder>
	{
		public VisitorProductDetailProjectFolder()
		{
		}

		/// <summary>
		/// Has only a public setter and is read only by the private GetChildObjects. Its default of
		/// false gives the filtered, selected-only view.
		/// </summary>
		internal bool ViewAllMode { private get; set; }

		/// <summary>
		/// Folders show only their type label and name. Every other column, listed or not, comes
		/// back null so that cell stays blank.
		/// </summary>
		public object GetCellValue(TreeViewTypes type, string dataFieldName, VisitorFolder target)
		{
			switch (dataFieldName)
			{
				case nameof(VisitorFolder.TypeDisp):
					return target.TypeDisp;

				case "SequenceNumber":
				case "Description":
				case "Function":
				case "IoLink":
					return null;

				case nameof(VisitorFolder.Name):
					return target.Name;

				default:
					return null;
			}
		}

		/// <summary>
		/// Folder cells are read-only here. Any edited value is dropped without being stored.
		/// </summary>
		public void SetCellValue(TreeViewTypes type, string dataFieldName, VisitorFolder target, object value)
		{
			//not use.
		}

		/// <summary>
		/// The folder's Type doubles as the child entity type. For example, a ModuleLogical folder
		/// under product P lists P.ModuleLogicals.
		/// </summary>
		public IList GetChildObjects(TreeViewTypes type, VisitorFolder target)
		{
			switch (target.Type)
			{
				case EntityType.ModuleLogical:
				case EntityType.ModuleElectrical:
				case EntityType.ModuleScada:
				case EntityType.ModuleDocument:
				case EntityType.ModuleIo:
				case EntityType.SelectionProductInterface:
					// Uses the folder's Parent, not the folder itself, because the children belong
					// to the owning product.
					return GetChildObjects(target.Type, target.Parent);
			}

			// Any other folder type has no child list and yields null.
			return null;
		}

		/// <summary>
		/// Returns true when the list for this entity type and parent holds at least one item. It
		/// follows the same ViewAllMode filtering as the folder's children.
		/// </summary>
		public bool HasChildObjects(EntityType type, IFentavexBase parentObject)
		{
			return GetChildObjects(type, parentObject).Count > 0;
		}

		/// <summary>
		/// The two switch blocks map the same entity types to the same collections. The difference
		/// is that the second keeps only items whose Selected flag is set.
		/// </summary>
		private IList GetChildObjects(EntityType type, IFentavexBase parentObject)
		{
			#region ViewAllMode

			// When this is true, the method returns the full collection and never reaches the
			// selected-only block below.
			if (ViewAllMode)
			{
				switch (type)
				{
					case EntityType.SelectionProductInterface:
						return (parentObject as IProduct).SelectionProductInterfaces.ToList();
					case EntityType.SelectionProductInterfaceAttribute:
						return (parentObject as ISelectionProductInterface).SelectionProductInterfaceAttributes.ToList();

					case EntityType.ModuleDocument:
						if (!(parentObject is IProduct product)) return null;
						return product.ModuleDocuments.ToList();
					case EntityType.ModuleLogical:
						if (!(parentObject is IProduct product2)) return null;
						return product2.ModuleLogicals.ToList();
					case EntityType.ModuleScada:
						if (!(parentObject is IProduct product3)) return null;
						return product3.ModuleScadas.ToList();
					case EntityType.ModuleElectrical:
						if (!(parentObject is IProduct product4)) return null;
						return product4.ModuleElectricals.ToList();
					case EntityType.ModuleIo:
						if (!(parentObject is IProduct product5)) return null;
						return product5.ModuleIos.ToList();

					case EntityType.SelectionTypicalDocument:
						if (!(parentObject is IModuleDocument document)) return null;
						return document.SelectionTypicalDocuments.ToList();
					case EntityType.SelectionTypicalElectrical:
						if (!(parentObject is IModuleElectrical electrical)) return null;
						return electrical.SelectionTypicalElectricals.ToList();
					case EntityType.SelectionTypicalLogical:
						if (!(parentObject is IModuleLogical scada)) return null;
						return scada.SelectionTypicalLogicals.ToList();
					case EntityType.SelectionTypicalScada:
						if (!(parentObject is IModuleScada logical)) return null;
						return logical.SelectionTypicalScadas.ToList();

					// A value set is flattened to its leaf entries rather than returned as a tree.
					case EntityType.ValueSet:
						if (!(parentObject is IProduct product6)) return null;
						return product6.ValueSet.ListAllLeafs();
					case EntityType.Attribute:
						if (!(parentObject is IModuleBase moduleBase)) return null;
						return moduleBase.Attributes.ToList();
					// Any entity type missing from the cases above raises NotSupportedException
					// instead of returning an empty list.
					default:
						throw new NotSupportedException(type.GetType().FormattedDisplayName());
				}
			}

			#endregion ViewAllMode


			#region ViewSelectedMode

			// In most cases, a parent of the wrong interface type yields null rather than an empty
			// list. The two interface cases use as and dereference the result directly.
			switch (type)
			{
				case EntityType.SelectionProductInterface:
					return (parentObject as IProduct).SelectionProductInterfaces.Where(x => x.Selected).ToList();
				case EntityType.SelectionProductInterfaceAttribute:
					return (parentObject as ISelectionProductInterface).SelectionProductInterfaceAttributes.Where(x => x.Selected).ToList();
				case EntityType.ModuleDocument:
					if (!(parentObject is IProduct product)) return null;
					return product.ModuleDocuments.Where(x => x.Selected).ToList();
				case EntityType.ModuleLogical:
					if (!(parentObject is IProduct product2)) return null;
					return product2.ModuleLogicals.Where(x => x.Selected).ToList();
				case EntityType.ModuleScada:
					if (!(parentObject is IProduct product3)) return null;
					return product3.ModuleScadas.Where(x => x.Selected).ToList();
				case EntityType.ModuleElectrical:
					if (!(parentObject is IProduct product4)) return null;
					return product4.ModuleElectricals.Where(x => x.Selected).ToList();
				case EntityType.ModuleIo:
					if (!(parentObject is IProduct product5)) return null;
					return product5.ModuleIos.Where(x => x.Selected).ToList();

				case EntityType.SelectionTypicalDocument:
					if (!(parentObject is IModuleDocument document)) return null;
					return document.SelectionTypicalDocuments.Where(x => x.Selected).ToList();
				case EntityType.SelectionTypicalElectrical:
					if (!(parentObject is IModuleElectrical electrical)) return null;
					return electrical.SelectionTypicalElectricals.Where(x => x.Selected).ToList();
				case EntityType.SelectionTypicalLogical:
					if (!(parentObject is IModuleLogical scada)) return null;
					return scada.SelectionTypicalLogicals.Where(x => x.Selected).ToList();
				case EntityType.SelectionTypicalScada:
					if (!(parentObject is IModuleScada logical)) return null;
					return logical.SelectionTypicalScadas.Where(x => x.Selected).ToList();

				// Value-set leaves carry no Selected filter, so this case returns the same list in
				// both modes.
				case EntityType.ValueSet:
					if (!(parentObject is IProduct product6)) return null;
					return product6.ValueSet.ListAllLeafs();
				case EntityType.Attribute:
					if (!(parentObject is IModuleBase moduleBase)) return null;
					return moduleBase.Attributes.Where(x => x.Selected).ToList();
				default:
					throw new NotSupportedException(type.GetType().FormattedDisplayName());
			}

			#endregion ViewSelectedMode
		}

		/// <summary>
		/// Throws on every call, so no error info is ever produced for folder cells.
		/// </summary>
		public void GetCellError(string dataFieldName, VisitorFolder target, ErrorInfo errorInfo)
		{
			throw new NotSupportedException();
		}
	}
}
