/*
 * Builds the settings factory with a new JSON processor and hands out the factory itself as the
 * settings service.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Interfaces;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{
    public sealed partial class SettingsFactory
    {
        private readonly IJsonProcessor fJsonProcessor;

        public SettingsFactory() : this(new JsonProcessor())
        {
        }

        /// <summary>
        /// Returns this same instance on every call, so all callers share one settings service.
        /// </summary>
        public ISettingsService CreateSettingsService() => this;
    }
}
