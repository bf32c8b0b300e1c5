/*
 * Builds the main tab view with one tab per manufacturer that has typicals in the project and a
 * usable team-work configuration. It keeps one manufacturer sub-controller per tab and re-raises
 * each sub-controller's events through its own events of the same name. CreateMainTabView must run
 * before ShowManufacturerTab, because ShowManufacturer requires MainTabViewUC and picks the active
 * sub-controller from the dictionary filled while the tabs are built. Calls that act on the
 * current tab are forwarded to ActiveManufacturerController, which is set only when
 * ShowManufacturer finds a registered controller for the requested name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;
using Fentavex.TypicalManager.Utils.Extensions;
using Localize = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public abstract partial class SoftwareLocationTabController
        : BaseController, ISoftwareLocationTabController
    {
        /// <summary>
        /// Delegates to the active sub-controller, so this needs ShowManufacturer to have set
        /// ActiveManufacturerController first.
        /// </summary>
        private string Manufacturer => ActiveManufacturerController.Manufacturer;

        /// <summary>
        /// Caches the project service's active project on first read; while fProject is set, a
        /// later change of active project is not seen here.
        /// </summary>
        private Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProject Project
            => fProject ?? (fProject = BusinessServices.ProjectService.ActiveProject);

        /// <summary>
        /// The builder and the template provider must be non-null. The TmFunctions value is stored
        /// as FormTag through its integer value.
        /// </summary>
        protected SoftwareLocationTabController(ISoftwareLocationTabManufacturerBuilder builder, ITemplateProvider softwareService, TmFunctions tmFunction)
            : base(GuiView.Detail)
        {
            // Keyed by manufacturer name and filled by CreateTab with Add, so the same name
            // appearing twice would throw an ArgumentException.
            fManufacturerControllers = new Dictionary<string, ISoftwareLocationTabManufacturerController>();
            SoftwareLocationTabManufacturerBuilder = builder.EnsureNotNull("ISoftwareLocationTabManufacturerBuilder");
            SoftwareService = softwareService.EnsureNotNull("ITemplateProvider");
            FormTag = (int)tmFunction;
        }

        public event AfterTreeSetCellValueEventHandler AfterTreeSetCellValue;
        public event EventHandler AfterLinkSources;
        public event EventHandler AfterUnlinkTreeObjects;
        public event EventHandler BeforeUnlinkTreeObjects;
        public event EventHandler GenerateSoftware;
        public event EventHandler RefreshProjectTypicals;
        public event EventHandler RefreshTemplates;
        public event FocusedNodeChanged TreeListFocusedNodeChanged;
        public event ItemEventHandler<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ITemplateSoftware> RefreshTemplateDetails;

        string ISoftwareLocationTabController.Manufacturer => Manufacturer;

        /// <summary>
        /// Manufacturers are ordered by name before their tabs are built. Tabs that CreateTab
        /// declines come back as null and are dropped by AddIfNotNull, so the tab order is the
        /// sorted order of the manufacturers that qualify.
        /// </summary>
        ITabViewUC ISoftwareLocationTabController.CreateMainTabView()
        {
            var sortedManufacturers = GetManufacturers().OrderBy(manufacturer => manufacturer);
            var tabPages = new List<TabPage>();
            foreach (var currentManufacturer in sortedManufacturers)
            {
                tabPages.AddIfNotNull(CreateTab(currentManufacturer));
            }
            MainTabViewUC = new TabViewUC(tabPages);
            SetTags(MainTabViewUC, Position.None);
            return MainTabViewUC;
        }

        private TabPage CreateTab(string manufacturer)
        {
            // A manufacturer that is skipped gets neither a registered controller nor a tab, so
            // ShowManufacturer later falls back to another tab when asked for it.
            if (!ServiceLocator.Get<IGuiTeamWorkService>().HasUsableConfiguration || !HasAnyTypicalsOfManufacturer(manufacturer))
            {
                return null;
            }
            var controller = CreateSoftwareLocationTabManufacturerController(manufacturer);
            // Registered before its events are wired and its page is built, so ShowManufacturer
            // can find the controller by the same name the page carries.
            fManufacturerControllers.Add(manufacturer, controller);

            SetTabControllerEvents(controller);

            return controller.GetTabPage(Project);
        }

        /// <summary>
        /// Each relay handler passes the sub-controller's sender and arguments through unchanged,
        /// so listeners see the sub-controller or its control as the source.
        /// </summary>
        private void SetTabControllerEvents(ISoftwareLocationTabManufacturerController controller)
        {
            controller.AfterLinkSources += OnAfterLinkSources;
            controller.AfterTreeSetCellValue += OnAfterTreeSetCellValue;
            controller.AfterUnlinkTreeObjects += OnAfterUnlinkTreeObjects;
            controller.BeforeUnlinkTreeObjects += OnBeforeUnlinkTreeObjects;
            controller.GenerateSoftware += OnGenerateSoftware;
            controller.TreeListFocusedNodeChanged += OnTreeListFocusedNodeChanged;
        }

        private void OnAfterLinkSources(object sender, EventArgs e)
            => AfterLinkSources?.Invoke(sender, e);

        private void OnAfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e)
            => AfterTreeSetCellValue?.Invoke(sender, e);

        private void OnAfterUnlinkTreeObjects(object sender, EventArgs e)
            => AfterUnlinkTreeObjects?.Invoke(sender, e);

        private void OnBeforeUnlinkTreeObjects(object sender, EventArgs e)
            => BeforeUnlinkTreeObjects?.Invoke(sender, e);

        private void OnGenerateSoftware(object sender, EventArgs e)
            => GenerateSoftware?.Invoke(sender, e);

        private void OnTreeListFocusedNodeChanged(object sender, Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IType nodeItem)
            => TreeListFocusedNodeChanged?.Invoke(sender, nodeItem);



        /// <summary>
        /// The sequence is materialized into a list before it reaches the active sub-controller,
        /// which takes an IList.
        /// </summary>
        void ISoftwareLocationTabController.AddTypicalToTheAddedTypicalCollection(IEnumerable<ISelectionTypicalSoftware> dividedTypicals)
            => ActiveManufacturerController.AddTypicalToTheAddedTypicalCollection(dividedTypicals.ToList());

        List<Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase> ISoftwareLocationTabController.GetSelectedLocations()
            => ActiveManufacturerController.GetSelectedLocations();

        void ISoftwareLocationTabController.ShowManufacturerTab(string manufacturer)
            => ShowManufacturer(manufacturer);

        /// <summary>
        /// A null name means the tab is restored from user settings without storing it again. An
        /// explicit name is stored as the last opened tab.
        /// </summary>
        private void ShowManufacturer(string manufacturerToOpen)
        {
            MainTabViewUC.EnsureNotNull("ITabViewUC");
            bool openSelectedTab = true;
            string nextTabToShow = manufacturerToOpen;
            if (manufacturerToOpen == null)
            {
                nextTabToShow = GetLastOpenedTabFromUserSettings();
                openSelectedTab = false;
            }
            // If no controller is registered under the name, the previously active controller
            // stays active.
            if (fManufacturerControllers.TryGetValue(nextTabToShow, out var manufactorerController))
            {
                ActiveManufacturerController = manufactorerController;
            }
            // If the named tab does not exist, the first existing tab's Tag, which holds its
            // manufacturer name, is shown instead. For example, settings name "A", but "A" had no
            // typicals and no tab, so the first tab "B" is shown and stored. With no tabs at all,
            // an info text is shown and nothing is selected.
            if (MainTabViewUC.GetTabPageByName(nextTabToShow) == null)
            {
                string firstManufacturerWithActiveService = MainTabViewUC.TabPages?.FirstOrDefault()?.Tag.AsString();
                if (firstManufacturerWithActiveService.IsNullOrEmpty())
                {
                    MainTabViewUC.TopText = Localize.GetString("Info_NoTypicalsPresentInProject");
                    return;
                }
                MainTabViewUC.TopText = string.Empty;
                // The recursion ends after one step, because the name now comes from an existing
                // tab.
                ShowManufacturer(firstManufacturerWithActiveService);
                return;
            }
            if (openSelectedTab)
            {
                StoreOpenTabToUserSettings(nextTabToShow);
            }
            MainTabViewUC.SelectTabPage(nextTabToShow);
            // After the tab is selected, the refresh events fire in order: typicals, templates,
            // then template details for the focused row. The details argument is null when the
            // focused row is not an ITemplateSoftware.
            RefreshProjectTypicals?.Invoke(this, EventArgs.Empty);
            RefreshTemplates?.Invoke(this, EventArgs.Empty);
            var templateSoftware = ActiveManufacturerController.GetFocusedRow() as Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ITemplateSoftware;
            RefreshTemplateDetails?.Invoke(this, new ItemEventArgs<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ITemplateSoftware>(templateSoftware));
        }

        void ISoftwareLocationTabController.ReloadLocationTree()
            => ActiveManufacturerController.ReloadLocationTree();
    }
}
