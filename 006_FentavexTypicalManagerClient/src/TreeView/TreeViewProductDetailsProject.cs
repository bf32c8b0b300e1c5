/*
 * Builds a read-only product-details tree in which business objects expand into labelled
 * VisitorFolder nodes, one per kind of related entity. Root objects, IModuleBase nodes and
 * ISelectionProductInterface nodes are all expanded by GetVisitorFolder, while folder nodes are
 * expanded by the shared folder visitor. Cell values are sent to one of three visitors according
 * to the target's runtime type. Each folder's show flag comes from asking the same folder visitor
 * whether that entity type has children for the target. SetViewAllMode changes only the folder
 * visitor, so it affects folder contents and show flags but not module or interface cells.
 */
using System.Collections;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;


using FentavexBase = Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase;

namespace Fentavex.TypicalManager.Client.TreeView
{
    /// <summary>
    /// TreeView show a strict product details structure for a ModuleBase.
    /// </summary>
    internal class TreeViewProductDetailsProject : TreeViewCollection
    {
        /// <summary>
        /// Single instance reused for every folder node; it also answers ShowFolder and holds the
        /// view-all setting, so all folders in this tree share that state.
        /// </summary>
        private readonly VisitorProductDetailProjectFolder fFolderVisitor = new VisitorProductDetailProjectFolder();
        private readonly VisitorProductDetailModuleBase fModuleBaseVisitor = new VisitorProductDetailModuleBase();
        private readonly VisitorProductDetailSelectionProductInterface fSelectionProductInterfaceVisitor = new VisitorProductDetailSelectionProductInterface();

        #region Constructors
        internal TreeViewProductDetailsProject(TreeViewTypes treeViewType, FentavexBase rootObject)
            : base(treeViewType, rootObject)
        {
        }
        #endregion

        /// <summary>
        /// Takes effect on later child lookups and show-flag checks only, because folders already
        /// built keep the show value computed when they were created.
        /// </summary>
        internal void SetViewAllMode(bool viewAllMode)
        {
            fFolderVisitor.ViewAllMode = viewAllMode;
        }

        #region Methods

        /// <summary>
        /// Gets the cell value.
        /// </summary>
        /// <param name="dataFieldName">Name of the data field.</param>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        protected override object GetCellValue(string dataFieldName, object target)
        {
            // Checks run in order and the first match wins, so a folder node is always handled by
            // the folder visitor before any interface check; unmatched targets get null.
            if (target is VisitorFolder)
            {
                return fFolderVisitor.GetCellValue(TreeViewType, dataFieldName, target);
            }

            if (target is IModuleBase)
            {
                return fModuleBaseVisitor.GetCellValue(TreeViewType, dataFieldName, target);
            }

            if (target is ISelectionProductInterface)
            {
                return fSelectionProductInterfaceVisitor.GetCellValue(TreeViewType, dataFieldName, target);
            }

            return null;
        }

        /// <summary>
        /// Gets the child objects.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        protected override IList GetChildObjects(object target)
        {
            // Folder nodes delegate to the folder visitor, while module and selection-interface
            // nodes get a fresh folder list built here; any other target yields null.
            if (target is VisitorFolder)
            {
                return fFolderVisitor.GetChildObjects(TreeViewType, target);
            }

            if (target is IModuleBase module)
            {
                return GetVisitorFolder(module);
            }
            if (target is ISelectionProductInterface selectInterface)
            {
                return GetVisitorFolder(selectInterface);
            }

            return null;
        }

        /// <summary>
        /// Empty override: edits made through this tree are discarded.
        /// </summary>
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
        }

        /// <summary>
        /// The root level is the folder list for the root object itself, so a root that matches
        /// none of the checks in GetVisitorFolder gives an empty tree.
        /// </summary>
        protected override IList GetRootObjects(FentavexBase rootObject)
        {
            return GetVisitorFolder(rootObject);
        }

        /// <summary>
        /// The three type checks are independent ifs, not else-ifs, so a target matching several
        /// categories gets all their folders in this order; one matching none gets an empty list,
        /// not null.
        /// </summary>
        private IList GetVisitorFolder(FentavexBase target)
        {
            IList result = new List<VisitorFolder>();

            // Four folders are always added for products, each with its own show flag. For
            // example, a user holding only the Documentation permission sees five folders:
            // Interfaces, Attributes, Value set, I/O and Document.
            if (target is Product || target is InstanceProduct)
            {
                var show = ShowFolder(EntityType.InterfaceSelection, target);
                result.Add(new VisitorFolder("Interfaces", EntityType.InterfaceSelection, target, show));
                show = ShowFolder(EntityType.ProductAttribute, target);
                result.Add(new VisitorFolder("Attributes", EntityType.ProductAttribute, target, show));
                show = ShowFolder(EntityType.ProductAttributeValueList, target);
                result.Add(new VisitorFolder("Value set", EntityType.ProductAttributeValueList, target, show));
                show = ShowFolder(EntityType.Iomodule, target);
                result.Add(new VisitorFolder("I/O", EntityType.Iomodule, target, show));

                // The current user context is resolved again on every call, so a permission change
                // is picked up the next time folders are built.
                var membership = ServiceLocator.Resolve<TypicalManager.Services.ICurrentUserContext>();
                if (membership.HasModulePermission(Fentavex.TypicalManager.Interface.Enum.ModulePermission.Documentation))
                {
                    show = ShowFolder(EntityType.DocumentModule, target);
                    result.Add(new VisitorFolder("Document", EntityType.DocumentModule, target, show));
                }
                if (membership.HasModulePermission(Fentavex.TypicalManager.Interface.Enum.ModulePermission.Logical_plc_dcs))
                {
                    show = ShowFolder(EntityType.LogicalModule, target);
                    result.Add(new VisitorFolder("Logical", EntityType.LogicalModule, target, show));
                }
                if (membership.HasModulePermission(Fentavex.TypicalManager.Interface.Enum.ModulePermission.SCADA))
                {
                    show = ShowFolder(EntityType.ScadaModule, target);
                    result.Add(new VisitorFolder("Scada", EntityType.ScadaModule, target, show));
                }
                if (membership.HasModulePermission(Fentavex.TypicalManager.Interface.Enum.ModulePermission.Electrical))
                {
                    show = ShowFolder(EntityType.ElectricalModule, target);
                    result.Add(new VisitorFolder("Electrical", EntityType.ElectricalModule, target, show));
                }
            }
            // A module gets one Attributes folder plus one "Typicals" folder for each module
            // interface it implements; implementing two of them yields two folders with the same
            // label but different entity types.
            if (target is IModuleBase)
            {
                var show = ShowFolder(EntityType.ModuleAttribute, target);
                result.Add(new VisitorFolder("Attributes", EntityType.ModuleAttribute, target, show));

                if (target is IModuleScada)
                {
                    show = ShowFolder(EntityType.Typical, target);
                    result.Add(new VisitorFolder("Typicals", EntityType.Typical, target, show));
                }
                if (target is IModuleLogical)
                {
                    show = ShowFolder(EntityType.LogicalTypical, target);
                    result.Add(new VisitorFolder("Typicals", EntityType.LogicalTypical, target, show));
                }
                if (target is IModuleElectrical)
                {
                    show = ShowFolder(EntityType.ElectricalTypical, target);
                    result.Add(new VisitorFolder("Typicals", EntityType.ElectricalTypical, target, show));
                }
                if (target is IModuleDocument)
                {
                    show = ShowFolder(EntityType.DocumentTypical, target);
                    result.Add(new VisitorFolder("Typicals", EntityType.DocumentTypical, target, show));
                }
            }
            // The label differs from the product "Interfaces" folder because this lists field
            // selections of a single selected interface.
            if (target is ISelectionProductInterface)
            {
                var show = ShowFolder(EntityType.ProductInterfaceFieldSelection, target);
                result.Add(new VisitorFolder("Interface attributes", EntityType.ProductInterfaceFieldSelection, target, show));
            }

            return result;
        }

        /// <summary>
        /// A folder is built even when this returns false; the flag only records whether the folder
        /// visitor reports child objects of that entity type for the target.
        /// </summary>
        private bool ShowFolder(EntityType type, FentavexBase target)
        {
            return fFolderVisitor.HasChildObjects(type, target);
        }

        #endregion
    }
}
