using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Client.Interfaces;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ClientKernelTests
    {
        /// <summary>
        /// The start's kernel makes the AutoCAD tab of the electrical locations (electrical service, the API's CAD data
        /// set generator) and the module I/O properties (the API's company standard service).
        /// </summary>
        [Fact]
        public void TheClientsKernelMakesTheScreensThatNeedTheApisServices()
        {
            using (ClientKernel.Load())
            {
                Assert.IsType<ElectricalLocationTabAutoCadController>(ServiceLocator.Get<IElectricalLocationTabAutoCadController>());
                Assert.IsType<ModuleIoPropertiesController>(ServiceLocator.Get<IModuleIoPropertiesController>());
            }
        }

        [Fact]
        public void AWrongPasswordIsRefusedWithTheProgramsMessage()
        {
            using (ClientKernel.Load())
            {
                var login = ClientKernel.NewStore("ben", "secret");
                login.UserPassword = "guess";

                Assert.False(ClientKernel.Login(login));
                Assert.Contains("STRING_SYS_CORE_WRNG_LOGIN_SQL_USER_NAME_OR_PWD_NOT_VALID", ClientKernel.Messages);
            }
        }
    }
}
