/*
 * Persists a language of a company standard, with its culture key, a completeness flag and the
 * translated text values it aggregates. As a linked item it reports its owner standard's
 * definition id, and as a linked owner it can itself own linked items. Remove validates through
 * ValidateDelete before deleting. Copy fills a new or given language by calling TransferFields
 * directly with no transfer info. The transfer path copies the four fields and later resolves the
 * owning standard through the transfer info.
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
    /// A language the company standard translates its texts into.
    /// </summary>
    public class Language : FentavexOid, ILanguage, ILinked, ILinkedOwner, ICopyable, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "Language";
        internal const string TYPE_ID_STRING = "LANGUAGE";

        [Persistent("Name")]
        private string fName;
        [Persistent("CultureKey")]
        private string fCultureKey;
        [Persistent("IsComplete")]
        private bool fIsComplete;
        [Persistent("CompanyStandard"), Association("CompanyStandard-Language")]
        private CompanyStandard fCompanyStandard;

        public Language(Session session) : base(session) { }

        public Language(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fCultureKey")]
        public string CultureKey { get => fCultureKey; set => SetPropertyValue(nameof(CultureKey), ref fCultureKey, value); }

        [PersistentAlias("fIsComplete")]
        public bool IsComplete { get => fIsComplete; set => SetPropertyValue(nameof(IsComplete), ref fIsComplete, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>
        /// Aggregated, so the translated values belong to the language and are deleted along with
        /// it.
        /// </summary>
        [Association("Language-TextTranslatedValue"), Aggregated]
        public XPCollection<TextTranslatedValue> TextTranslatedValues => GetCollection<TextTranslatedValue>(nameof(TextTranslatedValues));

        public Guid DefinitionId => GlobalId;
        /// <summary>
        /// Guid.Empty when the language has no company standard.
        /// </summary>
        public Guid OwnerDefinitionId => CompanyStandard?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => CompanyStandard;
        public ICopyable Copy() => Copy(new Language(Session));

        /// <summary>
        /// Deletes the language, as the language screen's delete does.
        /// </summary>
        public void Remove()
        {
            // A non-empty message from ValidateDelete aborts with a FunctionalException, and
            // nothing is deleted.
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        public string ValidateRemove() => ValidateDelete();
        public ICopyable Copy(ICopyable destination)
        {
            // The cast throws InvalidCastException unless destination is a Language.
            // TextTranslatedValues are not copied; only the four fields in TransferFields move.
            var copy = (Language)destination;
            // Unlike IoType.Copy, no TransferSession is opened here, and the transfer info passed
            // down is null.
            TransferFields(this, copy, null);
            return copy;
        }

        ICompanyStandard ILanguage.CompanyStandard => CompanyStandard;
        IEnumerable<ITextTranslatedValue> ILanguage.TextTranslatedValues => TextTranslatedValues;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (Language)source;
            var to = (Language)copy;
            // Direct field writes that bypass SetPropertyValue and its change notifications.
            to.fName = from.fName;
            to.fCultureKey = from.fCultureKey;
            to.fIsComplete = from.fIsComplete;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Replaces the raw owner that TransferFields copied with its counterpart, as looked up
            // through the transfer info.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
