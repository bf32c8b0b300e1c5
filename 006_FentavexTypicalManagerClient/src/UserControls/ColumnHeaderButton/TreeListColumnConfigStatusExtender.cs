/*
 * Two header-button extenders that show the in-use refresh image and raise OnButtonClick with the
 * mouse arguments when that image is clicked. TreeListColumnConfigStatusExtender reacts only to
 * the column whose field name is exactly "Configuration status" and uses that text as its tooltip.
 * TreeListColumnLoadConfigExtender reacts to every column whose field name starts with
 * "Configuration::" and keeps the base tooltip of null.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.UserControls.ColumnHeaderButton {
    using DevExpress.XtraTreeList.Columns;
    using Interfaces.ColumnHeaderButton;
    using Properties;
    using System.Windows.Forms;
    using System.Drawing;

    public class TreeListColumnConfigStatusExtender : TreeListColumnButtonBaseExtender, ITreeListColumnConfigStatusExtender {
        #region Events
        public event System.EventHandler OnButtonClick;

        #endregion

        #region Properties

        protected override Bitmap Image => Resources.Update_in_use;

        #endregion

        /// <summary>
        /// Subscribers receive the MouseEventArgs as plain EventArgs; with no subscribers, nothing
        /// happens.
        /// </summary>
        protected override void HandleButtonClick(TreeListColumn column, MouseEventArgs e) {
            OnButtonClick?.Invoke(this, e);
        }

        protected override bool IsExtendedColumn(string columnFieldName) => columnFieldName == "Configuration status";

        protected override string ToolTip => "Configuration status";
    }
    }

namespace Fentavex.TypicalManager.Client.UserControls.ColumnHeaderButton {
    using DevExpress.XtraTreeList.Columns;
    using Interfaces.ColumnHeaderButton;
    using Properties;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class TreeListColumnLoadConfigExtender : TreeListColumnButtonBaseExtender, ITreeListColumnLoadConfigExtender {
        #region Events
        public event System.EventHandler OnButtonClick;
        #endregion

        #region Properties
        private string ColumnFieldName => "Configuration::";
        protected override Bitmap Image => Resources.Update_in_use;

        #endregion

        protected override void HandleButtonClick(TreeListColumn column, MouseEventArgs e) {
            OnButtonClick?.Invoke(this, e);
        }

        /// <summary>
        /// Prefix match, so "Configuration::A" and "Configuration::B" both qualify.
        /// </summary>
        protected override bool IsExtendedColumn(string columnFieldName) => columnFieldName.StartsWith(ColumnFieldName);
    }
}
