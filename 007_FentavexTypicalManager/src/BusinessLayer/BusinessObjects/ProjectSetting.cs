/*
 * Base for named settings attached to a project. Subclasses add a typed Value, and ValueAsObject
 * lets callers read or write it without knowing which subclass they hold. The ParentTable mapping
 * stores every subclass in this class's table, and copies follow the two-step pattern of a raw
 * field copy followed by reference resolution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A named setting of a project.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class ProjectSetting : FentavexOid, IProjectSetting
    {
        [Persistent("Name")]
        private string fName;
        [Persistent("Project"), Association("Project-ProjectSetting")]
        private Project fProject;

        protected ProjectSetting(Session session) : base(session) { }

        protected ProjectSetting(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fProject")]
        public Project Project { get => fProject; internal set => SetPropertyValue(nameof(Project), ref fProject, value); }

        /// <summary>
        /// Each subclass converts incoming objects to its own value type; see the overrides for how
        /// null and other types are handled.
        /// </summary>
        public abstract object ValueAsObject { get; set; }

        IProject IProjectSetting.Project => Project;

        /// <summary>
        /// Copies the name and the project reference as they are. Subclasses call this first and
        /// then copy their own Value.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ProjectSetting)source;
            var to = (ProjectSetting)copy;
            to.fName = from.fName;
            to.fProject = from.fProject;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Rebinds the copy to the project that the transfer info maps the source's project to;
            // a setting without a project stays detached.
            if (fProject != null) Project = transferInfo.LookUpItem(fProject);
        }
    }
}
