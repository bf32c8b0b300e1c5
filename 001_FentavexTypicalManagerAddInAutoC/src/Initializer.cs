/*
 * Runs when AutoCAD loads the add-in. It sets up the API dependencies first and stops there if the
 * COM application object is not an AcadApplication. Otherwise it loads the location tree control
 * and makes the assembly's folder the working directory. Any exception is printed to the active
 * document's command line as its message and then its stack trace.
 */
using System;
using System.IO;
using System.Reflection;
using System.IO.Compression;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Fentavex.TypicalManager.Api;
using Fentavex.TypicalManager.AddIn.AutoCAD;
using Fentavex.TypicalManager.AddIn.AutoCAD.Support;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace Fentavex.TypicalManager.AddIn.AutoCAD
{
    public class Initializer : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        public void Initialize()
        {
            try
            {
                // Setup API dependencies
                ApiDependencyContainer.Instance.SetupApiDependencies();
                // Returning here skips both the tree loading and the directory change, but the
                // dependency setup above has already run.
                if (!(Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication is global::AutoCAD.AcadApplication))
                {
                    return;
                }
                // Same call the TM_LOADLOCATIONTREE command makes.
                Main.TM_LoadLocationTree();
                // Устанавливаем директорию сборки текущей рабочей директорией
                var assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly()?.Location);
                // The directory is assigned only when the paths differ as exact strings.
                if (assemblyLocation != Environment.CurrentDirectory)
                    Environment.CurrentDirectory = assemblyLocation;
            }
            catch (Exception e)
            {
                var doc = Application.DocumentManager.MdiActiveDocument;
                var ed = doc.Editor;

                ed.WriteMessage("******* Exception ******* :: " + e.Message);
                ed.WriteMessage("******* Exception ******* :: " + e.StackTrace);
            }
        }

        public void Terminate()
        {
        }
    }
}
