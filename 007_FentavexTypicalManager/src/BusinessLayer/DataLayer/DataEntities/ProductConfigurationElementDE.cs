/*
 * Stores one node of a configuration's element tree. Each node belongs to a
 * ProductConfigurationDE, points to a ProductConfigurationValueDE, and may have a parent node,
 * with Children as the inverse of Parent through a shared association. The creating constructor
 * links the element both ways by calling the configuration's AddElement. A copy made with the
 * transfer constructor gets its three references in ResolveReferences, through transferInfo. Its
 * owner is the parent when there is one, else the configuration.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;

[Persistent("ProductConfigurationElement")]
internal class ProductConfigurationElementDE : FentavexGuid<ProductConfigurationElementDE>,
    IProductConfigurationElement2
{
    [Persistent("Parent"), Association("ProductConfigurationElement-ProductConfigurationElement")]
    private ProductConfigurationElementDE fParent;

    [Persistent("ProductConfiguration"), Association("ProductConfiguration-ProductConfigurationElement")]
    private ProductConfigurationDE fProductConfigurationDE;

    [Persistent("ProductConfigurationValue"), Association("ProductConfigurationElement-ProductConfigurationValue")]
    private ProductConfigurationValueDE fProductConfigurationValueDE;

    
    public ProductConfigurationElementDE(Session session) : base(session)
    {
    }

    public ProductConfigurationElementDE(Session session, ProductConfigurationValueDE configurationValue, ProductConfigurationDE configuration, Guid id) : base(session, id)
    {
        ArgumentGuard.CastAs<ProductConfigurationDE>(configuration, ResourceStrings.GetMessage(75301));
        ArgumentGuard.CastAs<ProductConfigurationValueDE>(configurationValue, ResourceStrings.GetMessage(75346));
        ProductConfiguration = configuration;
        // AddElement puts this element in the configuration's collection, sets
        // ProductConfiguration again and raises the configuration's change notification.
        ProductConfiguration.AddElement(this);
        ProductConfigurationValue = configurationValue;
    }


    public ProductConfigurationElementDE(Session session, ProductConfigurationElementDE source, ITransferInfo transferInfo) : base(session, source, transferInfo)
    {
    }

    #region IProductConfigurationElement2


    public override string TypeDisp { get; }
    public int SequenceNumber => -1;

    public Guid OwnerDefinitionId
    {
        get
        {
            ILinkedOwner y = GetOwner();
            return (y == null) ? Guid.Empty : y.DefinitionId;
        }
    }

    public Guid DefinitionId => GlobalId;


    [PersistentAlias("fParent")]
    IProductConfigurationElement2 IProductConfigurationElement2.Parent
    {
        get => Parent;
        // Null clears the parent. Any other implementation than ProductConfigurationElementDE
        // throws InvalidCastException at the cast.
        set => Parent = ((value == null) ? null : ((ProductConfigurationElementDE)value));
    }

    [PersistentAlias("fParent")]
    public ProductConfigurationElementDE Parent
    {
        get => fParent;
        set => SetPropertyValue(ResourceStrings.GetMessage(31837), ref fParent, value);
    }

    [PersistentAlias("fProductConfigurationDE")]
    IInstanceProductConfiguration2 IProductConfigurationElement2.ProductConfiguration => ProductConfiguration;

    [PersistentAlias("fProductConfigurationDE")]
    public ProductConfigurationDE ProductConfiguration
    {
        get => fProductConfigurationDE;
        set => SetPropertyValue(ResourceStrings.GetMessage(74989), ref fProductConfigurationDE, value);
    }

    [PersistentAlias("fProductConfigurationValueDE")]
    IProductConfigurationHolder IProductConfigurationElement2.ProductConfigurationValue => ProductConfigurationValue;

    [PersistentAlias("fProductConfigurationValueDE")]
    public ProductConfigurationValueDE ProductConfigurationValue
    {
        get => fProductConfigurationValueDE;
        set => SetPropertyValue(ResourceStrings.GetMessage(75030), ref fProductConfigurationValueDE, value);
    }

    IEnumerable<IProductConfigurationElement2> IProductConfigurationElement2.Children => Children;

    /// <summary>
    /// Shares its association name with fParent, so an element is listed here exactly when its
    /// Parent is this element; Aggregated makes the children part of this element.
    /// </summary>
    [Aggregated, Association("ProductConfigurationElement-ProductConfigurationElement")]
    public XPCollection<ProductConfigurationElementDE> Children => GetCollection<ProductConfigurationElementDE>(ResourceStrings.GetMessage(36053));

    #endregion

    #region IProductConfigurationElement2

    protected override void ResolveReferences(ProductConfigurationElementDE source, ITransferInfo transferInfo)
    {
        base.ResolveReferences(source, transferInfo);
        // Each reference is mapped to its copy, which must already exist when this runs; Parent
        // stays tied to the copied tree, not to the source tree.
        ProductConfiguration = transferInfo.LookUpItem(source.ProductConfiguration);
        ProductConfigurationValue = transferInfo.LookUpItem(source.ProductConfigurationValue);
        Parent = transferInfo.LookUpItem(source.Parent);
    }

    public override string GetValidationTextOnSave()
    {
        // A configuration and a value are both required; Parent may be null for top-level
        // elements.
        PredicateCaches.AssertNotNull<ProductConfigurationDE>(ResourceStrings.GetMessage(75081), ProductConfiguration);
        PredicateCaches.AssertNotNull<ProductConfigurationValueDE>(ResourceStrings.GetMessage(75186), ProductConfigurationValue);
        return base.GetValidationTextOnSave();
    }

    /// <summary>
    /// Top-level elements report their configuration as owner; nested ones report their parent
    /// element.
    /// </summary>
    public ILinkedOwner GetOwner() => (ILinkedOwner)Parent ?? ProductConfiguration;

    #endregion

    public override List<string> ConfigurationProperties => new List<string>();

    /// <summary>
    /// Every change to an element counts as a configuration change, whatever the member.
    /// </summary>
    public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService service) => service.AlwaysChanged();
}
