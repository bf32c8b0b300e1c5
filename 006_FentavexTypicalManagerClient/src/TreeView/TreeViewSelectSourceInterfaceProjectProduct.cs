/*
 * Supplies cells, children and roots for a tree of project products used to pick the source of a
 * product interface. Project product rows are handled by a lazily created VisitorProjectProduct
 * and selection product interface rows by TreeViewProductInterface. The roots are the whole
 * product tree below its top node, shown only when the current ProductInterface is selected
 * somewhere in it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView
{
    public class TreeViewSelectSourceInterfaceProjectProduct : TreeViewSelectSourceInterfaceBase
    {
        #region Field

        /// <summary>
        /// Stays null until first read through the TreeViewProjectProduct property.
        /// </summary>
        private VisitorProjectProduct fTreeViewProjectProduct;

        #endregion

        #region Constructor

        public TreeViewSelectSourceInterfaceProjectProduct(TreeViewTypes treeViewType, IFentavexBase rootObject) : base(treeViewType, rootObject)
        {
        }

        #endregion

        #region Propertiy

        private VisitorProjectProduct TreeViewProjectProduct => fTreeViewProjectProduct ?? (fTreeViewProjectProduct = new VisitorProjectProduct());

        #endregion

        #region Methods

        protected override object GetCellValue(string dataFieldName, object target)
        {
            // ProjectProduct is tested first, so an object that also implements
            // ISelectionProductInterface uses the project product visitor. Rows of any other type
            // get empty cells.
            if (target is ProjectProduct)
            {
                return TreeViewProjectProduct.GetCellValue(TreeViewType, dataFieldName, target);
            }

            if (target is ISelectionProductInterface)
            {
                return TreeViewProductInterface.GetCellValue(TreeViewType, dataFieldName, target);
            }

            return null;
        }

        protected override IList GetChildObjects(object target)
        {
            if (target is ProjectProduct)
            {
                return TreeViewProjectProduct.GetChildObjects(TreeViewType, target);
            }

            // Only project products expand; every other row is a leaf.
            return new ArrayList();
        }

        protected override IList GetRootObjects(IFentavexBase rootObject)
        {
            ProjectProduct projectProduct = rootObject as ProjectProduct;

            if (projectProduct == null)
            {
                return new List<ProjectProduct>();
            }

            // A nested product is swapped for its top node, so the tree starts at the root however
            // deep the given product sits.
            if (projectProduct.Parent != null)
            {
                projectProduct = projectProduct.GetRootNode();
            }

            Project.GetInstance().Client.IsTreeViewProjectProductUseRule(projectProduct);


            // The list stays empty unless some node has a business instance product with a
            // selected entry that points at the current ProductInterface.
            if (projectProduct.GetAllNodesDown().Where(x => x.BusinessInstanceProduct != null).Any(x => x.BusinessInstanceProduct.SelectionProductInterfaces.Any(y => y.Selected && y.ProductInterface == ProductInterface)) == false)
            {
                return new List<ProjectProduct>();
            }

            return projectProduct.GetAllNodesDown();
        }

        #endregion
    }
}
