/*
 * Specializes the shared software-location controller for SCADA. It fixes the measure-point name,
 * analytics category and module permission, and supplies the active project's SCADA locations to
 * the generation dialog. Each option of that dialog is mapped to its own user-setting key. The
 * base class calls the Save overrides when the dialog stores its settings and the Get overrides
 * when it loads them, and each Save and Get pair shares one key, so a value written by a Save is
 * read back by the matching Get on a later open. Values are stored as strings and converted back
 * with Convert when loaded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal sealed class ScadaLocationController : SoftwareLocationController, IScadaLocationController
    {
        public ScadaLocationController(IScadaLocationDetailsController detailsController, IScadaLocationTabController tabController)
            : base(detailsController, tabController)
        {
            // The base BuildForm names its measure point from this property, so it must be set in
            // the constructor, before any form is built.
            LogMeasurePointName = "SCADA-LOC-OPEN";
        }

        protected override string AnalyticsCategory => "Scada Location";

        /// <summary>
        /// The base class lists the generation plugins for this permission. It then takes the
        /// single plugin whose name equals the current manufacturer tab, and Single throws if there
        /// is none or more than one.
        /// </summary>
        protected override ModulePermission ModulePermission => ModulePermission.SCADA;

        protected override IList<SoftwareLocation> GetAllLocations()
        {
            // Cast is needed because the dialog works with SoftwareLocation, and it throws
            // InvalidCastException if any returned item is not one.
            return BusinessServices.ProjectService.ActiveProject.GetScadaLocationForProcessing().Cast<SoftwareLocation>().ToList();
        }

        protected override void SaveSelectedSoftwareGeneratePlugins(GenerateSoftwareLocationForm form)
        {
            // Only the plugin's name is stored, not the plugin object.
            BusinessServices.UserSetting.SetUserSetting("SelectedScadaGeneratePlugin", form.SelectedPlugin.Name);
        }

        protected override void SaveSelectedSoftwareGenerateSingleFile(GenerateSoftwareLocationForm form)
        {
            // bool.ToString writes "True" or "False", which Convert.ToBoolean in the matching
            // getter parses back.
            BusinessServices.UserSetting.SetUserSetting("SelectedScadaGenerateSingleFile", form.GenerateSingleFile.ToString());
        }

        protected override void SaveSoftwareGenerateFileName(string setting)
        {
            BusinessServices.UserSetting.SetUserSetting("ScadaGenerateFileName", setting);
        }

        protected override void SaveSelectedSoftwareGenerateGenerateWhat(GenerateSoftwareLocationForm form)
        {
            // The index is stored as text, for example index 2 becomes "2", and the matching
            // getter restores it with Convert.ToInt32.
            BusinessServices.UserSetting.SetUserSetting("SelectedScadaGenerateWhat", form.IndexGenerateWhat.ToString());
        }

        protected override void SaveSelectedSoftwareGenerateGenerateStyle(GenerateSoftwareLocationForm form)
        {
            BusinessServices.UserSetting.SetUserSetting("SelectedScadaGenerateStyle", form.IndexGenerateStyle.ToString());
        }

        protected override void SaveSelectedSoftwareGenerateSubFolders(GenerateSoftwareLocationForm form)
        {
            BusinessServices.UserSetting.SetUserSetting("SelectedScadaGenerateSubFolders", form.GenerateSubFolders.ToString());
        }

        protected override void SaveSelectedSoftwareGenerateOutputPath(GenerateSoftwareLocationForm form)
        {
            BusinessServices.UserSetting.SetUserSetting("SelectedScadaGenerateOutputPath", form.OutputPath);
        }

        protected override void GetSelectedSoftwareGenerateSingleFile(GenerateSoftwareLocationForm form)
        {
            var getSelected = BusinessServices.UserSetting.GetUserSetting("SelectedScadaGenerateSingleFile");
            // A missing or empty setting leaves the form's current value as it is. Any other text
            // that is not a boolean makes Convert.ToBoolean throw FormatException.
            if (!string.IsNullOrEmpty(getSelected))
            {
                form.GenerateSingleFile = System.Convert.ToBoolean(getSelected);
            }
        }

        protected override void GetSelectedSoftwareGenerateGenerateWhat(GenerateSoftwareLocationForm form)
        {
            var getSelected = BusinessServices.UserSetting.GetUserSetting("SelectedScadaGenerateWhat");
            if (!string.IsNullOrEmpty(getSelected))
            {
                form.IndexGenerateWhat = System.Convert.ToInt32(getSelected);
            }
        }

        protected override void GetSelectedSoftwareGenerateGenerateStyle(GenerateSoftwareLocationForm form)
        {
            var getSelected = BusinessServices.UserSetting.GetUserSetting("SelectedScadaGenerateStyle");
            if (!string.IsNullOrEmpty(getSelected))
            {
                form.IndexGenerateStyle = System.Convert.ToInt32(getSelected);
            }
        }

        protected override string GetUserSoftwareGenerateFileName()
        {
            // The base class uses this as the default file name of the single-file save dialog. It
            // can be null or empty before any name has been saved.
            return BusinessServices.UserSetting.GetUserSetting("ScadaGenerateFileName");
        }

        protected override void GetSelectedSoftwareGenerateSubFolders(GenerateSoftwareLocationForm form)
        {
            var getSelected = BusinessServices.UserSetting.GetUserSetting("SelectedScadaGenerateSubFolders");
            if (!string.IsNullOrEmpty(getSelected))
            {
                form.GenerateSubFolders = System.Convert.ToBoolean(getSelected);
            }
        }

        protected override void GetSelectedSoftwareGenerateOutputPath(GenerateSoftwareLocationForm form)
        {
            var getSelected = BusinessServices.UserSetting.GetUserSetting("SelectedScadaGenerateOutputPath");
            // Unlike the other getters this one has no empty check, so whatever GetUserSetting
            // returns is assigned, even when nothing was saved.
            form.OutputPath = getSelected;
        }
    }
}
