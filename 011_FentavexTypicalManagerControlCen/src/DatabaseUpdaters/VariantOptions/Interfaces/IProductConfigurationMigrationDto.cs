/*
 * Migration data that holds product configuration elements keyed by their variant base entity,
 * with one element per key.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces
{
    public interface IProductConfigurationMigrationDto
    {
        Dictionary<IVariantBaseME, IProductConfigurationElement> ProductConfigurationElements { get; }
    }
}
