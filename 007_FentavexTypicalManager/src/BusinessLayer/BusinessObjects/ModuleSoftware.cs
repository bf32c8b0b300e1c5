/*
 * Base class for software modules. It holds an optional ModuleIo link and an aggregated collection
 * of software selections, and leaves the owning Product to subclasses through ResolveProduct.
 * TransferFields runs the base transfer, then lets the subclass copy its selections, then copies
 * the raw ModuleIo reference. ResolveReferences later adds the module to the ModuleIo that
 * transferInfo maps that reference to. Logical and SCADA selection types are both served from the
 * single SelectionTypicalSoftwares collection.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public abstract class ModuleSoftware : ModuleBase, IModuleSoftware
    {
        private const string TYPE_DISPLAY_STRING = "Software module";
        internal const string TYPE_ID_STRING = "MODSOFTW";

        /// <summary>
        /// This field is written only by AttachToModuleIo and TransferFields, since the ModuleIo
        /// property has no setter.
        /// </summary>
        [Persistent("ModuleIo"), Association("ModuleIo-ModuleSoftware")]
        private ModuleIo fModuleIo;

        protected ModuleSoftware(Session session) : base(session)
        { }

        protected ModuleSoftware(Session session, ModuleSoftware source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        { }

        public override string TypeDisp { get { return TYPE_DISPLAY_STRING; } }

        public override string TypeId { get { return TYPE_ID_STRING; } }

        public bool IsLinkedToIo => (ModuleIo != null);

        [Association("ModuleSoftware-SelectionTypicalSoftware"), Aggregated]
        public XPCollection<SelectionTypicalSoftware> SelectionTypicalSoftwares
        {
            get { return GetCollection<SelectionTypicalSoftware>(nameof(SelectionTypicalSoftwares)); }
        }

        [PersistentAlias("fModuleIo")]
        public ModuleIo ModuleIo
        {
            get { return fModuleIo; }
        }

        IModuleIo ILinkedIO.ModuleIo
        {
            get { return ModuleIo; }
        }

        internal void AttachToModuleIo(ModuleIo moduleIo)
        {
            // When an io is given, the module is added to its ModuleSoftwares first. A null
            // argument only clears the field.
            moduleIo?.ModuleSoftwares.Add(this);
            fModuleIo = moduleIo;
            OnChanged(nameof(ModuleIo));
        }

        IProduct IProductRelatable.Product
        {
            get { return Product; }
        }

        protected internal abstract Product ResolveProduct();

        protected Interface.BusinessLayer.BusinessObject.IProduct Product
        {
            get { return ResolveProduct(); }
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            ModuleSoftware moduleSoftwareSource = ArgumentGuard.CastAs<ModuleSoftware>(source, false);
            ModuleSoftware moduleSoftwareDestination = ArgumentGuard.CastAs<ModuleSoftware>(copy, false);

            base.TransferFields(moduleSoftwareSource, moduleSoftwareDestination, transferInfo);

            CopySelectionTypicals(moduleSoftwareSource, moduleSoftwareDestination, transferInfo);

            // The field is assigned directly, so OnChanged is not raised and the ModuleIo's
            // collection is not updated here; ResolveReferences finishes the link.
            moduleSoftwareDestination.fModuleIo = moduleSoftwareSource.fModuleIo;
        }

        protected abstract void CopySelectionTypicals(ModuleSoftware m1, ModuleSoftware m2, ITransferInfo transferInfo);

        protected override void ResolveReferences(IFentavexBase yxBase1, ITransferInfo transferInfo)
        {
            // Link moduleSoftware and moduleIo bidirectional.
            base.ResolveReferences(yxBase1, transferInfo);

            // A copy without a ModuleIo has no reverse link to register.
            if (this.ModuleIo is null) return;

            // This maps the copied reference to its counterpart in the current transfer before the
            // module is added.
            ModuleIo tmpIo = transferInfo.LookUpItem(this.ModuleIo);

            tmpIo.ModuleSoftwares.Add(this);
        }

        public override IAttributeContainer TopAttributeContainer
        {
            // The attribute hierarchy starts at the owning Product that the subclass resolves.
            get { return ResolveProduct(); }
        }

        protected internal override bool IsOwnerRoot()
        { 
            // NotSupportedException is thrown for a null owner or any owner that is not a Product.
            // The logical and SCADA subclasses test for SoftwareLocation before calling this.
            Product product = GetOwner() as Product;
            if (product == null) 
                throw new System.NotSupportedException(ResourceStrings.GetMessage(16975));
            
            return product.IsRoot;
        }

        protected override XPBaseCollection GetSelectionCollection(System.Type type)
        {
            // Both selection subtypes share the one collection, and any other type falls through
            // to the base lookup.
            if ((type == typeof(SelectionTypicalLogical)) || (type == typeof(SelectionTypicalScada)))
            {
                return SelectionTypicalSoftwares;
            }
            else
            {
                return base.GetSelectionCollection(type);
            }
        }
    }
}
