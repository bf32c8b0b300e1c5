/*
 * Stores a symbolic I/O name under a company standard, with a priority, an enabled flag, and its
 * texts as aggregated children. Module I/O items point to it through the IoSymbolic-ModuleIo
 * association, and any such item makes it in use. When that happens, ValidateDelete and
 * ValidateRemove return the in-use message. Remove checks first and deletes only when the message
 * is null or empty. Copy creates or fills an instance through TransferFields in a copy-mode
 * TransferSession, copying only the name, priority, enabled flag and standard.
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
    /// A symbolic name of an I/O point with its texts.
    /// </summary>
    public class IoSymbolic : FentavexOid, IIoSymbolic, ICopyable, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "I/O symbolic";
        internal const string TYPE_ID_STRING = "IOSYMBOL";

        [Persistent("Name")]
        private string fName;
        [Persistent("Priority")]
        private int fPriority;
        [Persistent("Enabled")]
        private bool fEnabled;
        /// <summary>
        /// The CompanyStandard setter is internal, so only this assembly can move a symbolic to
        /// another standard.
        /// </summary>
        [Persistent("CompanyStandard"), Association("CompanyStandard-IoSymbolic")]
        private CompanyStandard fCompanyStandard;

        public IoSymbolic(Session session) : base(session) { }

        public IoSymbolic(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fPriority")]
        public int Priority { get => fPriority; set => SetPropertyValue(nameof(Priority), ref fPriority, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        [Association("IoSymbolic-ModuleIo")]
        public XPCollection<ModuleIo> ModuleIos => GetCollection<ModuleIo>(nameof(ModuleIos));

        /// <summary>
        /// Aggregated, so XPO deletes the texts along with the symbolic. They do not count toward
        /// InUse.
        /// </summary>
        [Association("IoSymbolic-IoTextItem"), Aggregated]
        public XPCollection<IoTextItem> IoTextItems => GetCollection<IoTextItem>(nameof(IoTextItems));

        /// <summary>In use while module I/O takes it, as for deleting.</summary>
        public bool InUse => ModuleIos.Any();

        /// <summary>
        /// Uses the same test as InUse, written out directly; texts alone never block deletion.
        /// </summary>
        public override string ValidateDelete() => ModuleIos.Any() ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        public string ValidateRemove() => ValidateDelete();

        public void Remove()
        {
            // ValidateRemove is the delete check, so Remove fails exactly when ModuleIos is
            // non-empty. It then throws a FunctionalException with that message and deletes
            // nothing.
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        /// <summary>
        /// The new instance shares this session. IoTextItems and ModuleIos are not copied, so the
        /// copy starts with no texts.
        /// </summary>
        public ICopyable Copy() => Copy(new IoSymbolic(Session));

        public ICopyable Copy(ICopyable destination)
        {
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (IoSymbolic)destination, info);
            return destination;
        }

        ICompanyStandard IIoSymbolic.CompanyStandard => CompanyStandard;
        IEnumerable<IModuleIo> IIoSymbolic.ModuleIos => ModuleIos;
        IEnumerable<IIoTextItem> IIoSymbolic.IoTextItems => IoTextItems;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoSymbolic)source;
            var to = (IoSymbolic)copy;
            to.fName = from.fName;
            to.fPriority = from.fPriority;
            to.fEnabled = from.fEnabled;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // The standard is looked up only when set, and the result goes through the setter so
            // XPO tracks the change.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
