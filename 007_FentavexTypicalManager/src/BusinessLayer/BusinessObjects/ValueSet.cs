/*
 * Models a value set: a named table that can be enabled or disabled, owned by a company standard.
 * Its configuration says which attributes are keys and which are targets, and its rows hold the
 * values. Every new instance gets its own ValueSetConfig in AfterConstruction, and KeyAttributes,
 * KeyNames, TargetNames and IsComplete all read that config. Deletion is refused while any module
 * refers to the set. Copying creates a new set in the same session, copies the plain fields, then
 * clones each configuration attribute into the copy's own config and each row into the copy's own
 * row list.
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
    /// A table of attribute values: key attributes pick a row, the other attributes take its values.
    /// </summary>
    public class ValueSet : FentavexOid, IValueSet, ICopyable, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "Value set";
        internal const string TYPE_ID_STRING = "VALUESET";

        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("Enabled")]
        private bool fEnabled;
        [Persistent("CompanyStandard"), Association("CompanyStandard-ValueSet")]
        private CompanyStandard fCompanyStandard;
        [Persistent("Config")]
        private ValueSetConfig fConfig;

        public ValueSet(Session session) : base(session) { }

        public ValueSet(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        /// <summary>
        /// A new value set has its own configuration from the start: its screens read the configuration's attributes as
        /// soon as its row takes the focus.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // Both sides are set here because ValueSetConfig.ValueSet is a plain reference, not an
            // association, so neither end follows the other on its own.
            Config = new ValueSetConfig(Session) { ValueSet = this };
        }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// A value set is the owner of its links to modules (ILinkedOwner), known by its global id.
        /// </summary>
        public Guid DefinitionId => GlobalId;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        /// <summary>
        /// The setter is internal. Setting it through the association keeps the company standard's
        /// side of the link in step.
        /// </summary>
        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        [PersistentAlias("fConfig")]
        public ValueSetConfig Config { get => fConfig; set => SetPropertyValue(nameof(Config), ref fConfig, value); }

        /// <summary>
        /// The rows are aggregated, so they belong to this set and are deleted with it.
        /// </summary>
        [Association("ValueSet-ValueSetAttribute"), Aggregated]
        public XPCollection<ValueSetAttribute> ValueSetAttributes => GetCollection<ValueSetAttribute>(nameof(ValueSetAttributes));

        /// <summary>
        /// Filters the config's attributes by IsKey; with no config the result is an empty sequence
        /// rather than null.
        /// </summary>
        public IEnumerable<ValueSetConfigAttribute> KeyAttributes => Config?.ValueSetConfigAttributes.Where(a => a.IsKey) ?? Enumerable.Empty<ValueSetConfigAttribute>();
        IEnumerable<IValueSetConfigAttribute> IValueSet.KeyAttributes => KeyAttributes;
        /// <summary>
        /// Joins the key names with a comma and a space; for example, keys Width and Height give
        /// "Width, Height". A key with no attribute adds an empty entry.
        /// </summary>
        public string KeyNames => string.Join(", ", KeyAttributes.Select(a => a.AttributeName));
        public string TargetNames => string.Join(", ", (Config?.ValueSetConfigAttributes.Where(a => !a.IsKey) ?? Enumerable.Empty<ValueSetConfigAttribute>()).Select(a => a.AttributeName));
        /// <summary>
        /// True only with a config, at least one key attribute and at least one row; target
        /// attributes are not required.
        /// </summary>
        public bool IsComplete => Config != null && KeyAttributes.Any() && ValueSetAttributes.Any();
        /// <summary>
        /// Queries the ModuleBase objects of this session for any whose ValueSet is this one.
        /// </summary>
        public bool InUse => Session.Query<ModuleBase>().Any(m => m.ValueSet == this);
        public override string ValidateDelete() => InUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        public string ValidateRemove() => ValidateDelete();

        public void Remove()
        {
            var message = ValidateRemove();
            // Any message aborts with a FunctionalException before Delete is called.
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        ICompanyStandard IValueSet.CompanyStandard => CompanyStandard;
        IValueSetConfig IValueSet.Config => Config;
        IEnumerable<IValueSetAttribute> IValueSet.ValueSetAttributes => ValueSetAttributes;

        public ICopyable Copy() => Copy(new ValueSet(Session));

        /// <summary>Copies the fields of this value set into destination, another one.</summary>
        public ICopyable Copy(ICopyable destination)
        {
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (ValueSet)destination, info);
            return destination;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ValueSet)source;
            var to = (ValueSet)copy;
            // The configuration loop below writes into to.fConfig, which must already exist, as it
            // does once AfterConstruction has run for the copy. A source with no config
            // contributes no attributes.
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fEnabled = from.fEnabled;
            to.fCompanyStandard = from.fCompanyStandard;
            // The copy keeps the configuration it was made with and takes a copy of each of the source's attributes and rows.
            foreach (var attribute in from.fConfig?.ValueSetConfigAttributes.ToList() ?? new List<ValueSetConfigAttribute>())
                to.fConfig.ValueSetConfigAttributes.Add(new ValueSetConfigAttribute(to.Session, attribute, transferInfo));
            // Each new ValueSetAttribute copies its row through its transfer constructor. Adding
            // it to to.ValueSetAttributes moves the row's association to the copy.
            foreach (var row in from.ValueSetAttributes.ToList())
                to.ValueSetAttributes.Add(new ValueSetAttribute(to.Session, row, transferInfo));
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
            // The config reference is resolved after the company standard, and a null config stays
            // null.
            if (fConfig != null) Config = transferInfo.LookUpItem(fConfig);
        }
    }
}
