/*
 * Defines an XPO-persisted record that places one module I/O definition inside a project instance
 * product, with optional panel, channel, symbolic, text item and signal type. There are three ways
 * to build it: loading through a session, copying from a source under transfer info, or creating
 * from a module I/O and a project instance. The creating path sets the product first, registers
 * with it, and then associates the module I/O. Copies run TransferFields and then AfterTransfer to
 * link with the source. Validation, owner, sequence number and display type all read
 * InstanceProduct and ModuleIo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
  [PersistentAttribute("InstanceModuleIo")]
  public class InstanceModuleIoDE : FentavexGuid<InstanceModuleIoDE>, IInstanceIoModule, ILinked, ISequenceNumber, IFentavexGuid, IFentavexBase, IEntityBase, INotifyPropertyChanged, IType
  {
    /// <summary>
    /// Each Association name here must match the one on the related class's collection, so XPO can
    /// pair the two ends of the relation.
    /// </summary>
    [Persistent("InstanceProduct")]
    [Association("InstanceProduct-InstanceModuleIo")]
    private InstanceProductDE fInstanceProduct;
    [Persistent("Panel")]
    [Association("Panel-InstanceModuleIo")]
    private Panel fPanel;
    [Persistent("IoTextItem")]
    private IoTextItem fIoTextItem;
    [Persistent("IoSymbolic")]
    private IoSymbolic fIoSymbolic;
    [Persistent("IsLocked")]
    private bool fIsLocked;
    [Persistent("IoSignalType")]
    private IoSignalType fIoSignalType;
    [Association("ModuleIo-InstanceModuleIoDE")]
    [Persistent("ModuleIo")]
    private ModuleIo fModuleIo;
    [Association("IoChannel-InstanceModuleIo")]
    [Persistent("IoChannel")]
    private IoChannel fIoChannel;
    internal InstanceModuleIoDE(Session session)
      : base(session)
    {
    }

    internal InstanceModuleIoDE(Session session, InstanceModuleIoDE source, ITransferInfo transferInfo)
      : base(session, source, transferInfo)
    {
    }

    internal InstanceModuleIoDE(Session session, ModuleIo moduleIo, IProjectInstance projectInstance, Guid id)
      : base(session, id)
    {
      // The hard cast on the next line goes through object, so it throws InvalidCastException if
      // the instance is another IProjectInstance implementation.
      ArgumentGuard.CastAs<IProjectInstance>(projectInstance, ResourceStrings.GetMessage(72481));
      this.InstanceProduct = (InstanceProductDE) (object) projectInstance;
      // InstanceProduct is assigned before AddInstance so the product sees an entity that already
      // points back at it; the module I/O is attached last.
      this.InstanceProduct.AddInstance((IInstanceIoModule) this);
      this.SetModuleIo(moduleIo);
    }

    public override string TypeDisp
    {
      get => this.ModuleIo?.TypeDisp;
    }

    /// <summary>
    /// PersistentAlias lets criteria written against the property resolve to the stored field.
    /// </summary>
    [PersistentAlias("fIsLocked")]
    public bool IsLocked
    {
      get => this.fIsLocked;
      set => this.SetPropertyValue<bool>(ResourceStrings.GetMessage(70994), ref this.fIsLocked, value);
    }

    [PersistentAlias("fInstanceProduct")]
    public InstanceProductDE InstanceProduct
    {
      get => this.fInstanceProduct;
      set => this.SetPropertyValue<InstanceProductDE>(ResourceStrings.GetMessage(39273), ref this.fInstanceProduct, value);
    }

    [PersistentAlias("fPanel")]
    public Panel Panel
    {
      get => this.fPanel;
      set => this.SetPropertyValue<Panel>(ResourceStrings.GetMessage(18082), ref this.fPanel, value);
    }

    [PersistentAlias("fModuleIo")]
    public ModuleIo ModuleIo
    {
      get => this.fModuleIo;
      set => this.SetPropertyValue<ModuleIo>(ResourceStrings.GetMessage(37433), ref this.fModuleIo, value);
    }

    [PersistentAlias("fIoChannel")]
    public IoChannel IoChannel
    {
      get => this.fIoChannel;
      set => this.SetPropertyValue<IoChannel>(ResourceStrings.GetMessage(34561), ref this.fIoChannel, value);
    }

    [PersistentAlias("fIoSymbolic")]
    public IoSymbolic IoSymbolic
    {
      get => this.fIoSymbolic;
      set => this.SetPropertyValue<IoSymbolic>(ResourceStrings.GetMessage(35490), ref this.fIoSymbolic, value);
    }

    [PersistentAlias("fIoTextItem")]
    public IoTextItem IoTextItem
    {
      get => this.fIoTextItem;
      set => this.SetPropertyValue<IoTextItem>(ResourceStrings.GetMessage(71036), ref this.fIoTextItem, value);
    }

    [PersistentAlias("fIoSignalType")]
    public IoSignalType IoSignalType
    {
      get => this.fIoSignalType;
      set => this.SetPropertyValue<IoSignalType>(ResourceStrings.GetMessage(71011), ref this.fIoSignalType, value);
    }

    private void SetModuleIo(ModuleIo moduleIo)
    {
      ArgumentGuard.CastAs<ModuleIo>(moduleIo, ResourceStrings.GetMessage(72922));
      // The field is written directly rather than through SetPropertyValue, so no property-change
      // notification is raised for this assignment.
      this.fModuleIo = moduleIo;
      AssociationManager.Associate((IInstanceIoModule) this, moduleIo);
    }

    /// <summary>
    /// Panel, channel, symbolic, text item, signal type and module I/O are copied by reference;
    /// fInstanceProduct and fIsLocked are not copied here.
    /// </summary>
    protected override void TransferFields(InstanceModuleIoDE source, InstanceModuleIoDE target, ITransferInfo transferInfo)
    {
      base.TransferFields(source, target, transferInfo);
      target.fPanel = source.fPanel;
      target.fIoChannel = source.fIoChannel;
      target.fIoSymbolic = source.fIoSymbolic;
      target.fIoTextItem = source.fIoTextItem;
      target.fIoSignalType = source.fIoSignalType;
      target.fModuleIo = source.fModuleIo;
    }

    protected override void AfterTransfer(InstanceModuleIoDE source, ITransferInfo transferInfo)
    {
      base.AfterTransfer(source, transferInfo);
      // Runs after the base transfer, when the copied fields are in place, and links this copy to
      // its source under the same transfer info.
      AssociationManager.Associate((IInstanceIoModule) this, (IInstanceIoModule) source, transferInfo);
    }

    public override string GetValidationTextOnSave()
    {
      // Both required links are checked before the base validation text is returned.
      PredicateCaches.CheckNotNull<InstanceProductDE>(ResourceStrings.GetMessage(72959), this.InstanceProduct);
      PredicateCaches.CheckNotNull<ModuleIo>(ResourceStrings.GetMessage(73028), this.ModuleIo);
      return base.GetValidationTextOnSave();
    }

    Guid ILinked.OwnerDefinitionId => this.OwnerDefinitionId;

    /// <summary>
    /// Falls back to Guid.Empty when GetOwner yields null, which happens when InstanceProduct is
    /// unset.
    /// </summary>
    protected Guid OwnerDefinitionId
    {
      get
      {
        ILinkedOwner owner = this.GetOwner();
        if (owner != null)
          return owner.DefinitionId;
        else
          return Guid.Empty;
      }
    }

    int ISequenceNumber.SequenceNumber => this.SequenceNumber;

    /// <summary>
    /// Needs ModuleIo to be set; with a null ModuleIo this throws NullReferenceException instead of
    /// returning a default.
    /// </summary>
    protected int SequenceNumber => this.ModuleIo.SequenceNumber;

    /// <summary>
    /// A null InstanceProduct passes through the cast as null.
    /// </summary>
    public ILinkedOwner GetOwner() => (ILinkedOwner) this.InstanceProduct;

    public override List<string> ConfigurationProperties
    {
      get
      {
        // A new list is built on each read, and it uses the same message keys that the IoChannel,
        // IoSymbolic, IoTextItem and IoSignalType setters pass to SetPropertyValue.
        return new List<string>()
        {
          ResourceStrings.GetMessage(34561),
          ResourceStrings.GetMessage(35490),
          ResourceStrings.GetMessage(71036),
          ResourceStrings.GetMessage(71011)
        };
      }
    }

    public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService changeRegisterService)
    {
      // New or deleted entities never report a configuration change; only persisted, live ones are
      // handed to the service.
      if (this.IsNew || this.IsDeleted)
        return false;
      else
        return changeRegisterService.HasChangedSignificantly((IFentavexBase) this);
    }
  }
}
