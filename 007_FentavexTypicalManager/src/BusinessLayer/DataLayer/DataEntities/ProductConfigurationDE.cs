/*
 * Persists a product configuration for one LibraryProduct, with two kinds of children. Elements
 * and values are aggregated XPO associations. Compositions and settings are plain lists kept as
 * serialized text in two unlimited-size columns: each list is deserialized on first access and
 * cached, changed in memory, marked dirty through OnChanged, and written back to its column in
 * OnSaving. ResetCachedState drops both caches so the next read comes from the columns again.
 * Copying runs in two steps: TransferFields creates element and value copies in the target
 * session, and ResolveReferences later relinks the library product and rebuilds the composition
 * and setting lists through transferInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;

[Persistent("ProductConfiguration")]
internal class ProductConfigurationDE : FentavexGuid<ProductConfigurationDE>, IInstanceProductConfiguration2
{
    /// <summary>
    /// The only stored link to the owning library product; GetOwner, OwnerDefinitionId and
    /// RegisterConfigurationChange all read through it.
    /// </summary>
    [Persistent("LibraryProduct")] private LibraryProduct fLibraryProduct;
    /// <summary>
    /// Serialized form of the composition list; the list cache is the working copy, and this text
    /// is replaced only in OnSaving.
    /// </summary>
    [Persistent("Compositions"), Size(SizeAttribute.Unlimited)] private string fCompositionsString;
    [Persistent("Settings"), Size(SizeAttribute.Unlimited)] private string fSettingsString;

    /// <summary>
    /// Cache of the deserialized compositions; null means not yet read, and OnSaving then leaves
    /// the stored text untouched.
    /// </summary>
    private List<ProductConfigurationCompositionDE> fProductConfigurationCompositions;
    private List<ProductConfigurationSettingDE> fProductConfigurationSettings;
    
    
    public ProductConfigurationDE(Session session) : base(session)
    {
    }

    public ProductConfigurationDE(Session session, Guid id, LibraryProduct libraryProduct) : base(session, id)
    {
        ArgumentGuard.CastAs<LibraryProduct>(libraryProduct, ResourceStrings.GetMessage(61430));
        LibraryProduct = libraryProduct;
    }

    public ProductConfigurationDE(Session session, ProductConfigurationDE source, ITransferInfo transferInfo) : base(session, source, transferInfo)
    {
    }

    #region IInstanceProductConfiguration2


    public override string TypeDisp { get; }
    public int SequenceNumber => -1;

    public Guid OwnerDefinitionId
    {
        get
        {
            // A configuration with no library product reports Guid.Empty as its owner id.
            ILinkedOwner y = GetOwner();
            return (y == null) ? Guid.Empty : y.DefinitionId;
        }
    }

    public Guid DefinitionId => GlobalId;

    [PersistentAlias("fCompositionsString")]
    public string Compositions
    {
        get => fCompositionsString;
        // Private: within this class only OnSaving assigns it, from the serialized cache.
        private set => SetPropertyValue(ResourceStrings.GetMessage(74612), ref fCompositionsString, value);
    }

    IEnumerable<IProductConfigurationCompositions> IInstanceProductConfiguration2.ProductConfigurationCompositions => ProductConfigurationCompositions;

    /// <summary>
    /// `??=` deserializes only once per cache lifetime, and a null result becomes an empty list.
    /// Add and Remove therefore change this same instance until it is saved or the cache is reset.
    /// </summary>
    private List<ProductConfigurationCompositionDE> ProductConfigurationCompositions =>
        fProductConfigurationCompositions ??= ModuleTypeSerializer.Deserialize<List<ProductConfigurationCompositionDE>>(fCompositionsString) ?? new List<ProductConfigurationCompositionDE>();

    [PersistentAlias("fSettingsString")]
    public string Settings
    {
        get => fSettingsString;
        // Like Compositions, this is written only from OnSaving.
        private set => SetPropertyValue(ResourceStrings.GetMessage(74651), ref fSettingsString, value);
    }

    IEnumerable<IProductConfigurationSetting2> IInstanceProductConfiguration2.ProductConfigurationSettings => ProductConfigurationSettings;

    private List<ProductConfigurationSettingDE> ProductConfigurationSettings =>
        fProductConfigurationSettings ??= ModuleTypeSerializer.Deserialize<List<ProductConfigurationSettingDE>>(fSettingsString) ?? new List<ProductConfigurationSettingDE>();

    [PersistentAlias("fLibraryProduct")] ILibraryProduct IInstanceProductConfiguration2.LibraryProduct => LibraryProduct;

    [PersistentAlias("fLibraryProduct")]
    public LibraryProduct LibraryProduct
    {
        get => fLibraryProduct;
        set => SetPropertyValue(ResourceStrings.GetMessage(74545), ref fLibraryProduct, value);
    }

    IEnumerable<IProductConfigurationElement2> IInstanceProductConfiguration2.ProductConfigurationElements => ProductConfigurationElements;

    /// <summary>
    /// Aggregated, so the elements belong to this configuration, and the same association name
    /// links back to ProductConfigurationElementDE's ProductConfiguration field.
    /// </summary>
    [Aggregated, Association("ProductConfiguration-ProductConfigurationElement")]
    internal XPCollection<ProductConfigurationElementDE> ProductConfigurationElements => GetCollection<ProductConfigurationElementDE>(ResourceStrings.GetMessage(74682));

    IEnumerable<IProductConfigurationHolder> IInstanceProductConfiguration2.ProductConfigurationValues => ProductConfigurationValues;
    
    [Association("ProductConfiguration-ProductConfigurationValue"), Aggregated]
    internal XPCollection<ProductConfigurationValueDE> ProductConfigurationValues => GetCollection<ProductConfigurationValueDE>(ResourceStrings.GetMessage(74739));

    /// <summary>
    /// Elements and values are copied with the target's session. Their references are relinked
    /// later in ResolveReferences, after transferInfo knows every copy.
    /// </summary>
    protected override void TransferFields(ProductConfigurationDE source, ProductConfigurationDE target, ITransferInfo transferInfo)
    {
        base.TransferFields(source, target, transferInfo);
        foreach (ProductConfigurationElementDE element in source.ProductConfigurationElements)
        {
            ProductConfigurationElementDE elementCopy = new ProductConfigurationElementDE(target.Session, element, transferInfo);
            target.ProductConfigurationElements.Add(elementCopy);
        }

        foreach (ProductConfigurationValueDE value in source.ProductConfigurationValues)
        {
            ProductConfigurationValueDE valueCopy = new ProductConfigurationValueDE(target.Session, value, transferInfo);
            target.ProductConfigurationValues.Add(valueCopy);
        }
    }

    #endregion

    #region IInstanceProductConfiguration2

    /// <summary>
    /// Runs after every copy exists, so LookUpItem can map the source library product to its
    /// counterpart before the serialized lists are rebuilt.
    /// </summary>
    protected override void ResolveReferences(ProductConfigurationDE source, ITransferInfo transferInfo)
    {
        base.ResolveReferences(source, transferInfo);
        LibraryProduct = transferInfo.LookUpItem(source.LibraryProduct);
        TransferCompositions(source, transferInfo);
        TransferSettings(source, transferInfo);
    }


    /// <summary>
    /// Each source composition is cloned and remapped, then appended to this object's cached list.
    /// No change is signaled here, so OnSaving writes the list only when the object is new or its
    /// compositions member is marked changed.
    /// </summary>
    private void TransferCompositions(ProductConfigurationDE source, ITransferInfo transferInfo)
    {
        foreach (ProductConfigurationCompositionDE item in source.ProductConfigurationCompositions)
        {
            ProductConfigurationCompositionDE productConfigurationCompositionDE = new ProductConfigurationCompositionDE(item);
            productConfigurationCompositionDE.Transfer(transferInfo);
            ProductConfigurationCompositions.Add(productConfigurationCompositionDE);
        }
    }

    private void TransferSettings(ProductConfigurationDE source, ITransferInfo transferInfo)
    {
        foreach (ProductConfigurationSettingDE item in source.ProductConfigurationSettings)
        {
            // The copy keeps the source's product item id and setting type; ResolveProductItem
            // then swaps the id for the copied item's id when transferInfo knows it.
            ProductConfigurationSettingDE productConfigurationCompositionDE = new ProductConfigurationSettingDE(item);
            productConfigurationCompositionDE.ResolveProductItem(transferInfo);
            ProductConfigurationSettings.Add(productConfigurationCompositionDE);
        }
    }

    

    protected override void OnSaving()
    {
        // Serializes only when the object is new or the compositions member is marked changed, and
        // only if the cache was loaded. For example, a saved configuration whose compositions were
        // never read skips this branch and keeps its stored text.
        if ((IsNew || (IsChanged && ChangedMembers.Any((XPMemberInfo member) => member.Name == ResourceStrings.GetMessage(74867)))) && fProductConfigurationCompositions != null)
        {
            Compositions = ModuleTypeSerializer.Serialize(fProductConfigurationCompositions);
        }

        // Same rule for settings, keyed on the member name that OnSettingsChanged passes.
        if ((IsNew || (IsChanged && ChangedMembers.Any((XPMemberInfo member) => member.Name == ResourceStrings.GetMessage(74932)))) && fProductConfigurationSettings != null)
        {
            Settings = ModuleTypeSerializer.Serialize(fProductConfigurationSettings);
        }

        // Called after the columns are refreshed, so the base save sees the new text.
        base.OnSaving();
    }

    public ILinkedOwner GetOwner() => LibraryProduct;

    public override string GetValidationTextOnSave()
    {
        // A configuration cannot pass save validation without a library product.
        PredicateCaches.AssertNotNull<LibraryProduct>(ResourceStrings.GetMessage(74792), LibraryProduct);
        return base.GetValidationTextOnSave();
    }

    #endregion

    #region IInstanceProductConfiguration2

    public void AddElement(IProductConfigurationElement2 element)
    {
        // Other implementations of the interface are ignored without error.
        if (!(element is ProductConfigurationElementDE productConfigurationElementDE))
        {
            return;
        }

        ProductConfigurationElements.Add(productConfigurationElementDE);
        // Sets the back reference too, so the element knows its configuration before the change is
        // raised.
        productConfigurationElementDE.ProductConfiguration = this;
        OnChanged(ResourceStrings.GetMessage(74682));
    }

    public void AddValue(IProductConfigurationHolder value)
    {
        if (!(value is ProductConfigurationValueDE productConfigurationValueDE))
        {
            return;
        }

        ProductConfigurationValues.Add(productConfigurationValueDE);
        productConfigurationValueDE.ProductConfiguration = this;
        OnChanged(ResourceStrings.GetMessage(74739));
    }

    void IInstanceProductConfiguration2.AddComposition(IProductConfigurationCompositions composition)
    {
        if (!(composition is ProductConfigurationCompositionDE productConfigurationCompositionDE))
        {
            return;
        }

        // Changes the cached list, then marks the compositions member so OnSaving serializes it.
        ProductConfigurationCompositions.Add(productConfigurationCompositionDE);
        OnCompositionsChanged();
    }

    void IInstanceProductConfiguration2.RemoveComposition(IProductConfigurationCompositions composition)
    {
        if (!(composition is ProductConfigurationCompositionDE productConfigurationCompositionDE))
        {
            return;
        }

        // List.Remove uses equality; if nothing matches, the list stays the same, yet it is still
        // marked changed.
        ProductConfigurationCompositions.Remove(productConfigurationCompositionDE);
        OnCompositionsChanged();
    }

    private void OnCompositionsChanged()
    {
        OnChanged(ResourceStrings.GetMessage(74867));
    }

    void IInstanceProductConfiguration2.AddSetting(IProductConfigurationSetting2 setting)
    {
        if (!(setting is ProductConfigurationSettingDE productConfigurationSettingDE))
        {
            return;
        }

        ProductConfigurationSettings.Add(productConfigurationSettingDE);
        OnSettingsChanged();
    }

    void IInstanceProductConfiguration2.RemoveSetting(IProductConfigurationSetting2 setting)
    {
        if (!(setting is ProductConfigurationSettingDE productConfigurationSettingDE))
        {
            return;
        }

        // The change is signaled whether or not a setting was removed.
        bool flag = ProductConfigurationSettings.Remove(productConfigurationSettingDE);
        OnSettingsChanged();
    }

    private void OnSettingsChanged()
    {
        OnChanged(ResourceStrings.GetMessage(74932));
    }

    /// <summary>
    /// Callers that change a composition in place use this to force reserialization on the next
    /// save.
    /// </summary>
    void IInstanceProductConfiguration2.SetConfigurationCompositionsAsChanged()
    {
        OnCompositionsChanged();
    }

    

    #endregion

    protected override void ResetCachedState()
    {
        base.ResetCachedState();
        // Unsaved edits held only in the caches are discarded here; the next access deserializes
        // the stored text again.
        fProductConfigurationCompositions = null;
        fProductConfigurationSettings = null;
    }

    /// <summary>
    /// A new list on each call, naming the two members whose changes count as configuration
    /// changes.
    /// </summary>
    public override List<string> ConfigurationProperties => new List<string>
    {
        ResourceStrings.GetMessage(74867),
        ResourceStrings.GetMessage(74932)
    };

    public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService service)
    {
        // When the library product's product is null or has no instance products, the comparison
        // with true fails and NeverChanged is returned.
        return ((Product)fLibraryProduct.Product)?.InstanceProducts.Any() == true ? service.WhenChanged(this) : service.NeverChanged();
    }
}
