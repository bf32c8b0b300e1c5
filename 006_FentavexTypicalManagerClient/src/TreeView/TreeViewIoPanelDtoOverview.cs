/*
 * Builds the I/O panel tree from wrapper objects held by an IoPanelProductDataSource rather than
 * from business objects. GetRootObjects calls ReadAll on the project, and the child and cell
 * lookups that follow read from that loaded data source. The roots are an optional hardware
 * folder, then module I/O wrappers, then project product wrappers, each group sorted by
 * SequenceNumber. A folder's children are the hardware product wrappers sorted by StructureId. A
 * wrapper's children are its module I/O children followed by its children of the same presentation
 * type.
 */
namespace Fentavex.TypicalManager.Client.TreeView
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using BusinessLayer.BusinessObjects;
    using Common.UI.Enums;
    using Interface.BusinessLayer.BusinessObject;
    using Interface.BusinessLayer.Service;
    using Interface.Enum;
    using Interface.PresentationLayer;
    using Interfaces;
    using Visitors;
    using DataSource;
    using Interface.BusinessLayer.Basic;
    using Interface.BusinessLayer.Enum;

    /// <summary>
    /// TreeView for I/O panel data transfert object overview
    /// </summary>
    public class TreeViewIoPanelDtoOverview : TreeViewIoPanel
    {
        /// <summary>
        /// Serves folder cells for every column except "StructureId". It is a separate instance
        /// from the private one in the base class.
        /// </summary>
        private readonly VisitorHardwareProductFolder fVisitorFolder;
        /// <summary>
        /// Filled by ReadAll in GetRootObjects; GetChildObjects reads hardware products and wrapper
        /// children through the wrappers it returns.
        /// </summary>
        private readonly IoPanelProductDataSource fProductDataSource;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="treeViewType">Type of the <see cref="TreeViewTypes"/></param>
        /// <param name="rootObject">The root object</param>
        internal TreeViewIoPanelDtoOverview(TreeViewTypes treeViewType, IFentavexBase rootObject)
            : this(treeViewType, rootObject, ServiceLocator.Get<IIoPanelService>())
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="treeViewType">Type of the <see cref="TreeViewTypes"/></param>
        /// <param name="rootObject">The root object</param>
        /// <param name="ioPanelService">I/O panel service</param>
        internal TreeViewIoPanelDtoOverview(TreeViewTypes treeViewType, IFentavexBase rootObject, IIoPanelService ioPanelService)
            : base(treeViewType, rootObject)
        {
            fVisitorFolder = new VisitorHardwareProductFolder();

            if (ioPanelService == null)
            {
                throw new ArgumentNullException(nameof(IIoPanelService));
            }

            fProductDataSource = new IoPanelProductDataSource();
        }

        /// <inheritdoc />
        protected override IList GetRootObjects(IFentavexBase rootObject)
        {
            var project = rootObject as Project;

            if (project == null)
            {
                throw new ArgumentNullException(nameof(Project));
            }

            var rootObjects = new List<object>();
            // Loads the project's data; the HasHardware and Get calls below read what this call
            // loaded.
            fProductDataSource.ReadAll(project);

            // The folder is added only when the data source reports hardware; its children are
            // supplied later by GetHardwareProducts.
            if (fProductDataSource.HasHardware())
            {
                rootObjects.Add(item: new VisitorFolder(name: "Hardware structure", EntityType.Product, rootObject));
            }

            // add child project products without spare I/O
            rootObjects.AddRange(fProductDataSource.GetProjectModuleIos().OrderBy(o => o.SequenceNumber));
            // The two groups are sorted separately and module I/Os are added first, so a module
            // I/O with SequenceNumber 5 still comes before a project product with SequenceNumber
            // 1.
            rootObjects.AddRange(fProductDataSource.GetProjectProducts().OrderBy(o => o.SequenceNumber));

            return rootObjects;
        }

        /// <inheritdoc />
        protected override object GetCellValue(string field, object target)
        {
            if (target is VisitorFolder folder)
            {
                // The StructureId column of a folder shows the folder's own name, such as
                // "Hardware structure", and does not go through the visitor.
                if (field == "StructureId")
                {
                    return folder.Name;
                }
                return fVisitorFolder.GetCellValue(TreeViewType, field, folder);
            }

            // Only IoPanelProductWrapper instances get product cells; any other target gives null.
            if (target is IoPanelProductWrapper productWrapper)
            {
                return GetProductCellValue(field, productWrapper);
            }

            return null;
        }

        private object GetProductCellValue(string field, IIoPanelProductWrapper product)
        {
            // Maps each column name to one wrapper property; an unknown column gives null.
            switch (field)
            {
                case "GuiPresentationType":
                    // Turns the presentation type into a display label; any type not listed gives
                    // an empty string.
                    switch (product.GuiPresentationType)
                    {
                        case GuiPresentationType.HardwareProduct:
                            return "Hardware product";
                        case GuiPresentationType.ProductStructureBase:
                            return "Project product";
                        case GuiPresentationType.IoModule:
                            return "Module I/O";
                        default:
                            return string.Empty;
                    }
                case Field_Name:
                    return product.Name;
                case "StructureId":
                    return product.StructureId;
                case "TagId":
                    return product.TagId;
                case "ProductId":
                    return product.ProductId;
                case "ProductNameTranslated":
                    return product.ProductNameTranslated;
                case "PanelName":
                    return product.PanelName;
                case "TagCodeDescription":
                    return product.TagCodeDescription;
                case "ProductNameExtra":
                    return product.ProductNameExtra;
                case Field_SequenceNumber:
                    return product.SequenceNumber;
                case "ModuleName":
                    return product.ModuleName;
                case "IoTypeName":
                    return product.IoTypeName;
                case "ModuleFunction":
                    return product.ModuleFunction;
                case "IoSymbolicName":
                    return product.IoSymbolicName;
                case "IoSignalTypeName":
                    return product.IoSignalTypeName;
                default:
                    return null;
            }
        }

        /// <inheritdoc />
        protected override IList GetChildObjects(object target)
        {
            switch (target)
            {
                case VisitorFolder:
                    // Any folder target gets the same hardware list, whichever folder is passed.
                    return fProductDataSource.GetHardwareProducts().OrderBy(x => x.StructureId).ToList();
                case IoPanelProductWrapper product:
                    // Module I/O children come first, then the same-type children; each part is
                    // sorted by SequenceNumber on its own.
                    return GetProjectModuleIoChildren(product).Concat(GetProjectProductChildren(product)).ToList();
            }

            // Any other target has no children and gets an empty list rather than null.
            return new ArrayList();
        }

        private IEnumerable<IoPanelProductWrapper> GetProjectProductChildren(IoPanelProductWrapper product)
        {
            // Keeps only children with the parent's own presentation type. For example, under a
            // project product this lists project product children and skips module I/O children,
            // which the other method supplies.
            var projectProducts = product.Children
                .Where(p => p.GuiPresentationType == product.GuiPresentationType)
                .OrderBy(o => o.SequenceNumber);
            return projectProducts;
        }

        private IEnumerable<IoPanelProductWrapper> GetProjectModuleIoChildren(IoPanelProductWrapper product)
        {
            // The parent check does not depend on the child. Under a module I/O parent it is false
            // for every child, so this returns nothing there, and that parent's module I/O
            // children come only from the same-type method.
            var ioModules = product.Children
                .Where(p => IsProductStructureBaseType(product) && p.GuiPresentationType == GuiPresentationType.IoModule)
                .OrderBy(o => o.SequenceNumber);
            return ioModules;
        }

        private bool IsProductStructureBaseType(IoPanelProductWrapper product)
        {
            // True for project product and hardware product parents, the only parents that list
            // module I/O children in the method above.
            return product.GuiPresentationType is GuiPresentationType.ProductStructureBase or GuiPresentationType.HardwareProduct;
        }
    }
}
