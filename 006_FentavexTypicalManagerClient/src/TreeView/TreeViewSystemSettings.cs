/*
 * Builds the flat list of top-level groups for the system settings tree. Each group is a
 * VisitorFolder with a caption from resources and a Tag holding its SystemOptionMainGroups value.
 * Only the Name column is filled, rows have no children, and edits are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.TreeView
{
    public class TreeViewSystemSettings : TreeViewCollection
    {
        #region Field

        /// <summary>
        /// GetCellValue compares the column name to this value. Any other column, or a row that is
        /// not a VisitorFolder, gets a null cell.
        /// </summary>
        private const string FieldName = "Name";

        #endregion

        #region Constructor

        internal TreeViewSystemSettings(TreeViewTypes treeViewType, IFentavexBase rootObject) : base(treeViewType, rootObject)
        {

        }

        #endregion

        #region Methods

        protected override object GetCellValue(string dataFieldName, object target)
        {
            VisitorFolder folder;

            if (dataFieldName == FieldName && (folder = target as VisitorFolder) != null)
            {
                return folder.Name;
            }

            return null;
        }

        protected override IList GetChildObjects(object target)
        {
            // No row has child objects, so the folders are the only level this class builds.
            return null;
        }

        protected override IList GetRootObjects(IFentavexBase rootObject)
        {
            // The current user's module permissions decide which of the first three folders
            // appear.
            var userRuleElement = ServiceLocator.Resolve<TypicalManager.Services.ICurrentUserContext>();
            List<IType> children = new List<IType>();

            // Folders are added in a fixed order: Electrical, Document, Report, then Article. For
            // example, a user with only Report permission gets two folders, Report and then
            // Article.
            if (userRuleElement.HasModulePermission(ModulePermission.Electrical))
            {
                string electricalCaption = Properties.Resources.GetString("Settings_Electrical");
                children.Add(new VisitorFolder(electricalCaption, EntityType.Unknown, null) { Tag = ApplicationSettingGroups.SystemOptionMainGroups.Electrical });
            }

            if (userRuleElement.HasModulePermission(ModulePermission.Documentation))
            {
                string documentCaption = Properties.Resources.GetString("Caption_Document");
                children.Add(new VisitorFolder(documentCaption, EntityType.Unknown, null) { Tag = ApplicationSettingGroups.SystemOptionMainGroups.Document });
            }

            if (userRuleElement.HasModulePermission(ModulePermission.Report))
            {
                string documentCaption = Properties.Resources.GetString("Menu_Library_Report");
                children.Add(new VisitorFolder(documentCaption, EntityType.Unknown, null) { Tag = ApplicationSettingGroups.SystemOptionMainGroups.Report });
            }

            // The Article folder has no permission check and is added for every user, so the list
            // is never empty.
            string caption = Properties.Resources.GetString("Menu_Library_Article");
            children.Add(new VisitorFolder(caption, EntityType.Unknown, null) { Tag = ApplicationSettingGroups.SystemOptionMainGroups.Article });

            return children;
        }

        /// <summary>
        /// The body is empty, so cell edits are discarded.
        /// </summary>
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {

        }

        #endregion
    }
}
