/*
 * Manages which project is active and keeps team-work state in line with it. Set is the core step:
 * it stores the new project in the shared data context and, only when the project's Oid actually
 * changes, moves the team-work slots and refreshes the team menu. SwitchActiveProject builds on
 * Set to also save the project's GlobalId in user settings. Casting to IFentavexOid requires every
 * project passed in to implement that interface.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Helpers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ProjectService2 : IProjectService
    {
        /// <summary>
        /// Holds the data context, team-work and settings services that every member here reads.
        /// </summary>
        public readonly ServiceContainer Services = new ServiceContainer();
        

        /// <summary>
        /// Progress for long operations is reported here, and callers see it only through the
        /// ProcessingProgress interface.
        /// </summary>
        private readonly ProgressController guiProgressController = new ProgressController();
        public IGuiProgressController ProcessingProgress => guiProgressController;


        public IProject ActiveProject => Services.DataContext.Project;


        public bool HasActiveProject => Services.DataContext.Project is not null;

        public IEnumerable<IProductStructureBase> GetAllProductStructureBasesFromProject(IProject project)
        {
            // A non-null project that is not a Project causes InvalidCastException at this cast.
            return GetAllProductStructureBasesFromProject((Project) project);
        }



        public IEnumerable<IProductStructureBase> GetProductStructureBasesByFilterStringInProject(string filterString,
                                                                                                 IProject project)
        {
            // The filter runs over the full list from the overload above.
            return GetAllProductStructureBasesFromProject(project).ByFilterString(filterString);
        }

    

        /// <summary>
        /// Both the team-work slot and the activity notifier are pointed at the same project Oid.
        /// </summary>
        public void EnsureTeamWorkDatabaseObjects(int projectOid)
        {
            Services.TeamWork
                          .SelectSlot(projectOid);

            Services.TeamActivityNotifier
                          .SetMemberSlot(projectOid);
        }


        public void Delete(IProject project)
        {
            // A project that is not a Project entity is ignored without any error.
            if (project is not Project projectEntity)
                return;

            ServiceLocator.Get<IProjectProductService>()
                          .LinkProjectProducts(projectEntity, guiProgressController);
        }


        public bool Set(IProject project)
        {
            // If the same reference is passed again, nothing is stored and false is returned.
            if (Services.DataContext.Project == project)
                return false;

            var previousProject = Services.DataContext.Project;
            int? previousOid = previousProject is null ? null : (int?)((IFentavexOid)previousProject).Oid;
            int? newOid = project is null ? null : (int?)((IFentavexOid)project).Oid;
            // The Oids are compared, not the references: previous Oid 5 and a new instance with
            // Oid 5 gives true, and null with null also gives true.
            bool sameProject = previousOid == newOid;

            // The context takes the new reference even when the Oid is the same, so it always ends
            // up holding the caller's instance.
            Services.DataContext.SetProject(project);

            if (sameProject)
                return false;


            // A null project passes a null Oid here, and the member-slot and recalculation steps
            // below are skipped.
            Services.TeamWork
                          .SetOptionalSlot(newOid);

            SharedProjectCache<TeamWorkMenuManager, ITeamActivityNotifier>.Instance
                         .NotifyMenuChanged();
            if (project is not null)
            {
                SharedProjectCache<TeamWorkMenuManager, ITeamActivityNotifier>.Instance
                             .SetMemberSlot(((IFentavexOid)project).Oid);
                Services.TeamWork
                              .ResetCalculation();
            }
            return true;
        }


        public void SwitchActiveProject(IProject project)
        {
            // The setting is saved only when Set reports a real change, and it is cleared to null
            // when the project is null.
            if (Set(project))
                Services.UserSettingsStore.SetSettingValue<Guid?>("ProjectInSession",
                                                              project is null ? null : (Guid?)((IFentavexOid)project).GlobalId,
                                                              null,
                                                              null);
        }


        public IProject GetActiveProjectInSession(Session session)
        {
            if (!HasActiveProject)
                return null;


            var sessionProvider = ActiveProject.AsSessionProvider();
            // A different session means the active object must be loaded again by Oid into the
            // caller's session; with no session provider, the active instance is returned as it
            // is.
            if (sessionProvider?.Session is not null)
                if (sessionProvider.Session != session)
                {
                    var project = Services.DataService.GetObjectInSessionByKey<Project>(((IFentavexOid)ActiveProject).Oid, session);
                    return project;
                }

            return ActiveProject;
        }
    }
}
