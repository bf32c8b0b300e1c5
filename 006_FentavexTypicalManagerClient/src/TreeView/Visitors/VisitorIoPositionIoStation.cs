/*
 * Supplies the tree view with the cell values and child rows of an IoStation node. GetCellValue
 * maps a column's data field name to a property of the station or of its HardwareProduct.
 * SetCellValue writes back the Coding column alone, and GetChildObjects hands the station's
 * IoUnitBases list to the tree as its child rows. Field names must match exactly, including case
 * and spaces, as in "External ref id".
 */
using System.Collections;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorIoPositionIoStation : IVisitorTreeView<IoStation>
    {
        #region IVisitorTreeView<IoStation> Members

        /// <summary>
        /// Hardware columns use null-conditional access, so a station with no HardwareProduct
        /// yields null for them instead of throwing. For example, ProductName on such a station
        /// returns null.
        /// </summary>
        public object GetCellValue(TreeViewTypes type, string dataFieldName, IoStation target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":

                    return target.TypeDisp;

                case "Name":

                    return target.Name;

                case "Position":

                    return target.Position;

                case "Coding":

                    return target.Coding;

                case "SequenceNumber":

                    return target.SequenceNumber;

                case "StructureId":

                    return target.HardwareProduct?.StructureId;

                case "TagId":

                    return target.HardwareProduct?.Tag.Id;

                case "ProductId":

                    return target.HardwareProduct?.Product?.Id;

                case "ProductName":

                    return target.HardwareProduct?.Product?.Name;

                case "ProductNameExtra":

                    return target.HardwareProduct?.Product?.ProductStructureBase.ProductNameExtra;

                case "ProductFullNameAsPath":

                    return target.HardwareProduct?.Product?.ProductStructureBase.ProductFullNameAsPath;

                case "TagCodeDescription":

                    return target.HardwareProduct?.Tag.CodeDescription;

                case "TagCodeDescriptionExtra":

                    return target.HardwareProduct?.Tag.CodeDescriptionExtra;

                case "FullTagCodeDescriptionAsPath":

                    return target.HardwareProduct?.Tag.FullCodeDescriptionAsPath;

                // These I/O, priority, lock and external reference columns, like any name not
                // listed, fall through to the null at the end, so those cells stay empty on
                // station rows.
                case "Priority":

                case "Lock":

                case "IoType":

                case "IoAddress":

                case "IoModuleFunction":

                case "Channel":

                case "IoSignalType":

                case "IoModuleName":

                case "IoSymbolic":

                case "IoTextItem":

                case "IoTerminal":

                case "IoAdditionalValue01":

                case "IoAdditionalValue02":

                case "IoAdditionalValue03":

                case "IoAdditionalValue04":

                case "IoAdditionalValue05":

                case "IoAdditionalValue06":

                case "IoAdditionalValue07":

                case "IoAdditionalValue08":

                case "IoAdditionalValue09":

                case "IoAdditionalValue10":

                case "External ref id":

                    break;
            }

            return null;
        }


        /// <summary>
        /// Every field other than Coding is ignored, so edits to other columns are not stored on
        /// the station. The value passes through ToStr before assignment.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IoStation target, object value)
        {
            if (dataFieldName == "Coding")
            {
                target.Coding = value.ToStr();
            }
        }


        /// <summary>
        /// The returned list is the station's own collection, not a copy, so anything that alters
        /// it alters the station.
        /// </summary>
        public IList GetChildObjects(TreeViewTypes type, IoStation target)
        {
            return target.IoUnitBases;
        }

        /// <summary>
        /// Stations offer no cell validation, so every call throws NotSupportedException.
        /// </summary>
        public void GetCellError(string dataFieldName, IoStation target, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo errorInfo)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
