/*
 * Holds one persistent pairing of a project spare I/O with an I/O type and an I/O signal type,
 * stored through XPO. Properties write through SetPropertyValue so XPO tracks each change. The
 * owner is reached through the spare I/O: its GlobalId is the owner id and its project is the
 * owner. A copy is built in two steps. TransferFields first copies the raw field values, then
 * ResolveReferences swaps each set reference for what the transfer info looks up.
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
    /// A type and signal type of spare I/O.
    /// </summary>
    public class ProjectSpareIoConfiguration : FentavexOid, IProjectSpareIoConfiguration
    {
        internal const string TYPE_DISPLAY_STRING = "Project spare I/O configuration";
        internal const string TYPE_ID_STRING = "PRJSPARCFG";

        /// <summary>
        /// One end of an XPO association; the spare I/O holds the matching collection on the other
        /// end.
        /// </summary>
        [Persistent("ProjectSpareIo"), Association("ProjectSpareIo-ProjectSpareIoConfiguration")]
        private ProjectSpareIo fProjectSpareIo;
        [Persistent("IoType")]
        private IoType fIoType;
        [Persistent("IoSignalType"), Association("IoSignalType-ProjectSpareIoConfiguration")]
        private IoSignalType fIoSignalType;

        public ProjectSpareIoConfiguration(Session session) : base(session) { }

        public ProjectSpareIoConfiguration(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// Only this assembly can move the configuration to another spare I/O; other code can only
        /// read it.
        /// </summary>
        [PersistentAlias("fProjectSpareIo")]
        public ProjectSpareIo ProjectSpareIo { get => fProjectSpareIo; internal set => SetPropertyValue(nameof(ProjectSpareIo), ref fProjectSpareIo, value); }

        [PersistentAlias("fIoType")]
        public IoType IoType { get => fIoType; set => SetPropertyValue(nameof(IoType), ref fIoType, value); }

        [PersistentAlias("fIoSignalType")]
        public IoSignalType IoSignalType { get => fIoSignalType; set => SetPropertyValue(nameof(IoSignalType), ref fIoSignalType, value); }

        /// <summary>
        /// Guid.Empty, not null, when the configuration has no spare I/O yet.
        /// </summary>
        public Guid OwnerDefinitionId => ProjectSpareIo?.GlobalId ?? Guid.Empty;
        /// <summary>
        /// Null when there is no spare I/O; otherwise the project of that spare I/O.
        /// </summary>
        public ILinkedOwner GetOwner() => ProjectSpareIo?.Project;

        /// <summary>
        /// These explicit members hand out the concrete objects under their interface types.
        /// </summary>
        IIoType IProjectSpareIoConfiguration.IoType => IoType;
        IIoSignalType IProjectSpareIoConfiguration.IoSignalType => IoSignalType;

        /// <summary>
        /// Writes the fields directly and skips SetPropertyValue, so the copy's references still
        /// point at the source's objects until ResolveReferences runs.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ProjectSpareIoConfiguration)source;
            var to = (ProjectSpareIoConfiguration)copy;
            to.fProjectSpareIo = from.fProjectSpareIo;
            to.fIoType = from.fIoType;
            to.fIoSignalType = from.fIoSignalType;
        }

        /// <summary>
        /// Works on this object's own fields; a null reference stays null and is not looked up.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fProjectSpareIo != null) ProjectSpareIo = transferInfo.LookUpItem(fProjectSpareIo);
            if (fIoType != null) IoType = transferInfo.LookUpItem(fIoType);
            if (fIoSignalType != null) IoSignalType = transferInfo.LookUpItem(fIoSignalType);
        }
    }
}
