/*
 * Supplies the tree-view cell text and children for DocumentTypical nodes. GetCellValue matches
 * the column's data field name against fixed strings. Each match reads a property of the node
 * itself, or follows the node's Typical into its ModuleDocument, Product, ProductStructureBase and
 * Tag chain. Any field it does not recognise gives null. The node is a read-only leaf: it has no
 * children, edits are dropped, and asking it for a cell error throws.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections;
using System.ComponentModel;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    class VisitorDocumentNavigationDocumentTypical : IVisitorTreeView<DocumentTypical>
    {

        public VisitorDocumentNavigationDocumentTypical()
        {
            

            #region Constructor Logic

            #endregion Constructor Logic
        }

        /// <summary>
        /// Only the Typical step has a null check, so a missing Typical gives null. The links after
        /// it (ModuleDocument, Product, ProductStructureBase, Tag) are read directly and must be
        /// set for those columns.
        /// </summary>
        public object GetCellValue(TreeViewTypes type, string dataFieldName, DocumentTypical target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":
                    {
                        // TypeDisp and SequenceNumber are read through the FentavexBase and
                        // FentavexOid views of the node, not through DocumentTypical members.
                        return (target as FentavexBase).TypeDisp;
                    }
                case "Name":
                    {
                        return target.Name;
                    }
                case "SequenceNumber":
                    {
                        return (target as FentavexOid).SequenceNumber;
                    }
                case "Description":
                    {
                        // The description comes from the Typical's own inner Typical, two levels
                        // below the node.
                        return target.Typical?.Typical.Description;
                    }
                // Both template columns always show an empty string rather than null, so these
                // cells appear blank.
                case "Template":
                case "TemplateTypical":
                    {
                        return string.Empty;
                    }
                case "DocumentLocation":
                    {
                        // This chain is null-checked at every step, including the target, so a
                        // missing location shows an empty cell and does not throw.
                        return target?.Typical?.LocationFormatLevelDocument?.Name;
                    }
                case "ModuleDocument.Name":
                    {
                        return target.Typical?.ModuleDocument.Name;
                    }
                case "ModuleDocument.Function":
                    {
                        return target.Typical?.ModuleDocument.Function;
                    }
                case "ModuleDocument.Product.ProductStructureBase.StructureId":
                    {
                        // The ?? turns a null from the target or Typical check into an empty
                        // string, so this is the only chained column that never returns null.
                        return target?.Typical?.ModuleDocument.Product.ProductStructureBase.StructureId ?? string.Empty;
                    }
                case "ModuleDocument.Product.Id":
                    {
                        return target.Typical?.ModuleDocument.Product.Id;
                    }
                case "ModuleDocument.Product.Name":
                    {
                        return target.Typical?.ModuleDocument.Product.Name;
                    }
                // The NameExtra column is read from ProductStructureBase.ProductNameExtra, not
                // from the Product itself.
                case "ModuleDocument.Product.NameExtra":
                    {
                        return target.Typical?.ModuleDocument.Product.ProductStructureBase.ProductNameExtra; ;
                    }
                case "ModuleDocument.Product.FullNameAsPath":
                    {
                        return target.Typical?.ModuleDocument.Product.ProductStructureBase.ProductFullNameAsPath;
                    }
                case "ModuleDocument.Product.ProductStructureBase.Tag.Id":
                    {
                        return target.Typical?.ModuleDocument.Product.ProductStructureBase.Tag.Id;
                    }
                case "ModuleDocument.Product.ProductStructureBase.Tag.CodeDescription":
                    {
                        return target.Typical?.ModuleDocument.Product.ProductStructureBase.Tag.CodeDescription;
                    }
                case "ModuleDocument.Product.ProductStructureBase.Tag.CodeDescriptionExtra":
                    {
                        return target.Typical?.ModuleDocument.Product.ProductStructureBase.Tag.CodeDescriptionExtra;
                    }
                case "ModuleDocument.Product.ProductStructureBase.Tag.FullCodeDescriptionAsPath":
                    {
                        return target.Typical?.ModuleDocument.Product.ProductStructureBase.Tag.FullCodeDescriptionAsPath;
                    }
            }
            // Data field names not matched above fall through to null.
            return null;
        }

        /// <summary>
        /// Edits from the tree are accepted and discarded, leaving the DocumentTypical unchanged.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, DocumentTypical target, object value)
        {
            return;
        }

        /// <summary>
        /// A fresh empty list is returned on each call, which marks the node as a leaf.
        /// </summary>
        public IList GetChildObjects(TreeViewTypes type, DocumentTypical target)
        {
            return new ArrayList();
        }

        /// <summary>
        /// This visitor provides no validation, so callers must not request cell errors for
        /// DocumentTypical nodes.
        /// </summary>
        public void GetCellError(string dataFieldName, DocumentTypical target, ErrorInfo errorInfo)
        {
            throw new NotSupportedException();
        }
    }
}
