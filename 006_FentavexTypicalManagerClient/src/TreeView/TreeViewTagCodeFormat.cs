/*
 * Shows the items of a TagCodeFormat as an editable tree. GetRootObjects lists the format's items.
 * Every cell read, write, error check and child lookup on a TagCodeFormatItem is passed to one
 * VisitorTagCodeFormatItem, along with the tree's TreeViewType wherever the visitor takes it. Rows
 * of other types get no value and no children, and writes or error checks on them are ignored.
 */
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.TreeView
{
    public class TreeViewTagCodeFormat : TreeViewCollection
    {
        public const string Field_Code = "Code";
        public const string Field_DescriptionPreFix = "DescriptionPrefix_";
        /// <summary>
        /// A single visitor handles reads, writes, validation and children for every
        /// TagCodeFormatItem row.
        /// </summary>
        private readonly VisitorTagCodeFormatItem fVisitorTagCodeFormatItem = new VisitorTagCodeFormatItem();

        internal TreeViewTagCodeFormat(TreeViewTypes treeViewType,
            IFentavexBase rootObject) : base(treeViewType, rootObject)
        {
        }

        protected override object GetCellValue(string dataFieldName,
            object target)
        {
            return target is TagCodeFormatItem
                ? fVisitorTagCodeFormatItem.GetCellValue(TreeViewType,
                    dataFieldName,
                    (TagCodeFormatItem)target)
                : null;
        }

        protected override IList GetChildObjects(object target)
        {
            // Targets that are not items yield null here, not an empty list.
            return target is TagCodeFormatItem
                ? fVisitorTagCodeFormatItem.GetChildObjects(TreeViewType,
                    (TagCodeFormatItem)target)
                : null;
        }

        protected override IList GetRootObjects(IFentavexBase rootObject)
        {
            // A root that is not a TagCodeFormat gives null instead of throwing, and ToList copies
            // the items into a new list.
            return (rootObject as TagCodeFormat)?.TagCodeFormatItems.ToList();
        }

        protected override void SetCellValue(string dataFieldName,
            object target,
            object value)
        {
            // Values written to anything other than a TagCodeFormatItem are dropped without
            // notice.
            if (target is TagCodeFormatItem targetFormatItem)
            {
                fVisitorTagCodeFormatItem.SetCellValue(TreeViewType,
                    dataFieldName,
                    targetFormatItem,
                    value);
            }
        }

        protected override void GetCellError(string dataFieldName,
            object target,
            DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // The visitor's error check takes no TreeViewType, so the result depends only on the
            // field name and the item; for other targets, info is left untouched.
            if ((target is TagCodeFormatItem))
            {
                fVisitorTagCodeFormatItem.GetCellError(dataFieldName,
                    (TagCodeFormatItem)target,
                    info);
            }
        }
    }
}
