/*
 * Declares a configuration reader that stores a product configuration builder and a library
 * product configuration, each checked through ArgumentGuard.CastAs first. Also declares the
 * abstract ConfigurationBase, which this reader, ConfigurationLinker and
 * ProductConfigurationSettings derive from.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class LibraryConfigurationReader : ConfigurationBase, IProductConfigurationService2
    {
        readonly IProductConfigurationBuilder m_IProductConfigurationBuilder;
        private readonly ILibraryProductConfiguration _libraryProductConfiguration;

        public LibraryConfigurationReader(IProductConfigurationBuilder iProductConfigurationBuilder, ILibraryProductConfiguration libraryProductConfiguration)
        {
            ArgumentGuard.CastAs<IProductConfigurationBuilder>(iProductConfigurationBuilder, ResourceStrings.GetMessage(62126));
            ArgumentGuard.CastAs<ILibraryProductConfiguration>(libraryProductConfiguration, ResourceStrings.GetMessage(62211));
            m_IProductConfigurationBuilder = iProductConfigurationBuilder;
            _libraryProductConfiguration = libraryProductConfiguration;
        }
    }

    /// <summary>
    /// Has no members; it only gives the configuration classes a shared base type.
    /// </summary>
    internal abstract class ConfigurationBase
    {
        protected ConfigurationBase()
        {
        }
    }
}
