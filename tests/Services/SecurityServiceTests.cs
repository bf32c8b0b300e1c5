/*
 * Checks the security service's module gate: ModulePermission.Unknown passes without any grant,
 * while SCADA fails until the current user context is granted it, after which the same service
 * instance answers true.
 */
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class SecurityServiceTests
    {
        [Fact]
        public void AnEngineeringTabNeedsItsModuleUnlessItAsksForNone()
        {
            // Starts the shared test kernel so the locator can resolve these services.
            ReportKernel.Start();
            var security = ServiceLocator.Resolve<ISecurityService>();

            Assert.True(security.HasPermission(ModulePermission.Unknown));
            Assert.False(security.HasPermission(ModulePermission.SCADA));
            ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission(ModulePermission.SCADA);
            Assert.True(security.HasPermission(ModulePermission.SCADA));
        }
    }
}
