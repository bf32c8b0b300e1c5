/*
 * Presents logical typicals in the client by building a library grid, an import grid and the main
 * tab page on top of the shared software-typical base controller, whose hooks it overrides. Text
 * import reuses the base flow, and this class supplies the import directory and plugin choice,
 * remembered per user under keys specific to logical typicals. Library columns come from a fixed
 * list built here, while main tab columns come from a display-fields builder. Reloading simply
 * rebuilds the form through the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using MoreLinq.Extensions;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <exclude/>
    internal class TypicalLogicalController : TypicalSoftwareBaseController<TypicalLogical>, ITypicalLogicalController, IFormPresenter
    {
        /// <summary>
        /// Resolved from the service locator in the constructor; supplies the columns of the main
        /// tab grid.
        /// </summary>
        private readonly ITypicalLogicalDisplayFieldsBuilder fTypicalLogicalDisplayFieldsBuilder;

        /// <summary>
        /// Both this builder and the grid-column extender handed to the base come from
        /// ServiceLocator, so the locator must be set up before this controller is created.
        /// </summary>
        internal TypicalLogicalController(GuiView view)
                : base(view, ServiceLocator.Get<Lazy<IGridColumnRefreshInUseExtender>>())
        {
            fTypicalLogicalDisplayFieldsBuilder = ServiceLocator.Get<ITypicalLogicalDisplayFieldsBuilder>();
        }

        BaseGridUC ITypicalLogicalController.GetLibraryDataTypicalLogical()
        {
            var view = new BaseGridUC(GuiView.Library, DragDropMode.DragOnlyMultiple);
            // Wires this controller's handlers to the new library grid, the same step the main tab
            // grid gets.
            SetDelegates(view);

            // Binds the non-deleted logical typicals, queried with true, to the four library
            // columns built below.
            view.GridController.Configure(
                typicalManagerGroupInternalServices.GetAllLogicalTypicalsNotDeleted(true),
                GetLibraryDisplayFieldsTypicalLogical());

            // The library starts with no active row set.
            view.SetActiveRow(null);
            return view;
        }

        BaseGridUC ITypicalLogicalController.GetTypicalSystemData()
        {
            // Uses the same query as the library grid, so import offers the same rows; only the
            // header text is chosen here.
            var importableItems = typicalManagerGroupInternalServices.GetAllLogicalTypicalsNotDeleted(true);

            var header = Tools.GetLocalizedText("Gridheader_LogicalTypical");

            return GetImportBaseUc(importableItems, header);
        }


        /// <summary>
        /// Column order is name, sorted ascending so the list is alphabetical, then manufacturer,
        /// group and subgroup. Property paths come from expressions, so renaming a TypicalLogical
        /// property carries over into the grid binding.
        /// </summary>
        private static List<GridField> GetLibraryDisplayFieldsTypicalLogical()
        {
            var gridFields = new List<GridField>();

            gridFields.Add(new GridField(typeof(string),
                                         PropertyNameHelper<TypicalLogical>.GetPropertyName(x => x.Name),
                                         Tools.GetLocalizedText("Gridheader_LogicalTypical"),
                                         true,
                                         DevExpress.Data.ColumnSortOrder.Ascending));

            // The nested path through PluginModuleSetting supplies the manufacturer column.
            gridFields.Add(new GridField(typeof(string),
                                         PropertyNameHelper<TypicalLogical>.GetPropertyName(x => x.PluginModuleSetting.Name),
                                         Tools.GetLocalizedText("Gridheader_TypicalManufacturer"),
                                         true));

            gridFields.Add(new GridField(typeof(string),
                                         PropertyNameHelper<TypicalLogical>.GetPropertyName(x => x.Group),
                                         Tools.GetLocalizedText("Gridheader_Group"),
                                         true));

            gridFields.Add(new GridField(typeof(string),
                                         PropertyNameHelper<TypicalLogical>.GetPropertyName(x => x.SubGroup),
                                         Tools.GetLocalizedText("Gridheader_SubGroup"),
                                         true));

            return gridFields;
        }

        protected override string GetDirectoryTypical()
        {
            // Read with the same key SaveDirectoryTypical writes, so the last import folder is
            // restored on the next import.
            return BusinessServices.UserSetting.GetSetting("TextImportLogicalTypicalDirectory");
        }

        protected override void SaveDirectoryTypical(string importPath)
        {
            BusinessServices.UserSetting.SetSetting("TextImportLogicalTypicalDirectory", importPath);
        }

        /// <summary>
        /// Returns the plugin the user picked last time, matched by name, or the first plugin when
        /// no name is stored. A stored name that matches no plugin gives null, and two plugins
        /// sharing that name make SingleOrDefault throw.
        /// </summary>
        protected override IPluginModuleSetting LoadSelectedPlugin(IEnumerable<IPluginModuleSetting> pluginModuleSettings)
        {
            var userSetting = BusinessServices.UserSetting.GetSetting("TextImportLogicalTypicalPlugin");

            if (userSetting != null)
            {
                return pluginModuleSettings.SingleOrDefault(x => x.Name == userSetting);
            }

            return pluginModuleSettings.FirstOrDefault();
        }

        protected override void SaveSelectedPlugin(IPluginModuleSetting pluginModuleSetting)
        {
            // A null plugin leaves the stored choice unchanged instead of failing on Name.
            if (pluginModuleSetting == null)
            {
                return;
            }

            BusinessServices.UserSetting.SetSetting("TextImportLogicalTypicalPlugin", pluginModuleSetting.Name);
        }

        protected internal override void ReloadData()
        {
            BuildForm();
        }

        protected override TabPage GetTabPageSoftwareTypicals()
        {
            // Name holds the localized caption text shown for the tab.
            var tabPage = new TabPage
                              {
                                  Name = Tools.GetLocalizedText("Caption_LogicalTypicals"),
                                  Tag = 1
                              };

            var gridfields = fTypicalLogicalDisplayFieldsBuilder.GetMainDisplayFields();

            // The grid is created under the Logical_plc_dcs module permission; its inner Typicals
            // grid then gets default position tags and this controller's handlers.
            var view = GetTypicalsUC(ModulePermission.Logical_plc_dcs, gridfields);
            SetTags(view.Typicals, Position.Default);
            SetDelegates(view.Typicals);

            tabPage.Control = view;
            
            return tabPage;
        }

        protected override XPCollection<TypicalSoftware> GetAllTypicals(bool onlyEnabled)
        {
            // Passes onlyEnabled from the base class through, with true as the second flag.
            return typicalManagerGroupInternalServices.GetAllLogicalTypicals(onlyEnabled, true);
        }
    }
}
