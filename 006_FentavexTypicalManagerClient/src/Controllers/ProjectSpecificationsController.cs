/*
 * Adapts an attribute properties controller to show project specifications. Its grid first holds
 * all project specifications and switches to the parent project's attributes whenever the parent
 * changes.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class ProjectSpecificationsController : MasterDetailController<IProject>, IProjectSpecificationsController
    {
        private IAttributePropertiesController AttributeValueController { get; }
        private IProjectService ProjectService { get; }

        public ProjectSpecificationsController(IAttributePropertiesController attributeValueController, IProjectService projectService) : base(UserPermission.ProjectSpecifications)
        {
            AttributeValueController = IsNotNull(attributeValueController, nameof(IAttributePropertiesController));
            ProjectService = IsNotNull(projectService, nameof(IProjectService));

            AttributeValueController.ReadOnly = !BusinessServices.User.HasPermission(UserPermission.ProjectData); // show but in ReadOnly mode without project data authorization
        }

        /// <summary>
        /// Every read fetches the properties control and reloads it with all project
        /// specifications, so each access discards whatever the grid showed before.
        /// </summary>
        public IBaseGridUC BaseGridUC
        {
            get
            {
                IBaseGridUC uc = AttributeValueController.GetPropertiesUC();
                AttributeValueController.RefreshData(ProjectService.GetAllProjectSpecifications(true));
                return uc;
            }
        }

        public void RefreshAllValueAsObjectCells ()
        {
            AttributeValueController.RefreshAllValueAsObjectCells();
        }

        protected override void OnParentEntityChanged(IProject parentEntity)
        {
            // With a null parent or null attributes, the grid keeps showing its previous data.
            if (parentEntity?.Attributes == null)
            {
                return;
            }
            AttributeValueController.RefreshData(parentEntity.Attributes);
        }
    }
}
