/*
 * Pairs a product item Guid with its configuration setting type, both read-only.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
  internal interface IProductConfigurationSetting2
  {
    Guid ProductItemId { get; }
    ProductConfigurationSettingType SettingType { get; }
  }
}
