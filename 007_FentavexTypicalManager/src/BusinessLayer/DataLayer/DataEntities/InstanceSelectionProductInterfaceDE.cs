/*
 * Links one instance product to one selection product interface and persists per-attribute inherit
 * flags as a serialized string, falling back to true for attributes not yet recorded. Instances
 * form a source-to-targets tree: each entity points to at most one source, and TryAddTarget adds
 * targets while skipping duplicates by GlobalId. The constructor registers the entity with its
 * InstanceProductDE before SelectionProductInterfaceService builds links. When an entity is
 * copied, TransferFields copies the selection, match and tag values plus a separate copy of the
 * flag dictionary, and AfterTransfer rebuilds links through the same service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    [Persistent("InstanceSelectionProductInterface")]
    public class InstanceSelectionProductInterfaceDE : FentavexGuid, IInstanceProductInterface
    {
        #region XPomember

        /// <summary>
        /// Maps an attribute's DefinitionGlobalId to its inherit flag. It has no column of its own;
        /// it is stored only through the serialized AttributeInherit property.
        /// </summary>
        private Dictionary<Guid, bool> fAttributeInherit = new Dictionary<Guid, bool>();

        [Association("SelectionProductInterface-InstanceSelectionProductInterface")]
        [Persistent("SelectionProductInterface")]
        private SelectionProductInterface fSelectionProductInterface;

        [Association("InstanceProduct-InstanceSelectionProductInterface")]
        [Persistent("InstanceProduct")]
        private InstanceProductDE fInstanceProduct;

        [Persistent("FunctionMatch")]
        private string fFunctionMatch;

        [Persistent("TagId")]
        private string fTagId;

        [Association("SourceInstanceSelectionProductInterface-TargetInstanceSelectionProductInterface")]
        [Persistent("SourceInstanceSelectionProductInterface")]
        private InstanceSelectionProductInterfaceDE fSourceInstanceSelectionProductInterfaceDE;

        #endregion

        public InstanceSelectionProductInterfaceDE(Session session) : base(session)
        {
        }

        /// <summary>
        /// Assigns and registers InstanceProduct first, then sets the selection through
        /// SetSelectionProductInterface. The cast of y to InstanceProductDE throws
        /// InvalidCastException for any other IProjectInstance implementation.
        /// </summary>
        public InstanceSelectionProductInterfaceDE(Session session, SelectionProductInterface x, IProjectInstance y, Guid id) : base(session, id)
        {
            fAttributeInherit = new Dictionary<Guid, bool>();
            var selectionProductInterface = ArgumentGuard.CastAs<SelectionProductInterface>(x, ErrorMessagesContainer.Object_cannot_be_null);
            var projectInstance = ArgumentGuard.CastAs<IProjectInstance>(y, ErrorMessagesContainer.Object_cannot_be_null);

            InstanceProduct = (InstanceProductDE) y;
            InstanceProduct.AddInstance(this);

            SetSelectionProductInterface(x);
        }

        /// <summary>
        /// Passes the source and transfer info to the base constructor; the copying specific to
        /// this class is in TransferFields and AfterTransfer.
        /// </summary>
        public InstanceSelectionProductInterfaceDE(Session session, InstanceSelectionProductInterfaceDE source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
        }

        #region Properties

        /// <summary>
        /// Null-conditional, so the value is null when no selection is set; DefinitionId below has
        /// no such guard and throws in that case.
        /// </summary>
        public override string TypeDisp => SelectionProductInterface?.TypeDisp;

        public Guid DefinitionId => SelectionProductInterface.DefinitionId;

        /// <summary>
        /// Unlimited size because the serialized dictionary grows with every attribute that is
        /// recorded.
        /// </summary>
        [SizeAttribute(SizeAttribute.Unlimited)]
        [Persistent]
        public string AttributeInherit
        {
            get => fAttributeInherit.Serialize();
            // A null result from Deserialize becomes an empty dictionary, so fAttributeInherit is
            // never left null.
            set => fAttributeInherit = value.Deserialize<Dictionary<Guid, bool>>() ?? new Dictionary<Guid, bool>();
        }

        [PersistentAlias(nameof(fFunctionMatch))]
        public string FunctionMatch
        {
            get => fFunctionMatch;
            set => SetPropertyValue(nameof(FunctionMatch), ref fFunctionMatch, value);
        }

        [PersistentAlias(nameof(fTagId))]
        public string TagId
        {
            get => fTagId;
            set => SetPropertyValue(nameof(TagId), ref fTagId, value);
        }

        [PersistentAlias(nameof(fInstanceProduct))]
        public InstanceProductDE InstanceProduct
        {
            get => fInstanceProduct;
            set => SetPropertyValue(nameof(InstanceProduct), ref fInstanceProduct, value);
        }

        [PersistentAlias(nameof(fSelectionProductInterface))]
        public SelectionProductInterface SelectionProductInterface
        {
            get => fSelectionProductInterface;
            set => SetPropertyValue(nameof(SelectionProductInterface), ref fSelectionProductInterface, value);
        }

        [PersistentAlias(nameof(fSourceInstanceSelectionProductInterfaceDE))]
        public InstanceSelectionProductInterfaceDE SourceInstanceSelectionProductInterface
        {
            get => fSourceInstanceSelectionProductInterfaceDE;
            set
            {
                // Reloads the target collection of the current source, if there is one, before the
                // reference moves to the new value.
                fSourceInstanceSelectionProductInterfaceDE?.TargetSelectionProductInterfaces?.Reload();

                SetPropertyValue(nameof(SourceInstanceSelectionProductInterface),
                    ref fSourceInstanceSelectionProductInterfaceDE, value);
            }
        }

        /// <summary>
        /// The opposite end of the association on fSourceInstanceSelectionProductInterfaceDE: it
        /// holds the entities whose source is this one.
        /// </summary>
        [Association("SourceInstanceSelectionProductInterface-TargetInstanceSelectionProductInterface")]
        public XPCollection<InstanceSelectionProductInterfaceDE> TargetSelectionProductInterfaces => GetCollection<InstanceSelectionProductInterfaceDE>(nameof(TargetSelectionProductInterfaces));

        #endregion

        #region Interface Implementation

        IInstanceProductInterface IInstanceProductInterface.SourceInstanceSelectionProductInterface
        {
            get => SourceInstanceSelectionProductInterface;
            // A non-null value of any other IInstanceProductInterface type throws
            // InvalidCastException; null passes through and clears the source.
            set => SourceInstanceSelectionProductInterface = (InstanceSelectionProductInterfaceDE) value;
        }

        IEnumerable<IInstanceProductInterface> IInstanceProductInterface.TargetSelectionProductInterfaces => TargetSelectionProductInterfaces;

        void IInstanceProductInterface.AddTarget(IInstanceProductInterface e)
        {
            TryAddTarget(e);
        }

        /// <summary>
        /// Silently ignores arguments that are not InstanceSelectionProductInterfaceDE. Example:
        /// with targets of GlobalId A and B, adding an entity with GlobalId A makes All return
        /// false, so nothing is added.
        /// </summary>
        protected void TryAddTarget(IInstanceProductInterface instanceProductInterface)
        {
            if (instanceProductInterface is InstanceSelectionProductInterfaceDE dataEntity)
            {
                if (!TargetSelectionProductInterfaces.All(x => x.GlobalId != dataEntity.GlobalId))
                {
                    return;
                }

                TargetSelectionProductInterfaces.Add(dataEntity);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Writes the field directly instead of using SetPropertyValue, so no property-change
        /// notification is raised before the links are built.
        /// </summary>
        private void SetSelectionProductInterface(SelectionProductInterface value)
        {
            var selectionProductInterface = ArgumentGuard.CastAs<SelectionProductInterface>(value, ErrorMessagesContainer.Object_cannot_be_null);

            fSelectionProductInterface = value;
            SelectionProductInterfaceService.BuildLinksSelectionPi(this, value);
        }

        /// <summary>
        /// Copies all Data important for Instance Product to new Instance
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            var sourcedataEntity = ArgumentGuard.CastAs<InstanceSelectionProductInterfaceDE>(source, false);
            var dataEntity = ArgumentGuard.CastAs<InstanceSelectionProductInterfaceDE>(copy, false);

            base.TransferFields(sourcedataEntity, dataEntity, transferInfo);

            // The copy shares the same SelectionProductInterface reference. InstanceProduct and
            // the source link are not copied here.
            dataEntity.fSelectionProductInterface = sourcedataEntity.fSelectionProductInterface;
            dataEntity.fFunctionMatch = sourcedataEntity.fFunctionMatch;
            dataEntity.fTagId = sourcedataEntity.TagId;
            // The dictionary is copied, so later SetAttributeInherit calls on either entity affect
            // only that entity.
            dataEntity.fAttributeInherit = new Dictionary<Guid, bool>(sourcedataEntity.fAttributeInherit);
        }

        protected override void AfterTransfer(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.AfterTransfer(source, transferInfo);
            // Runs after the base transfer so that the links are built with the source and the
            // transfer info.
            SelectionProductInterfaceService.BuildLinksSelectionPi(this, source, transferInfo);
        }

        public override string GetValidationTextOnSave()
        {
            PredicateCaches.CheckRequired(nameof(InstanceProduct), InstanceProduct);
            PredicateCaches.CheckRequired(nameof(SelectionProductInterface), SelectionProductInterface);
            return base.GetValidationTextOnSave();
        }

        /// <summary>
        /// A lookup can change the entity: an unknown attribute is stored as true and raises a
        /// change. For example, the first query for a new definition id writes {id: true} and
        /// returns true, and later queries read that stored value.
        /// </summary>
        public bool HasAttribute(IInstanceSelectionProductInterfaceAttribute instanceSelectionProductInterfaceAttribute)
        {
            if (!fAttributeInherit.TryGetValue(instanceSelectionProductInterfaceAttribute.DefinitionGlobalId, out var result))
            {
                SetAttributeInherit(instanceSelectionProductInterfaceAttribute, true);
                return true;
            }

            return result;
        }

        public void SetAttributeInherit(IInstanceSelectionProductInterfaceAttribute e, bool x)
        {
            fAttributeInherit[e.DefinitionGlobalId] = x;
            // Dictionary mutations bypass the AttributeInherit setter, so the change is raised
            // manually under that property's name.
            OnChanged(nameof(AttributeInherit));
        }

        #endregion

        #region ILinked

        Guid ILinked.OwnerDefinitionId => OwnerDefinitionId;

        /// <summary>
        /// Guid.Empty when there is no owner, meaning InstanceProduct is null.
        /// </summary>
        protected Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        #endregion

        #region ISequenceNumber

        int ISequenceNumber.SequenceNumber => SequenceNumber;

        /// <summary>
        /// Throws NullReferenceException when SelectionProductInterface is null.
        /// </summary>
        protected int SequenceNumber => SelectionProductInterface.SequenceNumber;

        #endregion

        public ILinkedOwner GetOwner()
        {
            return InstanceProduct;
        }

        public override List<string> ConfigurationProperties => new List<string>();

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService configurationChangeRegisterService)
        {
            return configurationChangeRegisterService.AlwaysChanged();
        }
    }
}
