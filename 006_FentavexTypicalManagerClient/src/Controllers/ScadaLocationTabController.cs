/*
 * Supplies the SCADA variant of the software-location tab screen. The base controller receives the
 * manufacturer builder, the template provider and the SCADA locations maintenance function. This
 * class adds the SCADA tree view type, its node icons and the per-manufacturer data. Manufacturers
 * are the names of the SCADA plugin module settings; a manufacturer's tab controller comes from
 * the builder, and the software service is asked whether that manufacturer has SCADA selections.
 * The last opened tab is read from and stored under one user setting key, so both methods must use
 * the same key.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public class ScadaLocationTabController : SoftwareLocationTabController, IScadaLocationTabController
    {
        public ScadaLocationTabController(IScadaLocationTabManufacturerBuilder scadaLocationTabManufacturerBuilder, ITemplateProvider softwareService) :
            base(scadaLocationTabManufacturerBuilder, softwareService, TmFunctions.Project_Maintenance_ScadaLocations)
        {
        }

        protected override TreeViewTypes TreeViewType => TreeViewTypes.SoftwareLocation_Scada;

        protected override ISoftwareLocationTabManufacturerController CreateSoftwareLocationTabManufacturerController(string manufacturer)
        {
            // Creation is delegated to the builder held by the base class, with the manufacturer
            // string passed through unchanged.
            return SoftwareLocationTabManufacturerBuilder.CreateController(manufacturer);
        }

        protected override IEnumerable<string> GetManufacturers()
        {
            // Manufacturers are the names of the SCADA software plugin module settings.
            return BusinessServices.PluginModuleSetting.LoadScadaSoftware().Select(pluginModuleSetting => pluginModuleSetting.Name);
        }

        /// <summary>
        /// Icons for the two SCADA node kinds, looked up by name through ImageService.
        /// </summary>
        protected override List<KeyValuePair<string, Image>> GetImages() => ImageService.GetImageList(new[]
        {
            "Template scada",
            "Selection Typical Scada",
        });

        protected override string GetLastOpenedTabFromUserSettings()
        {
            return BusinessServices.UserSetting.GetUserSetting("SelectedScadaLocationTab");
        }
        protected override bool HasAnyTypicalsOfManufacturer(string manufacturer)
        {
            // Any() stops at the first selection found, so only whether a selection exists
            // matters, not how many there are.
            return SoftwareService.GetScadaSelections(manufacturer).Any();
        }

        protected override void StoreOpenTabToUserSettings(string tab)
        {
            BusinessServices.UserSetting.StoreUserSetting("SelectedScadaLocationTab", tab);
        }
    }
}
