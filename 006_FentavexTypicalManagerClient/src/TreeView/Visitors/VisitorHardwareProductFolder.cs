/*
 * Builds the level of the hardware product tree below a VisitorFolder whose Parent is a Project.
 * The folder's cells show only its TypeDisp and Name; edits are dropped and error lookup throws.
 * Its children are the project's hardware products, filtered by a rule picked from the tree type
 * and sorted by StructureId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorHardwareProductFolder : IVisitorTreeView<VisitorFolder>
    {
        public VisitorHardwareProductFolder()
        {
        }

        public object GetCellValue(TreeViewTypes type, string dataFieldName, VisitorFolder target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":
                    return target.TypeDisp;
                case "Name":
                    return target.Name;
                default:
                    return null;
            }
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, VisitorFolder target, object value)
        {
        }

        /// <summary>
        /// Every path that finds no project, no known tree type or no list returns an empty
        /// ArrayList and never null, so the tree always gets a list to enumerate.
        /// </summary>
        public IList GetChildObjects(TreeViewTypes type, VisitorFolder target)
        {
            if (target == null)
            {
                return new ArrayList();
            }

            IEnumerable<HardwareProduct> items = null;

            // Only these two types fill items. Any other tree type leaves it null and yields no
            // children.
            switch (type)
            {
                case TreeViewTypes.HardwareProductFolder:
                    items = (target.Parent as Project)
                        ?.HardwareProducts.Where(TreeViewIoPanel.HasProductWithoutSpareIo).ToList();
                    break;
                case TreeViewTypes.HardwareProductFolderConfiguration:
                    items = (target.Parent as Project)?.HardwareProducts.Where(HardwareProductHelper.IsHardware)
                        .ToList();
                    break;
            }

            if (items == null)
            {
                return new ArrayList();
            }

            // Sorts ascending by StructureId, so rows appear in that order whatever the order of
            // the project's list.
            return items.OrderBy(x => x.StructureId).ToList();
        }

        /// <summary>
        /// Throws NotSupportedException on every call.
        /// </summary>
        public void GetCellError(string dataFieldName, VisitorFolder target, ErrorInfo errorInfo)
        {
            throw new NotSupportedException();
        }
    }
}
