/*
 * Persistent base for software selection typicals, holding XPO associations to a software module,
 * template and template type, and owning a collection of instance entities. Changing the template
 * type on a saved object propagates the change: a root pushes the new value to derived objects
 * that still held the root's old value, and a derived object records it as an override. Transfer
 * copies the template fields onto a new object, then remaps references through ITransferInfo. As a
 * hierarchy node, its parent is the module and its children are the typical's variables.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.Linq;

using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public abstract class SelectionTypicalSoftware : SelectionTypicalBase, ISelectionTypicalSoftware, IHierarchyNode
    {
        public const string TYPE_DISPLAY_STRING = @"Selection Typical Software";

        internal const string TYPE_ID_STRING = @"SELTYPSOFT";

        protected SelectionTypicalSoftware(Session session) : base(session)
        {
        }

        protected SelectionTypicalSoftware(Session session, SelectionTypicalSoftware source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
        }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// A missing module yields false rather than null.
        /// </summary>
        public bool IsLinkedToIo => ModuleSoftware?.IsLinkedToIo == true;

        /// <summary>
        /// This is the same constant for every instance.
        /// </summary>
        public int DividedSequenceNumber => -1;

        [NonPersistent]
        public TypicalSoftware TypicalSoftware => Typical as TypicalSoftware;

        ITypicalSoftware ISelectionTypicalSoftware.TypicalSoftware => TypicalSoftware;

        [PersistentAlias("fModuleSoftware")]
        public ModuleSoftware ModuleSoftware
        {
            get => fModuleSoftware;
            set => SetPropertyValue(nameof(ModuleSoftware), ref fModuleSoftware, value);
        }

        IModuleSoftware ISelectionTypicalSoftware.ModuleSoftware => ModuleSoftware;

        [Association("ModuleSoftware-SelectionTypicalSoftware"), Persistent("ModuleSoftware")]
        private ModuleSoftware fModuleSoftware;

        [PersistentAlias("fTemplateSoftware")]
        public TemplateSoftware TemplateSoftware
        {
            get => fTemplateSoftware;
            set => SetPropertyValue(nameof(TemplateSoftware), ref fTemplateSoftware, value);
        }

        ITemplateSoftware ISelectionTypicalSoftware.TemplateSoftware => TemplateSoftware;

        [Association("TemplateSoftware-SelectionTypicalSoftware"), Persistent("TemplateSoftware")]
        private TemplateSoftware fTemplateSoftware;

        /// <summary>
        /// Aggregated makes XPO treat these instance entities as owned, so they are deleted with
        /// this object.
        /// </summary>
        [Aggregated, Association("SelectionTypicalSoftware-InstanceSelectionTypicalSoftware")]
        private XPCollection<InstanceSelectionTypicalSoftwareDE> InstanceSelectionTypicalSoftwares => GetCollection<InstanceSelectionTypicalSoftwareDE>(nameof(InstanceSelectionTypicalSoftwares));

        [PersistentAlias("fTemplateTypeSoftware")]
        public TemplateTypeSoftware TemplateTypeSoftware
        {
            get => fTemplateTypeSoftware;
            set
            {
                // Assigning the same reference does nothing, with no change notification and no
                // propagation.
                if (fTemplateTypeSoftware == value) { return; }
                
                // The old value must be captured before the write, because propagation picks
                // derived objects by whether they still match it.
                var fLast = fTemplateTypeSoftware;

                ApplyTemplateTypeSoftware(value);

                // Objects being loaded or not yet saved only get the field written, with nothing
                // propagated.
                if (IsLoading) { return; }

                if (!IsNew) { SetTemplateTypeSoftware(value, fLast); }
            }
        }

        ITemplateTypeSoftware ISelectionTypicalSoftware.TemplateTypeSoftware
        {
            get => TemplateTypeSoftware;
            set => TemplateTypeSoftware = (TemplateTypeSoftware)value;
        }

        [Association("TemplateTypeSoftware-SelectionTypicalSoftware"), Persistent("TemplateTypeSoftware")]
        private TemplateTypeSoftware fTemplateTypeSoftware;

        /// <summary>
        /// Sets the field with change tracking but without propagation. The root uses it on derived
        /// objects so their own setters do not record an override.
        /// </summary>
        internal void ApplyTemplateTypeSoftware(TemplateTypeSoftware templateTypeSoftware)
        {
            var fChanged = SetPropertyValue(nameof(TemplateTypeSoftware), ref fTemplateTypeSoftware, templateTypeSoftware);
        }

        private void SetTemplateTypeSoftware(TemplateTypeSoftware templateTypeSoftware, TemplateTypeSoftware templateTypeSoftwareLast)
        {
            // For example, if the root changes from A to B, a derived object still on A moves to
            // B, while one overridden to C keeps C.
            if (IsRoot) { foreach (SelectionTypicalSoftware selectionTypicalSoftware in DerivedAttributeResolver.GetDerivedObjects(this))
                {
                    if (SameLinkedTemplate(selectionTypicalSoftware.TemplateTypeSoftware, templateTypeSoftwareLast)) { selectionTypicalSoftware.ApplyTemplateTypeSoftware(templateTypeSoftware); } } }
            // A derived object stores the new value as a derived-attribute override together with
            // a resource message.
            if (IsDerived) { DerivedAttributeResolver.SetDerivedValue(this, ResourceStrings.GetMessage(104180), templateTypeSoftware, nameof(TemplateTypeSoftware)); }
        }

        /// <summary>
        /// Two nulls count as the same, and one null does not. Otherwise the Oids are compared, so
        /// separate instances of one record still match.
        /// </summary>
        private bool SameLinkedTemplate(TemplateTypeSoftware templateTypeSoftware, TemplateTypeSoftware templateTypeSoftwareRoot) => templateTypeSoftware == null && templateTypeSoftwareRoot == null || templateTypeSoftware != null && templateTypeSoftwareRoot != null && templateTypeSoftware.Oid == templateTypeSoftwareRoot.Oid;

        /// <summary>
        /// The product is null when no module is set.
        /// </summary>
        public override IProduct Product => ModuleSoftware?.ResolveProduct();

        #region Custom Transfer Methods
        protected override void TransferFields(FentavexBase source, FentavexBase target, ITransferInfo transferInfo)
        {
            var selectionTypicalSoftware = ArgumentGuard.CastAs<SelectionTypicalSoftware>(source, false);
            var selectionTypicalSoftwareNew = ArgumentGuard.CastAs<SelectionTypicalSoftware>(target, false);

            base.TransferFields(selectionTypicalSoftware, selectionTypicalSoftwareNew, transferInfo);
            // The fields are written directly so the target's setter logic and propagation do not
            // run. ModuleSoftware is not copied here.
            selectionTypicalSoftwareNew.fTemplateTypeSoftware = selectionTypicalSoftware.TemplateTypeSoftware;
            selectionTypicalSoftwareNew.fTemplateSoftware = selectionTypicalSoftware.TemplateSoftware;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);

            // Only derived copies remap the template. The template type is always remapped,
            // through the public setter.
            if (IsDerived) { TemplateSoftware = transferInfo.LookUpItem(TemplateSoftware); }

            TemplateTypeSoftware = transferInfo.LookUpItem(TemplateTypeSoftware);
        }
        #endregion

        /// <summary>
        /// Here the owner is the module alone. Logical and SCADA subclasses add a fallback to the
        /// template.
        /// </summary>
        public override ILinkedOwner GetOwner() => ModuleSoftware;

        public override string ValidateRemove()
        {
            // Root objects and template typicals go through delete validation. Other derived
            // objects get the message looked up for "remove".
            if (!IsDerived || IsTemplateTypical) { return ValidateDelete(); }

            return MessageCatalog.Lookup(@"remove");
        }

        public IHierarchyNode GetParent() => ModuleSoftware as IHierarchyNode;

        public XPBaseCollection GetChildren(Type type)
        {
            // Only a TypicalVariable request returns children. Any other type, or a null Typical,
            // yields null.
            if (type == typeof(TypicalVariable)) { return Typical?.TypicalVariables; }
            
            return null;
        }

        /// <summary>
        /// Matches objects with this DefinitionId that are not derived, meaning the root
        /// counterpart.
        /// </summary>
        public CriteriaOperator GetCriteria() => CriteriaOperator.Parse(@"DefinitionId = ? AND IsDerived = ?", DefinitionId, false);
    }
}
