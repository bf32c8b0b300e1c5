/*
 * Keeps per-object settings inside a product configuration, each a ProductConfigurationSettingType
 * keyed by a base object. Settings can be applied, removed one at a time, or cleared together.
 * They are read back as a read-only list, either by the object or by its Guid.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
public interface IProductConfigurationSettings
	{
	void ApplySetting(IProductConfiguration config,IFentavexBase keyObject,ProductConfigurationSettingType setting);
	void RemoveSetting(IProductConfiguration config,IFentavexBase keyObject,ProductConfigurationSettingType setting);
	void ClearSettings(IProductConfiguration config,IFentavexBase keyObject);
	IReadOnlyList<ProductConfigurationSettingType> GetSettingTypes(IProductConfiguration config,IFentavexBase keyObject);
	IReadOnlyList<ProductConfigurationSettingType> GetSettingTypesById(IProductConfiguration config,Guid objectNo);
	}
}
