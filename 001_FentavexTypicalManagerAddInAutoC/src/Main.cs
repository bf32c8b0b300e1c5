/*
 * Registers the add-in's AutoCAD commands. The three typical commands hand their work straight to
 * CommandController, and TM_LOADLOCATIONTREE loads the location control; Initializer also calls it
 * at startup. The two autoload commands pass the product's per-user registry root key to
 * AutoCadAutoLoadHelper. They print the helper's returned text to the active document's command
 * line only when that text is non-empty.
 */
using System.Windows;
using System.Xml.XPath;
using System.Reflection;
using System.Windows.Forms;
using Fentavex.TypicalManager.Api;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using Fentavex.TypicalManager.Api.Electrical;

namespace Fentavex.TypicalManager.AddIn.AutoCAD
{
    public static class Main
    {
        #region Публичные методы

        /// <summary>
        /// Modal means the command cannot start while another command is active.
        /// </summary>
        [global::Autodesk.AutoCAD.Runtime.CommandMethod("TM_UPDATETYPICALVARIABLE", global::Autodesk.AutoCAD.Runtime.CommandFlags.Modal)]
        public static void TM_UpdateTypical()
        {
            CommandController.TM_UpdateTypical();
        }

        [global::Autodesk.AutoCAD.Runtime.CommandMethod("TM_INSERTYPICAL", global::Autodesk.AutoCAD.Runtime.CommandFlags.Modal)]
        public static void TM_InsertTypical()
        {
            CommandController.TM_InsertTypical();
        }

        [global::Autodesk.AutoCAD.Runtime.CommandMethod("TM_REMOVETYPICAL", global::Autodesk.AutoCAD.Runtime.CommandFlags.Modal)]
        public static void TM_RemoveTypical()
        {
            CommandController.TM_RemoveTypical();
        }

        /// <summary>
        /// No flags are given, so the command uses AutoCAD's default flags.
        /// </summary>
        [global::Autodesk.AutoCAD.Runtime.CommandMethod("TM_LOADLOCATIONTREE")]
        public static void TM_LoadLocationTree()
        {
            ElectricalLocationController.Instance.LoadAutoCADControl();
        }

        [global::Autodesk.AutoCAD.Runtime.CommandMethod("TM_UNREGISTER_AUTOLOAD")]
        public static void TM_UNREGISTER_AUTOLOAD()
        {
            // A null or empty result prints nothing. Any other text is written as is, with no line
            // break added.
            var result = AutoCadAutoLoadHelper.UnRegisterAddInForAutoLoad(fProductKeyAutoCAD);
            if (!result.IsNullOrEmpty())
            {
                global::Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(result);
            }
        }

        [global::Autodesk.AutoCAD.Runtime.CommandMethod("TM_REGISTER_AUTOLOAD")]
        public static void TM_REGISTER_AUTOLOAD()
        {
            // The running assembly's own file location is passed to the helper together with the
            // product key.
            var assemblyPath = Assembly.GetExecutingAssembly().Location;
            var result = AutoCadAutoLoadHelper.RegisterAddinForAutoLoad(fProductKeyAutoCAD, assemblyPath);
            if (!result.IsNullOrEmpty())
            {
                global::Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(result);
            }
        }
        #endregion

        #region Представление

        /// <summary>
        /// Read once, when the class is first used, from the host's current services. Both autoload
        /// commands share this key.
        /// </summary>
        private static readonly string fProductKeyAutoCAD =
            global::Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current.UserRegistryProductRootKey;

        #endregion
    }
}
