/*
 * Records the spare I/O that a project keeps for one I/O module, with its configurations held as
 * an aggregated child collection. The project is both the link owner and the source of the owner
 * id, while the module is a plain reference. Copying follows the two-step pattern: the fields are
 * copied as they are, and both references are then swapped for their counterparts from the
 * transfer info.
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
    /// The spare I/O a project reserves for an I/O module.
    /// </summary>
    public class ProjectSpareIo : FentavexOid, IProjectSpareIo
    {
        internal const string TYPE_DISPLAY_STRING = "Project spare I/O";
        internal const string TYPE_ID_STRING = "PRJSPAREIO";

        [Persistent("Project"), Association("Project-ProjectSpareIo")]
        private Project fProject;
        /// <summary>
        /// Not an association, so the module keeps no list of the spare I/O entries that point to
        /// it.
        /// </summary>
        [Persistent("ModuleIo")]
        private ModuleIo fModuleIo;

        public ProjectSpareIo(Session session) : base(session) { }

        public ProjectSpareIo(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fProject")]
        public Project Project { get => fProject; internal set => SetPropertyValue(nameof(Project), ref fProject, value); }

        [PersistentAlias("fModuleIo")]
        public ModuleIo ModuleIo { get => fModuleIo; set => SetPropertyValue(nameof(ModuleIo), ref fModuleIo, value); }

        /// <summary>
        /// XPO deletes these configurations together with this object.
        /// </summary>
        [Association("ProjectSpareIo-ProjectSpareIoConfiguration"), Aggregated]
        public XPCollection<ProjectSpareIoConfiguration> ProjectSpareIoConfigurations => GetCollection<ProjectSpareIoConfiguration>(nameof(ProjectSpareIoConfigurations));

        /// <summary>
        /// The interface setter casts directly, so only a ModuleIo or null is accepted; any other
        /// IModuleIo implementation throws InvalidCastException.
        /// </summary>
        IModuleIo IProjectSpareIo.ModuleIo { get => ModuleIo; set => ModuleIo = (ModuleIo)value; }
        /// <summary>
        /// Joins each configuration as its IoType name, a slash and its signal type name, with
        /// entries separated by "; ". A missing type gives an empty part, so configurations (A, B)
        /// and (C, none) produce "A/B; C/", and no configurations produce an empty string.
        /// </summary>
        public string IoConfigurationAsString => string.Join("; ", ProjectSpareIoConfigurations.Select(c => c.IoType?.Name + "/" + c.IoSignalType?.Name));
        /// <summary>
        /// Uses the project's DefinitionId, or an empty Guid when no project is set.
        /// </summary>
        public Guid OwnerDefinitionId => Project?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => Project;

        IEnumerable<IProjectSpareIoConfiguration> IProjectSpareIo.ProjectSpareIoConfigurations => ProjectSpareIoConfigurations;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ProjectSpareIo)source;
            var to = (ProjectSpareIo)copy;
            to.fProject = from.fProject;
            to.fModuleIo = from.fModuleIo;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fProject != null) Project = transferInfo.LookUpItem(fProject);
            // The module is resolved as well, so the copy points at the mapped module rather than
            // the source's one. Each lookup is skipped when its field is null.
            if (fModuleIo != null) ModuleIo = transferInfo.LookUpItem(fModuleIo);
        }
    }
}
