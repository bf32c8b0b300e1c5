/*
 * Describes how tags are written under a company standard, with a sample structure, a list of
 * allowed separators, an example tag and a default flag. A separator is every character that is
 * not a letter or a digit. IsExampleConformFormat compares the example's separators with the
 * structure's, in order; without a structure, it checks each one against the list. IsConform
 * checks a tag's separators against the list and the structure together. Remove deletes the format
 * only when ValidateDelete finds no project using it.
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
    /// How the tag of a product is built from the tags of its parents.
    /// </summary>
    public class TagStructureFormat : FentavexOid, ITagStructureFormat, ILinkedManyToMany, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "Tag structure format";
        internal const string TYPE_ID_STRING = "TAGSTRUCT";

        [Persistent("Name")]
        private string fName;
        [Persistent("TagStructure")]
        private string fTagStructure;
        [Persistent("Separators")]
        private string fSeparators;
        [Persistent("ExampleTag")]
        private string fExampleTag;
        [Persistent("Default")]
        private bool fDefault;
        [Persistent("CompanyStandard"), Association("CompanyStandard-TagStructureFormat")]
        private CompanyStandard fCompanyStandard;

        public TagStructureFormat(Session session) : base(session) { }

        public TagStructureFormat(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        /// <summary>
        /// The format's own GlobalId serves as its definition id.
        /// </summary>
        public Guid DefinitionId => GlobalId;

        /// <summary>
        /// Reads the field directly; Guid.Empty when no company standard owns the format.
        /// </summary>
        public Guid OwnerDefinitionId => fCompanyStandard?.DefinitionId ?? Guid.Empty;

        /// <summary>
        /// Null when the format has no company standard.
        /// </summary>
        public ILinkedOwner GetOwner() => fCompanyStandard;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fTagStructure")]
        public string TagStructure { get => fTagStructure; set => SetPropertyValue(nameof(TagStructure), ref fTagStructure, value); }

        [PersistentAlias("fSeparators")]
        public string Separators { get => fSeparators; set => SetPropertyValue(nameof(Separators), ref fSeparators, value); }

        [PersistentAlias("fExampleTag")]
        public string ExampleTag { get => fExampleTag; set => SetPropertyValue(nameof(ExampleTag), ref fExampleTag, value); }

        [PersistentAlias("fDefault")]
        public bool Default { get => fDefault; set => SetPropertyValue(nameof(Default), ref fDefault, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>
        /// The projects linked to this format; any entry makes ValidateDelete return the in-use
        /// message.
        /// </summary>
        [Association("TagStructureFormat_Project")]
        public XPCollection<Project> Projects => GetCollection<Project>(nameof(Projects));

        /// <summary>
        /// True when the example tag has the structure's separators in its order, or else only separators of the format's list.
        /// </summary>
        public bool IsExampleConformFormat => !string.IsNullOrEmpty(ExampleTag) && (string.IsNullOrEmpty(TagStructure)
            ? SeparatorsOf(ExampleTag).All(c => (Separators ?? string.Empty).IndexOf(c) >= 0) : SeparatorsOf(ExampleTag).SequenceEqual(SeparatorsOf(TagStructure)));

        /// <summary>
        /// True when a tag's code or id has no separators but those of the structure or the format's list.
        /// </summary>
        internal bool IsConform(string tag) => !string.IsNullOrEmpty(tag) && SeparatorsOf(tag).All(c => (Separators + TagStructure).IndexOf(c) >= 0);

        /// <summary>
        /// "PL-01.A" gives '-' and '.', and spaces count too. With structure "PL-UNIT.EQ", example
        /// "10-P.01" conforms but "10.P-01" does not, because order matters. With no structure and
        /// separators "-_", "A-B_C" conforms. In IsConform a null list joins as empty, so structure
        /// "PL-UNIT" accepts "A-B" but not "A.B".
        /// </summary>
        private static IEnumerable<char> SeparatorsOf(string text) => text.Where(c => !char.IsLetterOrDigit(c));

        /// <summary>
        /// Returns the catalog's in-use message while any project is linked; otherwise the base
        /// result.
        /// </summary>
        public override string ValidateDelete() => Projects.Any() ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        public void Remove()
        {
            // A null or empty message means removal is allowed.
            var message = ValidateRemove();
            // Throws before Delete, so a format in use is left as it is.
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        /// <summary>
        /// The same check as deletion.
        /// </summary>
        public string ValidateRemove() => ValidateDelete();

        ICompanyStandard ITagStructureFormat.CompanyStandard => CompanyStandard;

        /// <summary>
        /// Copies the fields directly, so the copy still points at the source's company standard
        /// until ResolveReferences runs.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TagStructureFormat)source;
            var to = (TagStructureFormat)copy;
            to.fName = from.fName;
            to.fTagStructure = from.fTagStructure;
            to.fSeparators = from.fSeparators;
            to.fExampleTag = from.fExampleTag;
            to.fDefault = from.fDefault;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Looked up only when set; the text fields and the default flag stay as copied.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
