/*
 * Configures the generic software location tab controller for logical locations. The base is given
 * the logical manufacturer builder, the template provider and the logical-locations maintenance
 * function. The overrides supply the tree type, the manufacturer list, the tab icons and how the
 * last open tab is stored.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
  public class LogicalLocationTabController : SoftwareLocationTabController, ILogicalLocationTabController
  {

    public LogicalLocationTabController(ILogicalLocationTabManufacturerBuilder logicalLocationTabManufacturerBuilder,ITemplateProvider softwareService)
      : base(logicalLocationTabManufacturerBuilder, softwareService, TmFunctions.Project_Maintenance_LogicalLocations)
    {
    }

    protected override TreeViewTypes TreeViewType => TreeViewTypes.LogicalLocation;

    protected override ISoftwareLocationTabManufacturerController CreateSoftwareLocationTabManufacturerController(string manufacturer)
    {
      // Each manufacturer tab gets its own controller, created from the builder passed to the
      // base.
      return SoftwareLocationTabManufacturerBuilder.CreateController(manufacturer);
    }

    protected override IEnumerable<string> GetManufacturers()
    {
      // Manufacturers are the names of the loaded logical software plugin module settings.
      return BusinessServices.PluginModuleSetting.LoadLogicalSoftware().Select(pluginModuleSetting => pluginModuleSetting.Name);
    }

    protected override List<KeyValuePair<string, System.Drawing.Image>> GetImages()
    {
      // Looks up the images for the two node kinds, logical templates and logical selection
      // typicals.
      return ImageService.GetImageList(new[] { "Template logical", "Selection Typical Logical" });
    }
    protected override string GetLastOpenedTabFromUserSettings()
    {
      // This key must stay identical to the one in StoreOpenTabToUserSettings, so the stored tab
      // can be read back and reopened.
      return BusinessServices.UserSetting.GetUserSetting("SelectedLogicalLocationTab");
    }
    protected override bool HasAnyTypicalsOfManufacturer(string manufacturer)
    {
      // Any() stops at the first selection it finds, so the check does not count every typical.
      return SoftwareService.GetLogicalSelections(manufacturer).Any();
    }
    protected override void StoreOpenTabToUserSettings(string tab)
    {
      BusinessServices.UserSetting.StoreUserSetting("SelectedLogicalLocationTab", tab);
    }
  }
}
