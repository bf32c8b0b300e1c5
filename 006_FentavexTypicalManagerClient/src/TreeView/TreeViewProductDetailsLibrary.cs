/*
 * Presents a product's details as a tree. The top level is a set of folders built from the root
 * object. Every later request for a node's cells, children or edits goes to one of eight visitor
 * instances held in fields, chosen by the node's runtime type. The visitors hold the per-type
 * logic and each receives the current TreeViewType, so this class only picks which visitor handles
 * a node. The three dispatch switches list the same types in the same order, which keeps reading,
 * expanding and editing a given node routed to one visitor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.TreeView
{
    /// <summary>
    ///     Tree view for the product details.
    /// </summary>
    public class TreeViewProductDetailsLibrary : TreeViewCollection
    {
        /// <summary>
        /// The field Name.
        /// </summary>
        public const string Field_Name = "Name";

        /// <summary>
        /// THe field description.
        /// </summary>
        public const string Field_Description = "Description";

        /// <summary>
        /// THe field function.
        /// </summary>
        public const string Field_Function = "Function";

        /// <summary>
        /// The field IO link.
        /// </summary>
        public const string Field_IoLink = "IoLink";

        /// <summary>
        /// The field IO function.
        /// </summary>
        public const string Field_IoFunction = "IoFunction";

        /// <summary>
        /// THe field IO symbolic.
        /// </summary>
        public const string Field_IoSymbolic = "IoSymbolic";

        /// <summary>
        /// THe field IO Text.
        /// </summary>
        public const string Field_IoText = "IoText";

        /// <summary>
        /// The field project selected.
        /// </summary>
        public const string Field_ProjectSelected = "ProjectSelected";

        /// <summary>
        /// The field configuration configurations.
        /// </summary>
        public const string Field_ConfigurationConfigurations = "ConfigurationTokens";

        /// <summary>
        /// The folder visitor.
        /// </summary>
        private readonly VisitorProductDetailLibraryFolder fFolderVisitor = new VisitorProductDetailLibraryFolder();

        /// <summary>
        /// The attribute base visitor.
        /// </summary>
        private readonly VisitorProductDetailAttributeBase fAttributeBaseVisitor = new VisitorProductDetailAttributeBase();

        /// <summary>
        /// The module IO visitor.
        /// </summary>
        private readonly VisitorProductDetailModuleIo fModuleIoVisitor = new VisitorProductDetailModuleIo();

        /// <summary>
        /// The module base visitor.
        /// </summary>
        private readonly VisitorProductDetailModuleBase fModuleBaseVisitor = new VisitorProductDetailModuleBase();

        /// <summary>
        /// The selection typical base visitor.
        /// </summary>
        private readonly VisitorProductDetailSelectionTypicalBase fSelectionTypicalBaseVisitor = new VisitorProductDetailSelectionTypicalBase();

        /// <summary>
        /// The value set visitor.
        /// </summary>
        private readonly VisitorProductDetailValueSet fValueSetVisitor = new VisitorProductDetailValueSet();

        /// <summary>
        /// The selection product interface visitor.
        /// </summary>
        private readonly VisitorProductDetailSelectionProductInterface fSelectionProductInterfaceVisitor =
            new VisitorProductDetailSelectionProductInterface();

        /// <summary>
        /// The selection product interface attribute visitor.
        /// </summary>
        private readonly VisitorProductDetailSelectionProductInterfaceAttribute fSelectionProductInterfaceAttributeVisitor =
            new VisitorProductDetailSelectionProductInterfaceAttribute();


        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewProductDetailsLibrary" /> class.
        /// </summary>
        /// <param name="treeViewType">Type of the view.</param>
        /// <param name="rootObject">The root object.</param>
        internal TreeViewProductDetailsLibrary(TreeViewTypes treeViewType, IFentavexBase rootObject)
            : base(treeViewType, rootObject)
        { 
        }

        /// <inheritdoc />
        protected override object GetCellValue(string dataFieldName, object target)
        {
            // Cases are tested top to bottom and the first match wins, so a listed type that
            // derives from another listed type must stay above it. If ModuleIo were a ModuleBase,
            // moving its case below ModuleBase would send its cells to the module base visitor;
            // the same holds for SelectionProductInterfaceAttribute and AttributeBase.
            switch (target)
            {
                // Root nodes come from GetVisitorFolder, so the top level and any folder nodes are
                // handled by the folder visitor.
                case VisitorFolder item:
                    return fFolderVisitor.GetCellValue(TreeViewType, dataFieldName, item);
                case ModuleIo item:
                    return fModuleIoVisitor.GetCellValue(TreeViewType, dataFieldName, item);
                // Reached only by modules that did not match the ModuleIo case above.
                case ModuleBase item:
                    return fModuleBaseVisitor.GetCellValue(TreeViewType, dataFieldName, item);
                case SelectionProductInterface item:
                    return fSelectionProductInterfaceVisitor.GetCellValue(TreeViewType, dataFieldName, item);
                case SelectionProductInterfaceAttribute item:
                    return fSelectionProductInterfaceAttributeVisitor.GetCellValue(TreeViewType, dataFieldName, item);
                case AttributeBase item:
                    return fAttributeBaseVisitor.GetCellValue(TreeViewType, dataFieldName, item);
                case SelectionTypicalBase item:
                    return fSelectionTypicalBaseVisitor.GetCellValue(TreeViewType, dataFieldName, item);
                case ValueSet item:
                    return fValueSetVisitor.GetCellValue(TreeViewType, dataFieldName, item);
                // A node of any other type, including null, gets a null cell value.
                default:
                    return null;
            }
        }

        /// <inheritdoc />
        protected override IList GetChildObjects(object target)
        {
            // Uses the same type order as GetCellValue, so a node's children come from the same
            // visitor that supplies its cells.
            switch (target)
            {
                case VisitorFolder item:
                    return fFolderVisitor.GetChildObjects(TreeViewType, item);
                case ModuleIo item:
                    return fModuleIoVisitor.GetChildObjects(TreeViewType, item);
                case ModuleBase item:
                    return fModuleBaseVisitor.GetChildObjects(TreeViewType, item);
                case SelectionProductInterface item:
                    return fSelectionProductInterfaceVisitor.GetChildObjects(TreeViewType, item);
                case SelectionProductInterfaceAttribute item:
                    return fSelectionProductInterfaceAttributeVisitor.GetChildObjects(TreeViewType, item);
                case AttributeBase item:
                    return fAttributeBaseVisitor.GetChildObjects(TreeViewType, item);
                case SelectionTypicalBase item:
                    return fSelectionTypicalBaseVisitor.GetChildObjects(TreeViewType, item);
                case ValueSet item:
                    return fValueSetVisitor.GetChildObjects(TreeViewType, item);
                // No child list is supplied for a node of any other type or for null.
                default:
                    return null;
            }
        }

        /// <inheritdoc />
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            // Edits go to the same visitor as reads. There is no default branch, so a value set on
            // a node of any other type is dropped without error.
            switch (target)
            {
                case VisitorFolder item: 
                    fFolderVisitor.SetCellValue(TreeViewType, dataFieldName, item, value);
                    break;
                case ModuleIo item:
                    fModuleIoVisitor.SetCellValue(TreeViewType, dataFieldName, item, value);
                    break;
                case ModuleBase item:
                    fModuleBaseVisitor.SetCellValue(TreeViewType, dataFieldName, item, value);
                    break;
                case SelectionProductInterface item:
                    fSelectionProductInterfaceVisitor.SetCellValue(TreeViewType, dataFieldName, item, value);
                    break;
                case SelectionProductInterfaceAttribute item:
                    fSelectionProductInterfaceAttributeVisitor.SetCellValue(TreeViewType, dataFieldName, item, value);
                    break;
                case AttributeBase item:
                    fAttributeBaseVisitor.SetCellValue(TreeViewType, dataFieldName, item, value);
                    break;
                case SelectionTypicalBase item: 
                    fSelectionTypicalBaseVisitor.SetCellValue(TreeViewType, dataFieldName, item, value);
                    break;
                case ValueSet item:
                    fValueSetVisitor.SetCellValue(TreeViewType, dataFieldName, item, value);
                    break;
            }
        }

        /// <inheritdoc />
        protected override IList GetRootObjects(IFentavexBase rootObject)
        {
            // The tree's top level is the folder list rather than the domain objects themselves.
            // For example, a product root shows folders such as "Interfaces" and "I/O".
            return GetVisitorFolder(rootObject);
        }

        /// <summary>
        /// Get the visitor folder.
        /// </summary>
        /// <param name="target">The target.</param>
        internal static IList GetVisitorFolder(IFentavexBase target)
        {
            // Built as a List of VisitorFolder but returned as IList. A target that matches no
            // case, including null, returns this empty list rather than null.
            IList result = new List<VisitorFolder>();
            // IProduct is tested first, so an object that also implemented IModuleBase or
            // ISelectionProductInterface would get only the product folders.
            switch (target)
            {
                case IProduct _:
                    {
                        // These four folders are added for every product regardless of
                        // permissions, and always in this order, ahead of any module folders.
                        result.Add(new VisitorFolder(
                            "Interfaces",
                            EntityType.ProductInterface,
                            target));

                        result.Add(new VisitorFolder(
                            "Attributes",
                            EntityType.ProductAttribute,
                            target));

                        result.Add(new VisitorFolder(
                            "Value set",
                            EntityType.ValueSet,
                            target));

                        result.Add(new VisitorFolder(
                            "I/O",
                            EntityType.ModuleIo,
                            target));

                        // The user context is resolved on every call, so the permissions in force
                        // when the folders are built decide which module folders appear.
                        var session = ServiceLocator.Resolve<TypicalManager.Services.ICurrentUserContext>();

                        // Each module folder depends on its own permission. For example, a user
                        // holding only Documentation and SCADA gets six folders: Interfaces,
                        // Attributes, Value set, I/O, Document, Scada.
                        if (session.HasModulePermission(ModulePermission.Documentation))
                        {
                            result.Add(new VisitorFolder(
                                "Document",
                                EntityType.DocumentModule,
                                target));
                        }

                        if (session.HasModulePermission(ModulePermission.Logical_plc_dcs))
                        {
                            result.Add(new VisitorFolder(
                                "Logical",
                                EntityType.LogicalModule,
                                target));
                        }

                        if (session.HasModulePermission(ModulePermission.SCADA))
                        {
                            result.Add(new VisitorFolder(
                                "Scada",
                                EntityType.ScadaModule,
                                target));
                        }

                        if (session.HasModulePermission(ModulePermission.Electrical))
                        {
                            result.Add(new VisitorFolder(
                                "Electrical",
                                EntityType.ElectricalModule,
                                target));
                        }

                        break;
                    }
                // Every module gets an Attributes folder first. The nested switch then adds at
                // most one Typicals folder, whose entity type matches the kind of module.
                case IModuleBase _:
                    result.Add(new VisitorFolder(
                        "Attributes",
                        EntityType.ProductAttribute,
                        target));

                    // The first matching module interface wins. A module implementing none of the
                    // four keeps only its Attributes folder.
                    switch (target)
                    {
                        case IModuleScada _:
                            result.Add(new VisitorFolder(
                                "Typicals",
                                EntityType.TypicalScada,
                                target));

                            break;
                        case IModuleLogical _:
                            result.Add(new VisitorFolder(
                                "Typicals",
                                EntityType.TypicalLogical,
                                target));

                            break;
                        case IModuleElectrical _:
                            result.Add(new VisitorFolder(
                                "Typicals",
                                EntityType.TypicalElectrical,
                                target));

                            break;
                        case IModuleDocument _:
                            result.Add(new VisitorFolder(
                                "Typicals",
                                EntityType.TypicalDocument,
                                target));

                            break;
                    }

                    break;
                // A selected product interface gets a single folder for its attributes.
                case ISelectionProductInterface _:
                    result.Add(new VisitorFolder(
                        "Interface attributes",
                        EntityType.SelectionProductInterfaceAttribute,
                        target));

                    break;
            }

            // A new list is built on each call, so changes to one result never affect folders
            // returned earlier.
            return result;
        }
    }
}
