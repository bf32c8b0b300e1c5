/*
 * Startup hook for the add-in: AutoCAD calls Initialize when it loads the assembly. Initialize
 * sets up the API dependencies. Only under a COM AcadApplication host does it then apply the
 * registry settings and move the working directory to the assembly's folder. Any failure is
 * written to the active document's command line instead of being thrown.
 */
using System;
using System.IO;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using Fentavex.TypicalManager.Api;

namespace TypicalManager.AddIn;

public class AddInEntryPoint : IExtensionApplication
{
    public void Initialize()
    {
        try
        {
            ApiDependencyContainer.Instance.SetupApiDependencies();

            // Dependencies are already set up at this point, so they exist even when the rest of
            // the setup is skipped here.
            if (Application.AcadApplication is not AcadApplication)
                return;

            RegistryConfig.Setup();
            var filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly()?.Location);
            if (filePath != Environment.CurrentDirectory)
                Environment.CurrentDirectory = filePath;
        }
        catch (System.Exception exception)
        {
            var document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // With no open document, the exception is swallowed without any output.
            if (document == null)
                return;
            document.Editor.WriteMessage(ResourceLoader.GetString(1) + exception.Message);
            document.Editor.WriteMessage(ResourceLoader.GetString(1) + exception.StackTrace);
        }
    }

    public void Terminate()
    {
    }
}
