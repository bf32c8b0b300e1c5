/*
 * Persistent XPO object that ties an electrical typical to a module electrical or a template
 * electrical, storing placement offsets, a template type and a new-template flag. Offsets are
 * normally read from the typical; the stored values are used only while loading or saving, or
 * under vertical placement that allows position changes. On a saved object, a template type change
 * is pushed to related selections first: a root updates its derived copies, a derived object goes
 * through DerivedAttributeResolver. Copying follows Derive, TransferFields, then
 * ResolveReferences. ValidateRemove blocks deletion for derived selections and modules derived
 * from a typical.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils;
using System;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [Persistent]
    public sealed class SelectionTypicalElectrical : SelectionTypicalBase, ISelectionTypicalElectrical, ITypicalConfiguration, IHierarchyNode
    {
        #region Bondable Properties

        [Association("ModuleElectrical-SelectionTypicalElectrical"), Persistent("ModuleElectrical")]
        private ModuleElectrical fModuleElectrical;
        [Association("TemplateTypeElectrical-SelectionTypicalElectrical"), Persistent("TemplateTypeElectrical")]
        private TemplateTypeElectrical fTemplateTypeElectrical;
        [Persistent("TemplateElectrical"),Association("TemplateElectrical-SelectionTypicalElectrical")]
        private TemplateElectrical fTemplateElectrical;
        [Persistent("OffSetX")]
        private double fOffSetX;
        [Persistent("OffSetY")]
        private double fOffSetY;
        [Persistent("NewTemplate")]
        private bool fNewTemplate;


        #endregion

        public const string TYPE_DISPLAY_STRING = "Selection Typical Electrical";
        internal const string TYPE_ID_STRING = "SELTYPELEC";

        internal SelectionTypicalElectrical(Session session) : base(session) {}
        internal SelectionTypicalElectrical(Session session, SelectionTypicalElectrical source, ITransferInfo transferInfo) : base(session, source, transferInfo) {}

        public override string TypeDisp => TYPE_DISPLAY_STRING;
        public override string TypeId => TYPE_ID_STRING;

        #region Properties

        /// <summary>
        /// Loading and saving use the stored field so the persisted value is not replaced by the
        /// typical's. Example with typical 10 and stored 4: non-vertical gives 10; vertical without
        /// AllowPositionChanges gives 10; vertical with it gives 4; no typical gives 4.
        /// </summary>
        [PersistentAlias(nameof(fOffSetX))]
        public double OffSetX
        {
            get
            {
                if (IsSaving || IsLoading) return fOffSetX;
                if(TypicalElectrical != null && PlacementDirection != Direction.Vertical)
                       return TypicalElectrical.OffSetX;
                if (TypicalElectrical != null && PlacementDirection == Direction.Vertical)
                    if(!AllowPositionChanges)
                        return TypicalElectrical.OffSetX;
                return fOffSetX;
            }
            
            set
            {
                // Outside loading, writes are dropped when vertical placement forbids position
                // changes; in non-vertical placement the write is stored but the getter still
                // returns the typical's value.
                if (!IsLoading && PlacementDirection == Direction.Vertical && !AllowPositionChanges) return;
                bool changed = SetPropertyValue(nameof(OffSetX), ref fOffSetX, value);
            }
        }

        /// <summary>
        /// Same rules as OffSetX, applied to the Y offset.
        /// </summary>
        [PersistentAlias(nameof(fOffSetY))]
        public double OffSetY
        {
            get
            {
                if (IsSaving || IsLoading) return fOffSetY;
                if (TypicalElectrical != null && PlacementDirection != Direction.Vertical)
                    return TypicalElectrical.OffSetY;
                if (TypicalElectrical != null && PlacementDirection == Direction.Vertical)
                    if (!AllowPositionChanges)
                        return TypicalElectrical.OffSetY;
                return fOffSetY;
            }
            
            set
            {
                if (!IsLoading && PlacementDirection == Direction.Vertical && !AllowPositionChanges) return;
                bool changed = SetPropertyValue(nameof(OffSetY), ref fOffSetY, value);
            }
        }

        [PersistentAlias(nameof(fNewTemplate))]
        public bool NewTemplate
        {
            get { return fNewTemplate; }
            set
            {
                // Outside loading, writes are ignored unless IsNewTemplateEditable is true.
                if (!IsLoading && !IsNewTemplateEditable) return;
                bool changed = SetPropertyValue(nameof(NewTemplate), ref fNewTemplate, value);
            }
        }
        /// <summary>
        /// Expects TypicalElectrical to be set; editable only when the typical is not a stamp and
        /// its plugin module setting is named other than "YxPanelFull".
        /// </summary>
        [NonPersistent]
        public bool IsNewTemplateEditable => !TypicalElectrical.Stamp && TypicalElectrical.PluginModuleSetting.Name != "YxPanelFull";

        public bool IsLinkedToIo => ModuleElectrical?.IsLinkedToIo ?? false;

        [NonPersistent]
        public double Width => TypicalElectrical?.Width ?? 0;

        [NonPersistent]
        public double Height => TypicalElectrical?.Height ?? 0;

        /// <summary>
        /// Without a typical this is the enum's zero value, which the offset rules compare against
        /// Vertical.
        /// </summary>
        [NonPersistent]
        public Direction PlacementDirection => TypicalElectrical?.PlacementDirection ?? default(Direction);

        [NonPersistent]
        public bool Stamp => TypicalElectrical?.Stamp ?? false;

        /// <summary>
        /// Defaults to false, so with no typical, vertical placement blocks offset edits.
        /// </summary>
        [NonPersistent]
        public bool AllowPositionChanges => TypicalElectrical?.AllowPositionChanges ?? false;

        #endregion

        public override ModuleBase Module => ModuleElectrical;

        /// <summary>
        /// Fixed at -1 for this type.
        /// </summary>
        public int DividedSequenceNumber => -1;

        [NonPersistent]
        public TypicalElectrical TypicalElectrical => Typical as TypicalElectrical;
        ITypicalElectrical ISelectionTypicalElectrical.TypicalElectrical => TypicalElectrical;

        [PersistentAlias(nameof(fModuleElectrical))]
        public ModuleElectrical ModuleElectrical { get { return fModuleElectrical; } set { bool changed = SetPropertyValue(nameof(ModuleElectrical), ref fModuleElectrical, value); } }
        IModuleElectrical ISelectionTypicalElectrical.ModuleElectrical => ModuleElectrical;

        [PersistentAlias(nameof(fTemplateElectrical))]
        public TemplateElectrical TemplateElectrical { get { return fTemplateElectrical; } set { SetPropertyValue(nameof(TemplateElectrical), ref fTemplateElectrical, value); } }
        ITemplateElectrical ISelectionTypicalElectrical.TemplateElectrical => TemplateElectrical;

        [PersistentAlias(nameof(fTemplateTypeElectrical))]
        public TemplateTypeElectrical TemplateTypeElectrical { get { return fTemplateTypeElectrical; } set { SetTemplateTypeElectrical(value); } }
        ITemplateTypeElectrical ISelectionTypicalElectrical.TemplateTypeElectrical { get { return TemplateTypeElectrical; } set { SetTemplateTypeElectrical((TemplateTypeElectrical)value); } }
        /// <summary>
        /// New objects only set their own value; saved objects outside loading first propagate
        /// using the previous value, then store the new one.
        /// </summary>
        private void SetTemplateTypeElectrical(TemplateTypeElectrical templateType)
        {
            if (fTemplateTypeElectrical == templateType) return;
            TemplateTypeElectrical previous = fTemplateTypeElectrical;
            if (!IsNew && !IsLoading) SetTemplateTypeElectrical(templateType, previous);
            SetTemplateTypeInternal(templateType);
        }

        /// <summary>
        /// Sets only this object's field with notification and no propagation, so cascaded updates
        /// do not cascade again.
        /// </summary>
        internal void SetTemplateTypeInternal(TemplateTypeElectrical templateType)
        {
            bool changed = SetPropertyValue(nameof(TemplateTypeElectrical), ref fTemplateTypeElectrical, templateType);
        }

        private void SetTemplateTypeElectrical(TemplateTypeElectrical templateType, TemplateTypeElectrical previous)
        {
            // A root updates only derived selections still holding the previous type, matched by
            // Oid; derived copies already changed to another type keep it.
            if (IsRoot)
            {
                foreach (SelectionTypicalElectrical selectionTypicalElectrical in RootProviderLocator.GetDerivedCollection(this))
                    if (AreSame(selectionTypicalElectrical, previous))
                        selectionTypicalElectrical.SetTemplateTypeInternal(templateType);
            }
            else if (IsDerived) DerivedAttributeResolver.CascadeUpdate(this, nameof(TemplateTypeElectrical), templateType, nameof(SelectionTypicalElectrical.TemplateTypeElectrical) as string);
        }

        /// <summary>
        /// Compares by Oid through null-conditional access, so two missing types count as the same:
        /// with previous null, a derived copy with no type is updated.
        /// </summary>
        private bool AreSame(SelectionTypicalElectrical selection, TemplateTypeElectrical templateType) => selection.TemplateTypeElectrical?.Oid == templateType?.Oid;

        #region NotSupported

        /// <summary>
        /// This type has no panel.
        /// </summary>
        IPanel ISelectionTypicalElectrical.Panel => null;

        #endregion

        #region Aggregated
        /// <summary>
        /// Aggregated, so these instance records are deleted with this object.
        /// </summary>
        [Aggregated, Association("SelectionTypicalElectrical-InstanceSelectionTypicalElectrical")]
        private XPCollection<InstanceSelectionTypicalElectricalDE> InstanceSelectionTypicalElectricals => GetCollection<InstanceSelectionTypicalElectricalDE>(nameof(InstanceSelectionTypicalElectricals));
        #endregion

        public override IRootDerived Derive(ITransferInfo transferInfo)
        {
            SelectionTypicalElectrical derived = new SelectionTypicalElectrical(Session, this, transferInfo);
            derived.SetSelected(false);
            derived.SetDefinitionId(DefinitionId);
            return derived;
        }

        /// <summary>
        /// Returns a message when removal is refused; otherwise the result of ValidateDelete. A
        /// module derived from a typical refuses first; then root or template selections fall
        /// through to ValidateDelete, and other derived ones are refused.
        /// </summary>
        public override string ValidateRemove()
        {
            if (ModuleElectrical != null && ModuleElectrical.DerivedFromTypical)
                return MessageCatalog.Lookup("Can't delete Horizontal Selection Typical. Module is derived from Typical .");
            return (!IsDerived || IsTemplateTypical) ? ValidateDelete() : MessageCatalog.Lookup("Can't delete derived Selection Typical. Please delete the root.");
        }
 
        /// <summary>
        /// Module electrical wins; with neither owner set the result is null.
        /// </summary>
        public override ILinkedOwner GetOwner() => (ModuleElectrical as ILinkedOwner) ?? (TemplateElectrical as ILinkedOwner);

        /// <summary>
        /// Fields are written directly so setter guards, such as the vertical-placement check on
        /// offsets, do not drop copied values.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase target, ITransferInfo transferInfo)
        {
            SelectionTypicalElectrical sourceTypical = ArgumentGuard.CastAs<SelectionTypicalElectrical>(source, false), targetTypical = ArgumentGuard.CastAs<SelectionTypicalElectrical>(target, false);
            base.TransferFields(sourceTypical, targetTypical, transferInfo);
            targetTypical.fOffSetY = sourceTypical.fOffSetY;
            targetTypical.fOffSetX = sourceTypical.fOffSetX;
            targetTypical.fTemplateTypeElectrical = sourceTypical.TemplateTypeElectrical;
            targetTypical.fNewTemplate = sourceTypical.NewTemplate;
            targetTypical.fTemplateElectrical = sourceTypical.fTemplateElectrical;
        }

        /// <summary>
        /// TemplateElectrical is remapped only for derived copies; TemplateTypeElectrical always
        /// goes through its setter, which may cascade when the object is saved and not loading.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase item, ITransferInfo transferInfo)
        {
            base.ResolveReferences(item, transferInfo);
            if(IsDerived) TemplateElectrical = transferInfo.LookUpItem(TemplateElectrical);
            TemplateTypeElectrical = transferInfo.LookUpItem(TemplateTypeElectrical);
        }

        #region Overrides Product
        /// <summary>
        /// Found through the module electrical only; without one the product is null.
        /// </summary>
        public override IProduct Product => ModuleElectrical == null ? null : AttributeContainerExtensions.FindProduct(ModuleElectrical);
        #endregion

        /// <summary>
        /// The module electrical is the parent only if it is itself a hierarchy node.
        /// </summary>
        public IHierarchyNode GetParent() => ModuleElectrical as IHierarchyNode;

        /// <summary>
        /// Only TypicalVariable children are offered; any other type, or a missing typical, yields
        /// null.
        /// </summary>
        public XPBaseCollection GetChildren(Type type) => type == typeof(TypicalVariable) ? Typical?.TypicalVariables : null;
        /// <summary>
        /// Filters on records sharing this DefinitionId or flagged TypicalFixed.
        /// </summary>
        public CriteriaOperator GetCriteria() => CriteriaOperator.Parse("[DefinitionId]=? or [TypicalFixed]", DefinitionId, false);
    }
}
