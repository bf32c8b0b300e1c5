using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Extensions;
using Fentavex.TypicalManager.DevExpressComponent;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.TreeView
{
    /// <summary>
    ///     Tree view for the products.
    /// </summary>
    public class TreeViewProduct : TreeViewCollection
    {
        /// <summary>
        /// The field Id.
        /// </summary>
        public const string Field_Id = "Id";

        /// <summary>
        /// The field name.
        /// </summary>
        public const string Field_Name = "Name";

        /// <summary>
        /// The field name extra.
        /// </summary>
        public const string Field_NameExtra = "NameExtra";

        /// <summary>
        /// THe field description.
        /// </summary>
        public const string Field_Description = "Description";

        /// <summary>
        /// The field structure code.
        /// </summary>
        public const string Field_StructureCode = "StructureCode";

        /// <summary>
        /// The field structure Id.
        /// </summary>
        public const string Field_StructureId = "StructureId";

        /// <summary>
        /// The field tag code description.
        /// </summary>
        public const string Field_TagCodeDescription = "TagCodeDescription";

        /// <summary>
        /// The field tag code description extra.
        /// </summary>
        public const string Field_TagCodeDescriptionExtra = "TagCodeDescriptionExtra";

        /// <summary>
        /// The field tag code.
        /// </summary>
        public const string Field_TagCode = "TagCode";

        /// <summary>
        /// The field group.
        /// </summary>
        public const string Field_Group = "Group";

        /// <summary>
        /// The field sub group.
        /// </summary>
        public const string Field_SubGroup = "SubGroup";

        /// <summary>
        /// THe field enabled.
        /// </summary>
        public const string Field_Enabled = "Enabled";

        /// <summary>
        /// The visitor.
        /// </summary>
        private readonly VisitorLibraryProducts fTreeViewLibraryProduct = new VisitorLibraryProducts();

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewProduct" /> class.
        /// </summary>
        /// <param name="treeViewType">Type of the view.</param>
        /// <param name="rootObject">The root object.</param>
        internal TreeViewProduct(TreeViewTypes treeViewType, IFentavexBase rootObject)
            : base(treeViewType, rootObject)
        {
        }

        /// <inheritdoc />
        protected override object GetCellValue(string dataFieldName, object target)
        {
            // Only LibraryProduct rows have cell values here; any other target yields null. The
            // current TreeViewType is passed so the one visitor instance can serve each view type
            // this class is built with.
            return target is LibraryProduct item ? fTreeViewLibraryProduct.GetCellValue(TreeViewType, dataFieldName, item) : null;
        }

        /// <inheritdoc />
        protected override IList GetChildObjects(object target)
        {
            // Children come from the visitor only for a LibraryProduct; any other object gets
            // null.
            return target is LibraryProduct item ? fTreeViewLibraryProduct.GetChildObjects(TreeViewType, item) : null;
        }

        /// <inheritdoc />
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            // Edits on anything other than a LibraryProduct are dropped without an error.
            if (target is LibraryProduct item)
            {
                fTreeViewLibraryProduct.SetCellValue(TreeViewType, dataFieldName, item, value);
            }
        }

        /// <inheritdoc />
        protected override IList GetRootObjects(IFentavexBase rootObject)
        {
            // The root must be a CompanyStandard. For any other type the as cast gives null and
            // the next line throws a NullReferenceException.
            CompanyStandard companyStandard = rootObject as CompanyStandard;
            // The rows are the list returned by the standard's LibraryProducts property.
            return companyStandard.LibraryProducts;
        }

        /// <inheritdoc />
        protected override void GetCellError(string dataFieldName, object target, ErrorInfo info)
        {
            // Only LibraryProduct rows report errors; for other targets info is left as it was
            // passed in. Unlike the other visitor calls, no TreeViewType is passed here, so error
            // checks cannot vary by view type.
            if (target is LibraryProduct item)
            {
                fTreeViewLibraryProduct.GetCellError(dataFieldName, item, info);
            }
        }
    }
}
