/*
 * Builds the engineering tab view with one page controller per module type, tracks which
 * controller owns the selected page, and saves per-tab user settings when the selection moves.
 * CreateTabView must run first, because it fills fTabPageControllers and fTabView, which the
 * page-change handler, the settings code and Dispose all read. Each controller gets its own
 * product tree data source for the active project, and only controllers that produce a tab page
 * reach the view. Page changes arrive through the view's event at TabViewOnSelectedPageChanged,
 * which saves state, swaps the active controller and re-raises the event to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTab;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces.Engineering;
using Fentavex.TypicalManager.Client.TreeView.DataSource;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Controllers
{
  internal sealed class EngineeringTabViewController
      : BaseController, IEngineeringTabViewController
  {
    public EngineeringTabViewController()
        : base(GuiView.EngineeringData)
    {
    }

    public event SelectedPageChangedEventHandler OnSelectedPageChanged;

    /// <summary>
    /// Resolved from the service locator on every access rather than held in a field.
    /// </summary>
    private IEngineeringCacheManager EngineeringCacheManager => ServiceLocator.Resolve<IEngineeringCacheManager>();

    public void ClearDataCache()
    {
      EngineeringCacheManager.ClearAllCache();
    }

    ITabViewUC IEngineeringTabViewController.CreateTabView(int selectedPageIndex)
    {
      // Cleared before the ten controllers and their data sources are created for the project
      // below.
      EngineeringCacheManager.ClearAllCache();

      IProject project = BusinessServices.ProjectService.ActiveProject;

      // Ten controllers in fixed order, and the fallback below relies on that order (index 0 is
      // Product). Product and I/O module use ModulePermission.Unknown, and each other module or
      // template type is paired with its discipline permission.
      fTabPageControllers = new List<IEngineeringTabPageController>
        {
          CreateTabPageControllerWithDataSource(ModuleType.Product, ModulePermission.Unknown, project),
          CreateTabPageControllerWithDataSource(ModuleType.ModuleIo, ModulePermission.Unknown, project),
          CreateTabPageControllerWithDataSource(ModuleType.ModuleDocument, ModulePermission.Documentation, project),
          CreateTabPageControllerWithDataSource(ModuleType.ModuleLogical, ModulePermission.Logical_plc_dcs, project),
          CreateTabPageControllerWithDataSource(ModuleType.ModuleScada, ModulePermission.SCADA, project),
          CreateTabPageControllerWithDataSource(ModuleType.ModuleElectrical, ModulePermission.Electrical, project),
          CreateTabPageControllerWithDataSource(ModuleType.TemplateDocument, ModulePermission.Documentation, project),
          CreateTabPageControllerWithDataSource(ModuleType.TemplateLogical, ModulePermission.Logical_plc_dcs, project),
          CreateTabPageControllerWithDataSource(ModuleType.TemplateScada, ModulePermission.SCADA, project),
          CreateTabPageControllerWithDataSource(ModuleType.TemplateElectrical, ModulePermission.Electrical, project),
        };

      // Controllers whose TabPage is null get no page in the view but stay in fTabPageControllers,
      // so they are still searched and disposed.
      List<IEngineeringTabPageController> shownControllers = fTabPageControllers
          .Where(x => x.TabPage != null)
          .ToList();

      fTabView = UserControlBuilder.BuildTabViewUC(shownControllers.Select(x => x.TabPage));

      // An out-of-range stored index keeps the view's default page and makes the first controller
      // active. The index counts the shown pages only, so it names the controller of the page shown.
      if (fTabView.TabPages.Count > selectedPageIndex)
      {
        fTabView.SelectedPageIndex = selectedPageIndex;
        ActiveTabPageController = shownControllers[selectedPageIndex];
      }
      else
      {
        // Falls back to the Product controller, which is first in the full list whether or not its
        // page is shown.
        ActiveTabPageController = fTabPageControllers[0];
      }

      SetEvents(fTabView);

      return fTabView;
    }

    void IEngineeringTabViewController.ReloadActiveTabPage(AttributeFilter attributeFilter, bool showAllColumns, bool showAllRows)
    {
      // Does nothing when there is no active controller, for example after
      // FindControllerForTabPage found no page with the selected name.
      if (ActiveTabPageController == null)
      {
        return;
      }

      // The finally block closes the progress form even when the reload throws.
      try
      {
        DialogProgress.ShowForm(WaitAction.Data);

        ActiveTabPageController.ReloadTabPage(attributeFilter, showAllColumns, showAllRows);
      }
      finally
      {
        DialogProgress.CloseForm();
      }
    }

    public IEngineeringTabPageController ActiveTabPageController { get; private set; }

    /// <summary>
    /// Every controller gets its own EngineeringProductDataSource for the same project and module
    /// type.
    /// </summary>
    private IEngineeringTabPageController CreateTabPageControllerWithDataSource(ModuleType moduleType, ModulePermission permission, IProject project)
    {
      EngineeringProductDataSource productTreeDataSource = new EngineeringProductDataSource(project, moduleType);
      return new EngineeringTabPageController(moduleType, permission, productTreeDataSource);
    }

    private void SetEvents(ITabViewUC tabView)
    {
      tabView.OnSelectedPageChanged += TabViewOnSelectedPageChanged;
    }

    private void TabViewOnSelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
      // Order matters here. The tab index is stored and the controller that is still active saves
      // its settings before ActiveTabPageController is replaced by the one matching the page name.
      // Only then are subscribers notified.
      SaveSelectedTabInUserSettings();
      ActiveTabPageController.SaveUserSettings();
      ActiveTabPageController = FindControllerForTabPage(e.Page.Name);
      OnSelectedPageChanged?.Invoke(sender, e);
    }

    private void SaveSelectedTabInUserSettings()
    {
      // Product, I/O module and unmatched tabs leave the stored tab index unchanged.
      if (!IsMonodisciplinaryDataTab())
      {
        return;
      }

      // The index is stored as a string and committed at once through the data service.
      BusinessServices.UserSetting.SetValue("SelectedEngineeringTab", fTabView.SelectedPageIndex.ToString());
      BusinessServices.Data.CommitAll();
    }

    private bool IsMonodisciplinaryDataTab()
    {
      // Finds the controller for the selected page by comparing tags. Controllers without a page
      // are skipped by the null-conditional, and SingleOrDefault throws if two pages share a tag.
      var selectedModuleType = fTabPageControllers.SingleOrDefault(t => fTabView.SelectedPage.Tag.Equals(t.TabPage?.Tag))?.ModuleType;

      if (!selectedModuleType.HasValue)
      {
        return false;
      }

      // For example, a ModuleScada or TemplateDocument tab returns true, and a Product or ModuleIo
      // tab returns false.
      return selectedModuleType != ModuleType.Product &&
             selectedModuleType != ModuleType.ModuleIo &&
             selectedModuleType != ModuleType.Unknown;
    }

    private IEngineeringTabPageController FindControllerForTabPage(string tabPageName)
    {
      // Returns null when no controller's page has that name.
      return fTabPageControllers.FirstOrDefault(x => x.TabPage?.Name == tabPageName);
    }

    protected override void Dispose(bool disposing)
    {
      // The field is null until CreateTabView has run. Every controller is disposed, including
      // those that produced no page.
      if (fTabPageControllers != null)
      {
        foreach (IEngineeringTabPageController controller in fTabPageControllers)
        {
          controller.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    private List<IEngineeringTabPageController> fTabPageControllers;
    private ITabViewUC fTabView;
  }
}
