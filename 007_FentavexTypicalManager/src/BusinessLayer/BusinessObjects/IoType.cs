/*
 * Persists an I/O type owned by a company standard, together with the signal types it allows and
 * the module I/Os that use it, through XPO fields that each property reads and writes with
 * SetPropertyValue. Remove and ValidateRemove both go through ValidateDelete, which refuses the
 * delete with an in-use message while any module I/O still refers to the type. Copy and the
 * transfer overrides work as a pair. TransferFields copies the raw fields, the company standard
 * included, and ResolveReferences later swaps the copied owner for its counterpart found through
 * the transfer info.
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
    /// An I/O type with the signal types it allows.
    /// </summary>
    public class IoType : FentavexOid, IIoType, ILinkedManyToMany, ICopyable, IRemovable
    {
        /// <summary>
        /// Returned by TypeDisp and TypeId.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "I/O type";
        internal const string TYPE_ID_STRING = "IOTYPE";

        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("Enabled")]
        private bool fEnabled;
        /// <summary>
        /// This is the many side of the CompanyStandard-IoType association, so the owner's
        /// collection lists the types whose field points to it.
        /// </summary>
        [Persistent("CompanyStandard"), Association("CompanyStandard-IoType")]
        private CompanyStandard fCompanyStandard;

        public IoType(Session session) : base(session) { }

        public IoType(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        [Association("IoType_IoSignalType")]
        public XPCollection<IoSignalType> IoSignalTypes => GetCollection<IoSignalType>(nameof(IoSignalTypes));

        [Association("IoType-ModuleIo")]
        public XPCollection<ModuleIo> ModuleIos => GetCollection<ModuleIo>(nameof(ModuleIos));

        IEnumerable<IIoSignalType> IIoType.IoSignalTypes => IoSignalTypes;
        /// <summary>
        /// True as soon as one module I/O refers to this type.
        /// </summary>
        public bool IsInUse => ModuleIos.Any();
        public Guid DefinitionId => GlobalId;
        /// <summary>
        /// Guid.Empty stands for "no owner" when the type has no company standard.
        /// </summary>
        public Guid OwnerDefinitionId => CompanyStandard?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => CompanyStandard;
        /// <summary>
        /// A type in use yields the catalog's in-use message, and otherwise the base rule decides.
        /// Remove treats a null or empty result as permission to delete.
        /// </summary>
        public override string ValidateDelete() => IsInUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        ICompanyStandard IIoType.CompanyStandard => CompanyStandard;

        public void Remove()
        {
            // Checked before Delete, so a type still used by module I/Os raises a
            // FunctionalException instead of being deleted.
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        public string ValidateRemove() => ValidateDelete();

        /// <summary>
        /// Creates the copy in this object's own session, then fills it through Copy(destination).
        /// </summary>
        public ICopyable Copy() => Copy(new IoType(Session));

        public ICopyable Copy(ICopyable destination)
        {
            // The TransferSession in Copy mode is passed down as the transfer info and is disposed
            // once the fields are copied. A destination that is not an IoType makes the cast throw
            // InvalidCastException.
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (IoType)destination, info);
            return destination;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            // Only the four fields below move. The IoSignalTypes and ModuleIos collections of the
            // copy are left as they are.
            base.TransferFields(source, copy, transferInfo);
            var from = (IoType)source;
            var to = (IoType)copy;
            // The fields are assigned directly rather than through the properties, so no change
            // notifications are raised for the copy.
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fEnabled = from.fEnabled;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // The owner copied by TransferFields still points at the source's standard. Here it is
            // replaced, through the setter, by the item the transfer info looks up for it.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
