/*
 * Links one ModuleIo to one IoSignalType it allows; a module's set of allowed types is the set of
 * these records, which ModuleIo aggregates. Copying follows the two-step transfer: fields are
 * copied raw, then each non-null reference is replaced by what the transfer info's LookUpItem
 * gives.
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
    /// One signal type an I/O module allows (link table ModuleIoSignalType).
    /// </summary>
    public class ModuleIoSignalType : FentavexOid, IModuleIoSignalType
    {
        internal const string TYPE_DISPLAY_STRING = "Allowed I/O signal type";
        internal const string TYPE_ID_STRING = "MODIOSIG";

        /// <summary>
        /// This pairs with the aggregated ModuleIo.ModuleIoSignalTypes collection, so the record
        /// belongs to its module and is deleted with it.
        /// </summary>
        [Persistent("ModuleIo"), Association("ModuleIo-ModuleIoSignalType")]
        private ModuleIo fModuleIo;
        [Persistent("IoSignalType"), Association("IoSignalType-ModuleIoSignalType")]
        private IoSignalType fIoSignalType;

        public ModuleIoSignalType(Session session) : base(session) { }

        public ModuleIoSignalType(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// The setter is internal, so only this assembly can move a link to another module.
        /// </summary>
        [PersistentAlias("fModuleIo")]
        public ModuleIo ModuleIo { get => fModuleIo; internal set => SetPropertyValue(nameof(ModuleIo), ref fModuleIo, value); }

        [PersistentAlias("fIoSignalType")]
        public IoSignalType IoSignalType { get => fIoSignalType; set => SetPropertyValue(nameof(IoSignalType), ref fIoSignalType, value); }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ModuleIoSignalType)source;
            var to = (ModuleIoSignalType)copy;
            // After this step both references still point at the source's objects; they are
            // remapped only in ResolveReferences.
            to.fModuleIo = from.fModuleIo;
            to.fIoSignalType = from.fIoSignalType;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // A null reference is left as it is. Resolving the module through the property setter
            // moves the record into the resolved module's collection via the association.
            if (fModuleIo != null) ModuleIo = transferInfo.LookUpItem(fModuleIo);
            if (fIoSignalType != null) IoSignalType = transferInfo.LookUpItem(fIoSignalType);
        }
    }
}
