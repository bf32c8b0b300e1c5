using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using System.Collections;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.TreeView
{
    /// <summary>
    /// Defines a interface for the base class used to build Project details tree view and reference details tree view.
    /// </summary>
    public interface ITreeViewProductDetailsBase : ITreeViewCollection, DevExpress.XtraTreeList.TreeList.IVirtualTreeListData
    {
        /// <summary>
        /// Initializes the tree view with the specified library product.
        /// </summary>
        void Initialize(ILibraryProduct libraryProduct);
    }

    /// <summary>
    /// Defines a visitor interface for the Objektart Folders under a library
    /// </summary>
    public interface IVisitorFolder : Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IType
    {
        /// <summary>
        /// Gets or sets the name.
        /// Name of folder
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the parent.
        /// Parent redundant info Library
        /// </summary>
        /// <value>The parent.</value>
        Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase Parent { get; set; }

        /// <summary>
        /// Gets the type.
        /// Objektart Folder
        /// </summary>
        /// <value>The type.</value>
        EntityType Type { get; }

        /// <summary>
        /// Gets or sets the tree collection.
        /// Collection of visitorobject, for the view
        /// </summary>
        /// <value>The tree collection.</value>
        IList TreeCollection { get; set; }

        /// <summary>
        /// Gets or sets the tag.
        /// Tag to Objektart Model
        /// </summary>
        /// <value>The tag.</value>
        object Tag { get; set; }

        /// <summary>
        /// Gets a value indicating whether [show folder].
        /// Folders are not to show in attributeview
        /// </summary>
        /// <value><c>true</c> if [show folder]; otherwise, <c>false</c>.</value>
        bool ShowFolder { get; }
    }
}
