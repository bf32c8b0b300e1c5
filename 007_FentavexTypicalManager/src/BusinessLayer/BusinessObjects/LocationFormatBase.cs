/*
 * Abstract base for the location formats of a company standard, stored in one table with their
 * subclasses. It holds the name, description, the enabled and default flags, and the owning
 * standard. Copy opens a TransferSession in copy mode and calls TransferFields, which subclasses
 * may extend. On the transfer path, ResolveReferences then swaps the copied standard for its
 * counterpart.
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
    /// A location format: how the locations of a project are named.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class LocationFormatBase : FentavexOid, ILocationFormatBase
    {
        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("Enabled")]
        private bool fEnabled;
        /// <summary>
        /// Nothing here keeps Default unique within a standard, so any number of formats may carry
        /// it.
        /// </summary>
        [Persistent("Default")]
        private bool fDefault;
        /// <summary>
        /// This is the many side of the CompanyStandard-LocationFormatBase association.
        /// </summary>
        [Persistent("CompanyStandard"), Association("CompanyStandard-LocationFormatBase")]
        private CompanyStandard fCompanyStandard;

        protected LocationFormatBase(Session session) : base(session) { }

        protected LocationFormatBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        /// <summary>
        /// Marks the format that a new project takes.
        /// </summary>
        [PersistentAlias("fDefault")]
        public bool Default { get => fDefault; set => SetPropertyValue(nameof(Default), ref fDefault, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>Copies the fields of this format into destination, another format.</summary>
        public ICopyable Copy(ICopyable destination)
        {
            // The cast throws unless destination is a LocationFormatBase. Because TransferFields
            // is virtual, the override for this object's actual type is the one that runs.
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (LocationFormatBase)destination, info);
            // Returns the same destination object it was given.
            return destination;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (LocationFormatBase)source;
            var to = (LocationFormatBase)copy;
            // The fields are written directly, bypassing change notifications, and the company
            // standard is copied as the same reference.
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fEnabled = from.fEnabled;
            to.fDefault = from.fDefault;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Replaces the raw standard reference with the one the transfer info looks up for it.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
