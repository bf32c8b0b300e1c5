/*
 * Keeps product configuration settings as entries on the configuration's data entity, each tagged
 * with a product item's global id and a setting type. Reads filter the entity's list by that id,
 * ApplySetting adds only absent types, and removal deletes entry by entry. The extension class
 * reaches those entities by casting the business objects to IBusinessEntity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The settings of a configuration, stored on its data entity per product item.
    /// </summary>
    internal sealed partial class ProductConfigurationSettings
    {
        public void ApplySetting(IProductConfiguration config, IFentavexBase keyObject, ProductConfigurationSettingType setting)
        {
            // Applying a type twice still leaves a single entry per item and type.
            if (!GetSettingTypes(config, keyObject).Contains(setting))
                config.Entity().AddSetting(new ProductConfigurationSettingDE(keyObject.GetGlobalId(), setting));
        }

        public void RemoveSetting(IProductConfiguration config, IFentavexBase keyObject, ProductConfigurationSettingType setting)
            => Remove(config, keyObject, s => s.SettingType == setting);

        public void ClearSettings(IProductConfiguration config, IFentavexBase keyObject) => Remove(config, keyObject, s => true);

        public IReadOnlyList<ProductConfigurationSettingType> GetSettingTypes(IProductConfiguration config, IFentavexBase keyObject)
            => GetSettingTypesById(config, keyObject.GetGlobalId());

        public IReadOnlyList<ProductConfigurationSettingType> GetSettingTypesById(IProductConfiguration config, Guid objectNo)
            => Settings(config, objectNo).Select(s => s.SettingType).ToList();

        /// <summary>
        /// ToList takes a snapshot of the matching entries, so Remove can delete from the entity's
        /// list while looping over them.
        /// </summary>
        private static List<IProductConfigurationSetting2> Settings(IProductConfiguration config, Guid objectNo)
            => config.Entity().ProductConfigurationSettings.Where(s => s.ProductItemId == objectNo).ToList();

        /// <summary>
        /// which picks the entries to drop: one type for RemoveSetting, all of them for
        /// ClearSettings.
        /// </summary>
        private static void Remove(IProductConfiguration config, IFentavexBase keyObject, Func<IProductConfigurationSetting2, bool> which)
        {
            foreach (var setting in Settings(config, keyObject.GetGlobalId()).Where(which))
                config.Entity().RemoveSetting(setting);
        }
    }

    /// <summary>
    /// The stored entities behind the configuration business objects.
    /// </summary>
    internal static class ProductConfigurationEntities
    {
        /// <summary>
        /// The cast throws when the configuration is not an IBusinessEntity of this entity type.
        /// </summary>
        public static IInstanceProductConfiguration2 Entity(this IProductConfiguration configuration)
            => ((IBusinessEntity<IInstanceProductConfiguration2>)configuration).DataEntity;

        /// <summary>
        /// A null element gives null through ?.; a non-null element of another type still throws on
        /// the cast.
        /// </summary>
        public static IProductConfigurationElement2 Entity(this IProductConfigurationElement element)
            => ((IBusinessEntity<IProductConfigurationElement2>)element)?.DataEntity;
    }
}
