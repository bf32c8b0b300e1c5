/*
 * Checks the add-in's startup, its AutoCAD auto-load registry entries and its project-file
 * rewriting. The registry tests read keys under the current user's AutoCAD product root. The
 * project-file test drives the static AutoCadProjectFileManager in its required order: read, edit,
 * write.
 */
using System;
using System.IO;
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
    [Collection("AddIn")]
    public class AddInTests
    {
        /// <summary>
        /// Auto-load entries are written below Applications in the current user's AutoCAD product
        /// key.
        /// </summary>
        private static string ApplicationsKey => HostApplicationServices.Current.UserRegistryProductRootKey + @"\Applications";

        [Fact]
        public void EntryPointLoadsTheApiModulesRegistersTheAddInAndLeavesTheLicenceInForce()
        {
            var directory = Environment.CurrentDirectory;
            // Initialize can change the current directory; the finally restores it so later tests
            // resolve relative paths as before.
            try
            {
                new AddInEntryPoint().Initialize();
            }
            finally
            {
                Environment.CurrentDirectory = directory;
            }

            // The BeeFinity dependency module must be loaded, looked up by its module name.
            Assert.True(ServiceLocator.Singleton.HasModule(new DependencyModuleBeeFinity().Name));
            using (var key = Registry.CurrentUser.OpenSubKey(ApplicationsKey + @"\TypicalManager.AddIn"))
                Assert.Equal(typeof(AddInEntryPoint).Assembly.Location, key.GetValue("LOADER"));
            // A login with an empty user for the Electrical permission must return a result,
            // showing the licence stayed in force after startup.
            Assert.NotNull(ServiceLocator.Resolve<ITMLicenseManager>().Login(string.Empty, ModulePermission.Electrical));
        }

        [Fact]
        public void AutoLoadIsRegisteredOnceAndUnregistered()
        {
            var root = HostApplicationServices.Current.UserRegistryProductRootKey;
            // Unregistering first means the registration starts with no existing key.
            AutoCadAutoLoadHelper.UnRegisterAddInForAutoLoad(root);

            Assert.Equal("Register auto-load Typical Manager AutoCAD Add-in succeeded", AutoCadAutoLoadHelper.RegisterAddinForAutoLoad(root, "addin.dll"));
            using (var key = Registry.CurrentUser.OpenSubKey(ApplicationsKey + @"\Typical Manager AutoCAD Add-in"))
            {
                Assert.Equal("addin.dll", key.GetValue("LOADER"));
                // LOADCTRLS and MANAGED are read back as integers 2 and 1.
                Assert.Equal(2, key.GetValue("LOADCTRLS"));
                Assert.Equal(1, key.GetValue("MANAGED"));
            }

            Assert.Equal("Unregister auto-load Typical Manager AutoCAD Add-in succeeded", AutoCadAutoLoadHelper.UnRegisterAddInForAutoLoad(root));
            Assert.Null(Registry.CurrentUser.OpenSubKey(ApplicationsKey + @"\Typical Manager AutoCAD Add-in"));
        }
        [Fact]
        public void PageSynchronizationWritesNewRenamedAndChangedPagesIntoTheProjectFile()
        {
            var projectFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wdp");
            // Lines starting "=" are sections, "===" page titles, and each title is followed by
            // its drawing file.
            File.WriteAllLines(projectFile, new[] { "*[1]Plant", "=Section A", "===Page one", "PAGE01.dwg" });

            // The manager keeps the read file in static state; the edits below apply to it until
            // WriteWdpFile.
            AutoCadProjectFileManager.ReadWdpFile(projectFile);
            AutoCadProjectFileManager.UpdateDrawingName("PAGE01.dwg", "PAGE01A.dwg");
            // Giving the sub-section "Sub 1" makes it appear as a "==Sub 1" line between the
            // section and the page title.
            AutoCadProjectFileManager.UpdateProjectPageProperties("PAGE01A.dwg", "Page one renamed", null, null, "Section A", "Sub 1");
            // The page is passed with a full path but listed by file name only, as "PAGE02.dwg"
            // under a new "=Section B".
            AutoCadProjectFileManager.InsertProjectPageProperties(Path.Combine(Path.GetTempPath(), "PAGE02.dwg"), "Page two", null, null, "Section B", null, null);
            AutoCadProjectFileManager.WriteWdpFile();

            Assert.Equal(new[] { "PAGE01A.dwg", "PAGE02.dwg" }, AutoCadProjectFileManager.GetElectricalProjectDrawings(projectFile));
            Assert.Equal(new[] { "*[1]Plant", "=Section A", "==Sub 1", "===Page one renamed", "PAGE01A.dwg", "=Section B", "===Page two", "PAGE02.dwg" }, File.ReadAllLines(projectFile));
            File.Delete(projectFile);
        }
    }
}
