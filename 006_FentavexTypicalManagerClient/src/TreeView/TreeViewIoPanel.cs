namespace Fentavex.TypicalManager.Client.TreeView
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using BusinessLayer.BusinessObjects;
    using Common.UI.Enums;
    using Interface.BusinessLayer.BusinessObject;
    using Visitors;

    /// <summary>
    /// TreeView for I/O Panel
    /// </summary>
    public class TreeViewIoPanel : TreeViewCollection
    {
        /// <summary>
        /// Data field <see cref="ProductStructureBase.Name"/>
        /// </summary>
        public const string Field_Name = "Name";

        /// <summary>
        /// Data field Module.Function
        /// </summary>
        public const string Field_ModuleFunction = "Module.Function";

        /// <summary>
        /// Data field Tag.Id
        /// </summary>
        public const string Field_TagId = "Tag.Id";

        /// <summary>
        /// Data field Tag.CodeDescription
        /// </summary>
        public const string Field_TagCodeDescription = "Tag.CodeDescription";

        /// <summary>
        /// Data field Tag.CodeDescriptionExtra
        /// </summary>
        public const string Field_TagCodeDescriptionExtra = "Tag.CodeDescriptionExtra";

        /// <summary>
        /// Data field ProductId
        /// </summary>
        public const string Field_ProductId = "Product.Id";

        /// <summary>
        /// Data field Product.Name
        /// </summary>
        public const string Field_ProductName = "Product.Name";

        /// <summary>
        /// Data field Product.NameExtra
        /// </summary>
        public const string Field_ProductNameExtra = "Product.NameExtra";

        /// <summary>
        /// Data field panel
        /// </summary>
        public const string Field_Panel = "Panel";

        /// <summary>
        /// Data field I/O type
        /// </summary>
        public const string Field_IoType = "IoType";

        /// <summary>
        /// Data field IO signal type
        /// </summary>
        public const string Field_IoSignalType = "IoSignalType";

        /// <summary>
        /// Data field I/O description
        /// </summary>
        public const string Field_Description = "Description";

        /// <summary>
        /// Data field I/O symbolic name
        /// </summary>
        public const string Field_IoSymbolic = "IoSymbolic";

        /// <summary>
        /// Data field external reference id
        /// </summary>
        public const string Field_ExternalRefId = "ExternalRefId";

        /// <summary>
        /// Each visitor serves one kind of node, and the switches below pick the visitor by the
        /// target's runtime type.
        /// </summary>
        private readonly VisitorIoPanelProductStructureBase fProductStructureBaseVisitor = new();
        private readonly VisitorIoPanelModuleIo fModuleIoVisitor = new();

        /// <summary>
        /// This folder visitor is private to this class, so derived views that handle folders must
        /// create their own.
        /// </summary>
        private readonly VisitorHardwareProductFolder fVisitorFolder = new();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="treeViewType">Type of the <see cref="TreeViewTypes"/></param>
        /// <param name="rootObject">The root object</param>
        internal TreeViewIoPanel(TreeViewTypes treeViewType, Interface.BusinessLayer.Basic.IFentavexBase rootObject)
            : base(treeViewType, rootObject)
        {
        }

        /// <inheritdoc />
        protected override object GetCellValue(string dataFieldName, object target)
        {
            // C# takes the first matching case. An object that is both a ProductStructureBase and
            // an IModuleIo is handled by the product structure visitor.
            switch (target)
            {
                case VisitorFolder visitorFolder:

                    return fVisitorFolder.GetCellValue(TreeViewType, dataFieldName, visitorFolder);

                case ProductStructureBase productStructureBase:

                    return fProductStructureBaseVisitor.GetCellValue(TreeViewType, dataFieldName, productStructureBase);

                case IModuleIo moduleIo:

                    return fModuleIoVisitor.GetCellValue(TreeViewType, dataFieldName, moduleIo);

                default:

                    // An unknown target type gives a null cell value, so the cell shows nothing.
                    return null;
            }
        }

        /// <inheritdoc />
        protected override IList GetChildObjects(object target)
        {
            switch (target)
            {
                case VisitorFolder visitorFolder:

                    return fVisitorFolder.GetChildObjects(TreeViewType, visitorFolder);

                case ProductStructureBase productStructureBase:

                    return fProductStructureBaseVisitor.GetChildObjects(TreeViewType, productStructureBase);

                case IModuleIo moduleIo:

                    return fModuleIoVisitor.GetChildObjects(TreeViewType, moduleIo);
            }

            // An unknown target type gives an empty list rather than null, so the node simply has
            // no children.
            return new ArrayList();
        }

        /// <inheritdoc />
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            // Folders and unknown target types are not editable, so edits on them are dropped
            // without error.
            switch (target)
            {
                case ProductStructureBase productStructureBase:

                    fProductStructureBaseVisitor.SetCellValue(TreeViewType, dataFieldName, productStructureBase, value);
                    break;

                case IModuleIo moduleIo:

                    fModuleIoVisitor.SetCellValue(TreeViewType, dataFieldName, moduleIo, value);
                    break;
            }
        }

        /// <inheritdoc />
        protected override IList GetRootObjects(Interface.BusinessLayer.Basic.IFentavexBase rootObject)
        {
            // A null root also fails this pattern test, so null throws here as well.
            if (rootObject is not Project project)
            {
                throw new TypicalManager.Utils.Exceptions.TechnicalException("GetRootObjects, invalid IFentavexBase object");
            }

            var rootObjects = new List<Interface.BusinessLayer.Basic.IType>();

            // add hardware structure
            if (project.HardwareProducts.Any(HasProductWithoutSpareIo))
            {
                // The folder is added only when at least one hardware product is not spare I/O,
                // which avoids an empty folder. It is always the first root.
                rootObjects.Add(item: new VisitorFolder(name: "Hardware structure", Interface.BusinessLayer.Enum.EntityType.Product, rootObject));
            }

            // add child project products without spare I/O
            rootObjects.AddRange(collection: GetAllRootProjectProductForIoPanel(project));

            return rootObjects;
        }

        /// <summary>
        /// Returns the root <see cref="ProjectProduct"/> of the project which contain, in themselves or their children,
        /// a product that is no spare I/O.
        /// </summary>
        /// <param name="project">Project whose root project products are examined.</param>
        /// <returns>List of <see cref="ProjectProduct"/></returns>
        internal static IList<ProjectProduct> GetAllRootProjectProductForIoPanel(Project project)
        {
            // Only the root project products are filtered here, and each child level is filtered
            // again through the ProjectProduct overload.
            return GetAllProjectProductsForIoPanel(project.RootProjectProducts);
        }

        /// <summary>
        /// Gets the child products which contain, in themselves or their children, a product that is no spare I/O.
        /// </summary>
        /// <param name="projectProduct">Project product whose children are examined.</param>
        /// <returns>List of <see cref="ProjectProduct"/></returns>
        internal static IList<ProjectProduct> GetAllProjectProductsForIoPanel(ProjectProduct projectProduct)
        {
            return GetAllProjectProductsForIoPanel(projectProduct.Children);
        }

        /// <summary>
        /// The result keeps the input order. A product is kept whole if any entry of its
        /// GetAllNodesDown result passes HasProductWithoutSpareIo. An empty input gives an empty
        /// list.
        /// </summary>
        private static IList<ProjectProduct> GetAllProjectProductsForIoPanel(IEnumerable<ProjectProduct> originalCollection)
        {
            var result = new List<ProjectProduct>();

            foreach (ProjectProduct projectProduct in originalCollection)
            {
                if (projectProduct.GetAllNodesDown()
                    .Any(HasProductWithoutSpareIo))
                {
                    result.Add(item: projectProduct);
                }
            }

            return result;
        }

        /// <summary>
        /// An entry with no IProduct counts as having no real product, so a branch holding only
        /// such entries and spare I/O is hidden.
        /// </summary>
        internal static bool HasProductWithoutSpareIo(ProductStructureBase product)
        {
            IProduct singleProduct = product.Product;

            if (singleProduct == null)
            {
                return false;
            }

            return !singleProduct.IsSpare;
        }
    }
}
