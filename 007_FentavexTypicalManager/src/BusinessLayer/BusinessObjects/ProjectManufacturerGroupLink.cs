/*
 * Stores a link that places a manufacturer group link inside a project. Its manufacturer group and
 * manufacturer are read through that stored link rather than kept here. Both references are XPO
 * associations, and the project acts as the owner, so OwnerDefinitionId comes from the project's
 * DefinitionId. In a transfer, TransferFields only carries over the manufacturer group link
 * reference. On deletion, the base handling runs first and then the object is detached from its
 * links.
 */
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class ProjectManufacturerGroupLink :
        FentavexOid,
        IProjectManufacturerGroupLink
    {
        /// <summary>
        /// A text presentation of the type of this class.
        /// </summary>
        private const string TYPE_DISPLAY_STRING = "ProjectManufacturerGroupLink";

        /// <summary>
        /// A meager 9 character string presentation of the type for this class.
        /// </summary>
        private const string TYPE_ID_STRING = "PRMFGRLINK";

        /// <summary>
        /// This is the many side of the "ManufacturerGroupLink-ProjectManufacturerGroupLink"
        /// association, stored in the "ManufacturerGroupLink" column.
        /// </summary>
        [Persistent("ManufacturerGroupLink")]
        [Association("ManufacturerGroupLink-ProjectManufacturerGroupLink")]
        private ManufacturerGroupLink fManufacturerGroupLink;
        
        /// <summary>
        /// This is the many side of the "Project-ProjectManufacturerGroupLink" association; this
        /// project is also what GetOwner returns.
        /// </summary>
        [Association("Project-ProjectManufacturerGroupLink")]
        [Persistent("Project")]
        private Project fProject;

        /// <summary>
        /// Called by Session when a new object is created.
        /// Internal so the only the factory can create the bo.
        /// </summary>
        /// <param name="session"></param>
        internal ProjectManufacturerGroupLink(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// Called by the factory in the transfer mechanism. 
        /// This internal constructor created the copy.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="source"></param>
        /// <param name="ti"></param>
        internal ProjectManufacturerGroupLink(Session session, ProjectManufacturerGroupLink source,
            ITransferInfo ti) : base(session, source, ti)
        {
        }

        #region Implement IBusinessObject interface

        public override string TypeDisp
        {
            get { return TYPE_DISPLAY_STRING; }
        }

        public override string TypeId
        {
            get { return TYPE_ID_STRING; }
        }

        #endregion // Implement IBusinessObject interface
        #region NonPersistent
        /// <summary>
        /// Neither value is stored; each read goes through ManufacturerGroupLink.
        /// </summary>
        [NonPersistent]
        public ManufacturerGroup ManufacturerGroup => ManufacturerGroupLink.ManufacturerGroup;
        IManufacturerGroup IProjectManufacturerGroupLink.ManufacturerGroup => ManufacturerGroup;
        [NonPersistent]
        public Manufacturer Manufacturer => ManufacturerGroupLink.Manufacturer;
        IManufacturer IProjectManufacturerGroupLink.Manufacturer => Manufacturer;
        #endregion
        #region 'get' properties
        /// <summary>
        /// Gets the project
        /// </summary>
        [PersistentAlias("fProject")]
        public Project Project
        {
            get { return fProject; }
            // The setter is internal, so only code in this assembly can move the link to another
            // project. SetPropertyValue raises the change notification.
            internal set { var e = SetPropertyValue<Project>(nameof(Project), ref fProject, value); }
        }
        /// <summary>
        /// Gets or sets the ManufactuerGroupLink
        /// </summary>
        [PersistentAlias("fManufacturerGroupLink")]
        public ManufacturerGroupLink ManufacturerGroupLink
        {
            get { return fManufacturerGroupLink; }
            internal set { var e = SetPropertyValue<ManufacturerGroupLink>(nameof(ManufacturerGroupLink), ref fManufacturerGroupLink, value); }
        }

        IManufacturerGroupLink IProjectManufacturerGroupLink.ManufacturerGroupLink => ManufacturerGroupLink;
        #endregion 'get' properties

        #region Delete + copy, commit...

        protected override void TransferFields(FentavexBase sourceBo, FentavexBase targetBo, ITransferInfo transferInfo)
        {
            ProjectManufacturerGroupLink target = (ProjectManufacturerGroupLink)targetBo;
            ProjectManufacturerGroupLink src = (ProjectManufacturerGroupLink)sourceBo;
            // The field is written directly, so no change notification is raised. The copy refers
            // to the same ManufacturerGroupLink object as the source, and fProject is not set
            // here.
            target.fManufacturerGroupLink = src.ManufacturerGroupLink;
        }
        
        protected override void OnDeleting()
        {
            // The base deletion logic runs before the links are detached.
            base.OnDeleting();
            DetachLinks();
        }

        private void DetachLinks()
        {
            LinkedHelpers.Detach(this);
        }
        
        #endregion // Delete + copy, commit...

        /// <summary>
        /// Deleting is always allowed.
        /// </summary>
        /// <returns>okay</returns>
        public override string ValidateDelete()
        {
            // An empty string allows the delete.
            return string.Empty;
        }

        #region Implement ILinked interface
        
        /// <summary>
        /// The value is computed from the owning project each time it is read, and is Guid.Empty
        /// when no project is set.
        /// </summary>
        [Persistent] public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        public ILinkedOwner GetOwner()
        {
            return Project;
        }

        #endregion // Implement ILinked interface

        #region IUseConfiguration

        /// <summary>
        /// A new empty list is returned on each read, so no property is tracked as configuration.
        /// </summary>
        public override List<string> ConfigurationProperties => new List<string>();

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService registerService)
        {
            // Every call reports a configuration change.
            return registerService.AlwaysChanged();
        }

        #endregion
    }
}
