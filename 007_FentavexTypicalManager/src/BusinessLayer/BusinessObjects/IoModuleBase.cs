/*
 * Holds the name and description shared by every kind of place that electrical modules sit on,
 * stored in one table together with its subclasses. Modules attach through the ModuleElectricals
 * association. Any attached module makes the item in use, and ValidateDelete turns that into a
 * refusal message before the base check runs. IoModuleLibrary overrides InUse and TransferFields,
 * and its versions call these base versions.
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
    /// A place electrical modules sit on: a panel or an I/O module of the library.
    /// </summary>
    [Persistent("IoBaseModule")]
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class IoModuleBase : FentavexOid, IIoModuleBase
    {
        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;

        protected IoModuleBase(Session session) : base(session) { }

        protected IoModuleBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [Association("IoModuleBase-ModuleElectrical")]
        public XPCollection<ModuleElectrical> ModuleElectricals => GetCollection<ModuleElectrical>(nameof(ModuleElectricals));

        /// <summary>
        /// Returns the first attached module, or null when none is attached. With several attached,
        /// only the first is returned, in collection order.
        /// </summary>
        public ModuleElectrical ModuleElectrical => ModuleElectricals.FirstOrDefault();
        IModuleElectrical IIoModuleBase.ModuleElectrical => ModuleElectrical;
        public virtual bool InUse => ModuleElectricals.Any();
        /// <summary>
        /// InUse is virtual, so a subclass's wider test (such as IoModuleLibrary's hardware-product
        /// check) also blocks deletion here. Otherwise the base class decides.
        /// </summary>
        public override string ValidateDelete() => InUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        IEnumerable<IModuleElectrical> IIoModuleBase.ModuleElectricals => ModuleElectricals;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoModuleBase)source;
            var to = (IoModuleBase)copy;
            // Only the plain fields are copied; the ModuleElectricals collection is not carried
            // over to the copy.
            to.fName = from.fName;
            to.fDescription = from.fDescription;
        }
    }
}
