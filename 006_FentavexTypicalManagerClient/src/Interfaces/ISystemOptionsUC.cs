/*
 * Contract for the system options view. It raises events for tree item changes and item actions,
 * and fills its tree from logical and scada plugin settings. It can add or remove a plugin entry,
 * show a user control for a chosen options function, and show or hide the user, system and company
 * standard tabs.
 */
#region

using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface ISystemOptionsUC : IBaseUC
  {
    event EventHandler<OptionSettingTreeItem> OnItemChange;
    event EventHandler<OptionSettingItemHandleAction> OnItemAction;

    void Init();
    void SetData(IEnumerable<IPluginModuleSetting> logicalPlugins, IEnumerable<IPluginModuleSetting> scadaPlugins);
    void UpdatePlugin(bool add, OptionSettingTreeItem item, IPluginModuleSetting plugin = null);
    void SetTreeNameToPluginName(OptionSettingTreeItem item);
    void SetContent(ApplicationSettingGroups.SystemOptionFunctions function, object userControlObject);
    bool ShowTabUser { get; set; }
    bool ShowTabSystem { get; set; }
    bool ShowTabCompanyStandard { get; set; }
  }
  public enum OptionSettingUserAction
  {
    New,
    Copy,
    Delete
  }
}
