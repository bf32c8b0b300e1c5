using Fentavex.TypicalManager.Interface.BusinessLayer;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The option given with unlinking a value set from a module: whether the module keeps the values its value set gave.
    /// </summary>
    public class LinkOptionValueSetModuleBase : ILinkOption
    {
        public bool PersistValuesInValueAttributes { get; set; }

        public bool IoChannelRequiredConfigurationChangeForLink { get; set; }
    }
}
