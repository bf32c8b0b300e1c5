/*
 * Supplies cell values for module rows in the product detail tree view and fills the IO columns
 * from the module's linked ModuleIo. fProduct is set only by the one-argument constructor. It lets
 * GetCorrectModuleIo swap the linked IO for the matching entry in that product's ModuleIos, so the
 * IO columns show the product's version. Without a product the IO columns are null. When no entry
 * matches, the linked IO itself is shown. Children come from
 * TreeViewProductDetailsLibrary.GetVisitorFolder, for the Libraries tree only.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorProductDetailModuleBase : IVisitorTreeView<IModuleBase>
    {
        /// <summary>
        /// Contains the product of the ModuleBase shown in detail
        /// </summary>
        private readonly IProduct fProduct;

        /// <summary>
        /// Leaves fProduct null, so GetCorrectModuleIo returns null and every IO column reads null.
        /// </summary>
        internal VisitorProductDetailModuleBase()
        { }
        /// <summary>
        /// Constructor with product definition
        /// </summary>
        /// <param name="product">Product definition</param>
        internal VisitorProductDetailModuleBase(IProduct product)
        {
            fProduct = product;
        }

        /// <since>1.1.0.12</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.GetCellValue" />
        public object GetCellValue(TreeViewTypes type, string dataFieldName, IModuleBase target)
        {
            switch (dataFieldName)
            {
                case nameof(target.TypeDisp):
                    return target.TypeDisp;

                case nameof(target.Name):
                    return target.Name;

                case nameof(target.Description):
                    return target.Description;

                case "IoLink":
                    // Each IO column calls GetCorrectModuleIo again, so filling all four IO cells
                    // of a row searches the product's IO list four times. The ?. operator turns a
                    // missing IO into a null cell.
                    return GetCorrectModuleIo(target)?.Name;

                case "IoSymbolic":
                    return GetCorrectModuleIo(target)?.IoSymbolic?.Name;

                case "IoFunction":
                    return GetCorrectModuleIo(target)?.Function;

                case "IoText":
                    return GetCorrectModuleIo(target)?.IoTextItem?.LanguageValue;

                case nameof(target.Function):
                    return target.Function;

                case nameof(target.SequenceNumber):
                    return target.SequenceNumber;

                default:
                    // Unknown columns yield null instead of throwing, so this visitor tolerates
                    // columns it does not handle.
                    return null;
            }
        }

        /// <summary>
        /// Get the correct version of the ModuleIo that is in the actual product detail.
        /// </summary>
        /// <param name="target">Traget ModuleBase</param>
        /// <returns>Correct ModuleIo</returns>
        private IModuleIo GetCorrectModuleIo(IModuleBase target)
        {
            // Returns null in three cases: the module is not an ILinkedIO, it links no IO, or no
            // product was given.
            if (target is not ILinkedIO linkedIo || linkedIo.ModuleIo == null || fProduct == null)
            {
                return null;
            }

            // A match needs an equal DefinitionId and a Function equal under EqualsIgnoreCase.
            // Example: the module links an IO with DefinitionId 7 and Function "B". If the product
            // holds IOs (7, "A") and (7, "B"), the second is returned. If it holds only (7, "A"),
            // the linked IO is returned as is.
            return fProduct.ModuleIos.FirstOrDefault(
                io => io.DefinitionId == linkedIo.ModuleIo.DefinitionId &&
                        io.Function.EqualsIgnoreCase(linkedIo.ModuleIo.Function)) ?? linkedIo.ModuleIo;
        }

        /// <since>1.1.0.12</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.SetCellValue" />
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IModuleBase target, object value) { }

        /// <since>1.1.0.12</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.GetChildObjects" />
        public IList GetChildObjects(TreeViewTypes type, IModuleBase target)
        {
            if (type == TreeViewTypes.Libraries)
            {
                return TreeViewProductDetailsLibrary.GetVisitorFolder(target);
            }

            return new ArrayList();
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        public void GetCellError(string dataFieldName, IModuleBase target, ErrorInfo errorInfo)
        {
            throw new NotSupportedException();
        }
    }
}
