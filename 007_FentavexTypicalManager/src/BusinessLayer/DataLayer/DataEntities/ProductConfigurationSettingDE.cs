/*
 * Holds one non-persistent setting: a product item id and a setting type. Settings live inside the
 * serialized Settings text of ProductConfigurationDE, and a copy updates its id through
 * ResolveProductItem.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;

internal class ProductConfigurationSettingDE : IProductConfigurationSetting2
{
    public ProductConfigurationSettingDE()
    {
    }

    public ProductConfigurationSettingDE(IProductConfigurationSetting2 setting) : this(setting.ProductItemId, setting.SettingType)
    {
    }

    public ProductConfigurationSettingDE(Guid? productItemId, ProductConfigurationSettingType settingType)
    {
        ArgumentGuard.CastAs(productItemId, ResourceStrings.GetMessage(75387));
        ArgumentGuard.CastAs(settingType != ProductConfigurationSettingType.None, ResourceStrings.GetMessage(75414));
        // A null id is stored as Guid.Empty.
        ProductItemId = productItemId ?? Guid.Empty;
        SettingType = settingType;
    }

    public Guid ProductItemId { get; set; }
    public ProductConfigurationSettingType SettingType { get; set; }

    public void ResolveProductItem(ITransferInfo transferInfo)
    {
        // When transferInfo knows a copy of the referenced item, the id becomes that copy's global
        // id; otherwise the id stays unchanged.
        IEntityBase y = (IEntityBase)transferInfo.LookUpItem<IFentavexBase>(ProductItemId);
        ProductItemId = y?.GetGlobalId() ?? ProductItemId;
    }
}
