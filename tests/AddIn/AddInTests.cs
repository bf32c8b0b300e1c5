using System;
using Autodesk.AutoCAD.DatabaseServices;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using Fentavex.TypicalManager.Connector.BeeFinity;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.Enum;
using Microsoft.Win32;
using TypicalManager.AddIn;
using Xunit;

namespace TypicalManager.UnitTesting.AddIn
{
    public class AddInTests
    {
        private static string ApplicationsKey => HostApplicationServices.Current.UserRegistryProductRootKey + @"\Applications";

        [Fact]
        public void EntryPointLoadsTheApiModulesRegistersTheAddInAndLeavesTheLicenceInForce()
        {
            var directory = Environment.CurrentDirectory;
            try
            {
                new AddInEntryPoint().Initialize();
            }
            finally
            {
                Environment.CurrentDirectory = directory;
            }

            Assert.True(ServiceLocator.Singleton.HasModule(new DependencyModuleBeeFinity().Name));
            using (var key = Registry.CurrentUser.OpenSubKey(ApplicationsKey + @"\TypicalManager.AddIn"))
                Assert.Equal(typeof(AddInEntryPoint).Assembly.Location, key.GetValue("LOADER"));
            Assert.NotNull(ServiceLocator.Resolve<ITMLicenseManager>().Login(string.Empty, ModulePermission.Electrical));
        }

        [Fact]
        public void AutoLoadIsRegisteredOnceAndUnregistered()
        {
            var root = HostApplicationServices.Current.UserRegistryProductRootKey;
            AutoCadAutoLoadHelper.UnRegisterAddInForAutoLoad(root);

            Assert.Equal("Register auto-load Typical Manager AutoCAD Add-in succeeded", AutoCadAutoLoadHelper.RegisterAddinForAutoLoad(root, "addin.dll"));
            using (var key = Registry.CurrentUser.OpenSubKey(ApplicationsKey + @"\Typical Manager AutoCAD Add-in"))
            {
                Assert.Equal("addin.dll", key.GetValue("LOADER"));
                Assert.Equal(2, key.GetValue("LOADCTRLS"));
                Assert.Equal(1, key.GetValue("MANAGED"));
            }

            Assert.Equal("Unregister auto-load Typical Manager AutoCAD Add-in succeeded", AutoCadAutoLoadHelper.UnRegisterAddInForAutoLoad(root));
            Assert.Null(Registry.CurrentUser.OpenSubKey(ApplicationsKey + @"\Typical Manager AutoCAD Add-in"));
        }
    }
}
