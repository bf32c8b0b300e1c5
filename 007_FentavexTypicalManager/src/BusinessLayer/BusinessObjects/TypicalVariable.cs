/*
 * Describes one variable of a typical: its name, default value, suffix, type, a fixed flag and a
 * definition id. The typical owns the variable through an aggregated association, so the variable
 * is deleted with its typical. TypeAsString exposes the enum name for display. On copy,
 * TransferFields copies every field, including the raw reference to the typical. ResolveReferences
 * then maps that reference to the typical known to the transfer.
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
    /// A variable of a typical, filled in per selection.
    /// </summary>
    public class TypicalVariable : FentavexOid, ITypicalVariable
    {
        internal const string TYPE_DISPLAY_STRING = "Typical variable";
        internal const string TYPE_ID_STRING = "TYPVAR";

        [Persistent("Name")]
        private string fName;
        [Persistent("Default")]
        private string fDefault;
        [Persistent("SufFix")]
        private string fSufFix;
        /// <summary>
        /// Stored as the VariableTypes enum; TypeAsString gives its name.
        /// </summary>
        [Persistent("Type")]
        private VariableTypes fType;
        [Persistent("TypicalFixed")]
        private bool fTypicalFixed;
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        [Persistent("TypicalBase"), Association("TypicalBase-TypicalVariable")]
        private TypicalBase fTypicalBase;

        public TypicalVariable(Session session) : base(session) { }

        public TypicalVariable(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDefault")]
        public string Default { get => fDefault; set => SetPropertyValue(nameof(Default), ref fDefault, value); }

        [PersistentAlias("fSufFix")]
        public string SufFix { get => fSufFix; set => SetPropertyValue(nameof(SufFix), ref fSufFix, value); }

        [PersistentAlias("fType")]
        public VariableTypes Type { get => fType; set => SetPropertyValue(nameof(Type), ref fType, value); }

        /// <summary>
        /// The variable's type as the grids show it.
        /// </summary>
        public string TypeAsString => Type.ToString();

        [PersistentAlias("fTypicalFixed")]
        public bool TypicalFixed { get => fTypicalFixed; set => SetPropertyValue(nameof(TypicalFixed), ref fTypicalFixed, value); }

        /// <summary>
        /// Unlike the electrical typical, nothing here fills in this id for a new variable, so it
        /// stays Guid.Empty until set.
        /// </summary>
        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        /// <summary>
        /// Internal setter, so the owning typical is read-only outside the assembly.
        /// </summary>
        [PersistentAlias("fTypicalBase")]
        public TypicalBase TypicalBase { get => fTypicalBase; internal set => SetPropertyValue(nameof(TypicalBase), ref fTypicalBase, value); }

        ITypicalBase ITypicalVariable.TypicalBase => TypicalBase;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TypicalVariable)source;
            var to = (TypicalVariable)copy;
            to.fName = from.fName;
            to.fDefault = from.fDefault;
            to.fSufFix = from.fSufFix;
            to.fType = from.fType;
            to.fTypicalFixed = from.fTypicalFixed;
            to.fDefinitionId = from.fDefinitionId;
            // The owner is copied raw and points to the source's typical until ResolveReferences
            // maps it.
            to.fTypicalBase = from.fTypicalBase;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // A null owner stays null; otherwise it is replaced through the property so the change
            // is tracked.
            if (fTypicalBase != null) TypicalBase = transferInfo.LookUpItem(fTypicalBase);
        }
    }
}
