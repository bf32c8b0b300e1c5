/*
 * Supplies cell values and children for IO rows in the product detail tree view. Every
 * GetCellValue call first resolves the row's IO through GetCorrectModuleIo. When a product was
 * passed to the constructor, that method looks up the product's IO with the same DefinitionId and
 * Function, and all columns are read from it. Otherwise, or when nothing matches, the row's own IO
 * is read. Children come from TreeViewProductDetailsLibrary.GetVisitorFolder, for the Libraries
 * tree only.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorProductDetailModuleIo : IVisitorTreeView<IModuleIo>
    {

        /// <summary>
        /// Contains the product of the ModuleIo shown in detail
        /// </summary>
        private readonly IProduct fProduct;

        /// <summary>
        /// Default constructor
        /// </summary>
        public VisitorProductDetailModuleIo()
        { }

        /// <summary>
        /// Constructor with product definition
        /// </summary>
        /// <param name="product">Product definition</param>
        internal VisitorProductDetailModuleIo(IProduct product)
        {
            fProduct = product;
        }


        /// <since>1.1.0.12</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.GetCellValue" />
        public object GetCellValue(TreeViewTypes type, string dataFieldName, IModuleIo target)
        {
            // Resolved before the switch, so even columns that return null pay for the lookup in
            // the product's IO list.
            IModuleIo correctModuleIo = GetCorrectModuleIo(target);
            switch (dataFieldName)
            {
                // nameof is evaluated at compile time to "TypeDisp", so naming the case through
                // correctModuleIo reads nothing from it.
                case nameof(correctModuleIo.TypeDisp):
                    return correctModuleIo.TypeDisp;

                case nameof(correctModuleIo.Name):
                    return correctModuleIo.Name;

                // The column name ProjectSelected differs from the property it reads, Selected.
                case "ProjectSelected":
                    return correctModuleIo.Selected;

                case nameof(correctModuleIo.Function):
                    return correctModuleIo.Function;

                case nameof(correctModuleIo.Description):
                    return correctModuleIo.Description;

                case "IoLink":
                // The module base visitor fills these columns for modules linked to an IO; on an
                // IO row they carry no value.
                case "IoFunction":
                    // Return null anyway.
                    return null;

                case nameof(correctModuleIo.SequenceNumber):
                    return correctModuleIo.SequenceNumber;

                case nameof(correctModuleIo.IoSymbolic):
                    // Shows the symbolic's Name, or null when the IO has none.
                    return correctModuleIo.IoSymbolic?.Name;

                case "IoText":
                    return correctModuleIo.IoTextItem?.LanguageValue;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Get the correct version of the ModuleIo that is in the actual product detail.
        /// </summary>
        /// <param name="target">Traget ModuleIo</param>
        /// <returns>Correct ModuleIo</returns>
        private IModuleIo GetCorrectModuleIo(IModuleIo target)
        {
            // Unlike the module base version, a missing product returns the target itself, so the
            // row still shows its own data.
            if (target == null || fProduct == null)
            {
                return target;
            }

            // Example: the target has DefinitionId 3 and Function "Out". A product IO with
            // DefinitionId 3 and Function "Out" replaces it. One with DefinitionId 3 and Function
            // "In" does not, and the target stays.
            return fProduct.ModuleIos.FirstOrDefault(x => x.DefinitionId == target.DefinitionId &&
                                                          x.Function.EqualsIgnoreCase(target.Function)) ?? target;
        }

        /// <since>1.1.0.12</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.SetCellValue" />
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IModuleIo target, object value) { }

        /// <since>1.1.0.12</since>
        /// <seealso cref="Fentavex.TypicalManager.Client.TreeView.TreeView.IVisitorTreeView{T}.GetChildObjects" />
        public IList GetChildObjects(TreeViewTypes type, IModuleIo target)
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
        public void GetCellError(string dataFieldName, IModuleIo target, ErrorInfo errorInfo)
        {
            throw new NotSupportedException();
        }
    }
}
