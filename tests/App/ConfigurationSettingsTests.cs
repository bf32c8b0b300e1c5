/*
 * Builds ConfigurationSettings from an empty collection and checks the default each setting takes
 * when its key is absent.
 */
using System.Collections.Specialized;
using App;
using Xunit;

namespace TypicalManager.UnitTesting.App
{
    public class ConfigurationSettingsTests
    {
        [Fact]
        public void UnsetSettingsTakeTheirDefaults()
        {
            // An empty collection leaves every key missing, so each property falls back to its
            // default.
            var settings = new ConfigurationSettings(new NameValueCollection());

            Assert.Equal(90, settings.DaysBeforeUnusedLoginDataIsRemoved);
            Assert.True(settings.EnableCircularReferenceMessages);
            Assert.False(settings.RemoteCompatibilityMode);
            Assert.False(settings.LicenseSpringCollectNetworkInfo);
            Assert.False(settings.ShowIoPanelDetails);
            Assert.False(settings.SystemAnalysisEnabled);
            Assert.Null(settings.LicenseSpringOfflineUri);
        }
    }
}
