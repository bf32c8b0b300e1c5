/*
 * A configuration settings class on the empty ConfigurationBase, built with no arguments.
 */
namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class ProductConfigurationSettings : ConfigurationBase, IProductConfigurationSettings
    {
        public ProductConfigurationSettings()
        {
        }
    }
}
