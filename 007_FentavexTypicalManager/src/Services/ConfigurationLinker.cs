/*
 * Gives the configuration editor a linker service, element and value factories and a configuration
 * service, which the other parts of this partial class use. Each one is received once in the
 * constructor and kept in a readonly field for the object's lifetime.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class ConfigurationLinker : ConfigurationBase, IProductConfigurationEditor
    {
        readonly ILinkerService m_ILinkerService;
        private readonly IProductConfigurationElementFactory _elementFactory;
        private readonly IProductConfigurationValueFactory _valueFactory;
        private readonly IProductConfigurationService2 _configurationService;

        /// <summary>
        /// Every argument goes through ArgumentGuard.CastAs with its own resource message before
        /// any field is assigned, so all four are checked before the object keeps any of them.
        /// </summary>
        public ConfigurationLinker(ILinkerService iLinkerService, IProductConfigurationElementFactory elementFactory, IProductConfigurationService2 configurationService, IProductConfigurationValueFactory valueFactory)
        {
            ArgumentGuard.CastAs<ILinkerService>(iLinkerService, ResourceStrings.GetMessage(44194));
            ArgumentGuard.CastAs<IProductConfigurationElementFactory>(elementFactory, ResourceStrings.GetMessage(62343));
            ArgumentGuard.CastAs<IProductConfigurationService2>(configurationService, ResourceStrings.GetMessage(29716));
            ArgumentGuard.CastAs<IProductConfigurationValueFactory>(valueFactory, ResourceStrings.GetMessage(62420));
            m_ILinkerService = iLinkerService;
            _elementFactory = elementFactory;
            _valueFactory = valueFactory;
            _configurationService = configurationService;
        }
    }
}
