/*
 * Shows the manufacturer groups that value sets use. Each row has an unbound lookup column holding
 * the manufacturer group link chosen for the current parent project. Reading that column asks the
 * project service for the project's selected manufacturer. Writing it links the chosen link to the
 * project, or unlinks the current selection when the value is cleared, and then saves. When the
 * editor opens, its list is narrowed to the focused group's own links. A parent change only
 * refreshes the grid so the column is read again.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class ProjectManufacturerController : MasterDetailController<IProject>, IProjectManufacturerController
    {
        public IBaseGridUC BaseGridUC { get; }

        /// <summary>
        /// Held lazily, so the service is resolved only on the first Value access, which happens
        /// when a link cell is read or written.
        /// </summary>
        private Lazy<IProjectService> ProjectService { get; }

        public ProjectManufacturerController(Lazy<IProjectService> projectService) : base(UserPermission.ProjectManufacturer)
        {
            ProjectService = IsNotNull(projectService, nameof(IProjectService));

            IManufacturerGroupService manufacturerGroupService = ServiceLocator.Get<IManufacturerGroupService>();
            // Copy, delete and create buttons are hidden, so rows can only have their link edited.
            BaseGridUC = new BaseGridUC(GuiView.MainForm)
            {
                ShowCopyingButton = false,
                ShowDeletingButton = false,
                ShowCreateNewButton = false
            };
            // The group list is fetched once, here, and later parent changes do not reload it.
            BaseGridUC.GridController.Configure(manufacturerGroupService.GetUsedByValueSets(), GetDisplayFields());
            SetTags(BaseGridUC);
            SetDelegates(BaseGridUC);
            BaseGridUC.OnMainShownEditor += ManufacturersOnMainShownEditor;
            BaseGridUC.GridController.DoCustomUnboundColumnData += ManufacturersOnCustomUnboundColumnData;
        }
        /// <summary>
        /// Field name of the unbound lookup column. GetDisplayFields, the editor-shown handler and
        /// the unbound-data handler all compare against it, so it must stay the same in all three.
        /// </summary>
        private const string ManufacturerGroupLinkName = "ManufacturerGroupLink!";

        protected override void OnParentEntityChanged(IProject parentEntity)
        {
            // Refreshing the data makes the grid ask for the unbound values again, now with the
            // new ParentEntity.
            BaseGridUC.GridView.RefreshData();
        }

        private static string GetUIString(string name) => Fentavex.TypicalManager.Client.Properties.Resources.GetString(name);

        private System.Collections.Generic.List<GridField> GetDisplayFields()
        {
            string manufacturerGroupColumnName = GetUIString("Gridheader_ManufacturerGroupName");
            string discriptionColumnName = GetUIString("Gridheader_Description");
            string manufacturerGroupLinkColumnName = GetUIString("Gridheader_ManufacturerName");

            // The column's default lookup holds every link from the service. ManufacturerName is
            // both the display field and the only listed column, with no blank row and with search
            // enabled.
            IEnumerable<IManufacturerGroupLink> manufacturerGroupLinks = ServiceLocator.Get<IManufacturerGroupService>().GetLinks();
            List<string> columnNames = new List<string> { "ManufacturerName" };

            return new System.Collections.Generic.List<GridField>
            {
                new GridField(typeof(string), nameof(ManufacturerGroup.Name), manufacturerGroupColumnName),
                new GridField(typeof(string), nameof(ManufacturerGroup.Description), discriptionColumnName),
                new GridField(typeof(UnboundColumnType), ManufacturerGroupLinkName, manufacturerGroupLinkColumnName, !HasUserPermission, ColumnSortOrder.None, GridFieldDisplayFieldType.Lookup){
                        Lookup = new GridFieldLookupData(manufacturerGroupLinks, null, columnNames[0], columnNames, hasBlankRow: false, allowSearch: true)
                    },
            };
        }

        /// <summary>
        /// When an editor opens on the link column, its data source is replaced with the focused
        /// ManufacturerGroup's own links, so each row offers only its group's links. It becomes
        /// null when the focused row is not a ManufacturerGroup.
        /// </summary>
        private static void ManufacturersOnMainShownEditor(object sender, EventArgs e)
        {
            if (sender is GridView view && view.FocusedColumn.FieldName == ManufacturerGroupLinkName)
            {
                LookUpEdit lookUp = view.ActiveEditor as LookUpEdit;
                if (lookUp != null)
                {
                    ManufacturerGroup row = view.GetRow(view.FocusedRowHandle) as ManufacturerGroup;
                    lookUp.Properties.DataSource = row?.ManufacturerGroupLinks;
                }
            }
        }

        /// <summary>
        /// Only the link column is handled. On read, a row that is not a ManufacturerGroup shows
        /// null. On write, a value that is not an IManufacturerGroupLink becomes null, which leads
        /// to an unlink.
        /// </summary>
        private void ManufacturersOnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName != ManufacturerGroupLinkName)
            {
                return;
            }
            ManufacturerGroup row = e.Row as ManufacturerGroup;
            if (e.IsGetData)
            {
                e.Value = row != null ? GetSelectedProjectManufacturer(row, ParentEntity) : null;
            }
            else
            {
                IManufacturerGroupLink value = e.Value as IManufacturerGroupLink;
                LinkManufacturerToProject(ParentEntity, row, value);
            }
        }

        private IManufacturerGroupLink GetSelectedProjectManufacturer(IManufacturerGroup manufacturerGroup, IProject selectedProject)
        {
            IProjectManufacturerGroupLink selectedManufacturer = ProjectService.Value.GetSelectedManufacturer(manufacturerGroup, selectedProject);

            // Null when the service reports no selected manufacturer for this group and project.
            IManufacturerGroupLink selectedManufacturerGroupLink = selectedManufacturer?.ManufacturerGroupLink;
            
            return selectedManufacturerGroupLink;
        }

        /// <summary>
        /// A non-null link is linked to the project. A null link unlinks whatever the service
        /// reports as currently selected for this group. Every edit is saved at once through
        /// DoSaveAll.
        /// </summary>
        private void LinkManufacturerToProject(IProject project, IManufacturerGroup manufacturerGroup, Interface.BusinessLayer.Basic.ILinked manufacturerGroupLink)
        {
            if (manufacturerGroupLink != null)
            {
                BusinessServices.Linker.Link(project, manufacturerGroupLink);
            }
            else
            {
                BusinessServices.Linker.UnLink(project, ProjectService.Value.GetSelectedManufacturer(manufacturerGroup, project));
            }
            DoSaveAll();
        }
    }
}
