using System;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces.Engineering
{
  /// <summary>
  /// Interface definition of an controller which is a controller for the tab view inside the engineering view.
  /// Tis view, which added into this controller as controls, define the content
  /// of the engineering
  /// </summary>
  internal interface IEngineeringTabViewController : IDisposable
  {
    /// <summary>
    /// Get the active tab page controller
    /// </summary>
    IEngineeringTabPageController ActiveTabPageController { get; }

    /// <summary>
    /// selectedPageIndex sets the page selected when the tab view is created.
    /// </summary>
    ITabViewUC CreateTabView(int selectedPageIndex);

    /// <summary>
    /// On must implement event to relay the OnSelectedPageChanged event between the::
    /// 1)ProductTabController
    /// 2)IoList-TabController::
    /// 2.1)AttributeTabController
    /// since the last two(2.1, 2.1) are sub tab controller of ProductTabController or IoListTabController ( In such a way they listen to the OnSelectedPageChanged of the parents )
    /// and are responsible to clear the cached information for each tab respectively.
    /// </summary>
    event SelectedPageChangedEventHandler OnSelectedPageChanged;

    /// <summary>
    /// Clearing the cache is separate from reloading. A reload takes the same filter and flags as
    /// ReloadTabPage on a tab page controller.
    /// </summary>
    void ClearDataCache();

    void ReloadActiveTabPage(AttributeFilter attributeFilter, bool showAllColumns, bool showAllRows);
  }
}
