/*
 * Supplies tree view cells and children for I/O unit rows. Column values come from the unit itself
 * or, through null-conditional access, from its HardwareProduct, and the Coding column is the one
 * field written back. Children are returned for units that are IoUnit instances, whose IoChannels
 * become the next level of rows; other unit kinds get null.
 */
using System.Collections;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorIoPositionIoUnitBase : IVisitorTreeView<IoUnitBase>
    {
        #region IVisitorTreeView<IoUnitBase> Members

        /// <summary>
        /// When HardwareProduct is null, every hardware-based column returns null. For example,
        /// StructureId on a unit without hardware yields null rather than an exception.
        /// </summary>
        public object GetCellValue(TreeViewTypes type, string dataFieldName, IoUnitBase target)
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

                // These names return null here, the same as unknown names, so the I/O detail
                // columns stay blank on unit rows.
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
        /// Writes the Coding column after converting the value with ToStr. Any other field name is
        /// ignored without error.
        /// </summary>
        public void SetCellValue(TreeViewTypes type, string dataFieldName, IoUnitBase target, object value)
        {
            if (dataFieldName == "Coding")
            {
                target.Coding = value.ToStr();
            }
        }


        /// <summary>
        /// The as-cast gives null for an IoUnitBase that is not an IoUnit, and ?. then yields null
        /// instead of a list. An IoUnit returns its own IoChannels collection, not a copy.
        /// </summary>
        public IList GetChildObjects(TreeViewTypes type, IoUnitBase target)
        {
            return (target as IoUnit)?.IoChannels;
        }

        /// <summary>
        /// Throws NotSupportedException for every field, since units offer no cell validation.
        /// </summary>
        public void GetCellError(string dataFieldName, IoUnitBase target, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo errorInfo)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
