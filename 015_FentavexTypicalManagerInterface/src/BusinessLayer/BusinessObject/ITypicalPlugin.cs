/*
 * Typical that carries a plugin module setting on top of ITypicalBase.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITypicalPlugin : ITypicalBase
    {
        IPluginModuleSetting PluginModuleSetting { get; }
    }
}
