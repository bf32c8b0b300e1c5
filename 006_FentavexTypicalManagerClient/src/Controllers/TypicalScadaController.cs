/*
 * Presents SCADA typicals in the client on top of the shared software-typical base controller,
 * building a library grid, an import grid and the main tab page much like the logical-typical
 * controller. The grids and the main list all draw from the service's
 * GetAllScadaTypicalsNotDeletedOrIsHmi query, with different flags. Import settings are remembered
 * per user under SCADA-specific keys. The display-fields builder and grid-column extender arrive
 * through constructor parameters, and the builder is null-checked; one constructor takes a GuiView
 * and one does not.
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
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <exclude/>
    internal class TypicalScadaController : TypicalSoftwareBaseController<TypicalScada>, ITypicalScadaController, IFormPresenter
    {
        /// <summary>
        /// Supplies the main tab columns; both constructors require it to be non-null.
        /// </summary>
        private readonly ITypicalScadaDisplayFieldsBuilder fTypicalScadaDisplayFieldsBuilder;

        /// <summary>
        /// Builds the controller for a given view. The null check passes the interface name rather
        /// than the parameter name as the argument name.
        /// </summary>
        public TypicalScadaController(GuiView view, ITypicalScadaDisplayFieldsBuilder typicalScadaDisplayFieldsBuilder, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender)
                : base(view, gridColumnHeaderRefreshExtender)
        {
            fTypicalScadaDisplayFieldsBuilder = ArgumentChecker.CheckNotNull(typicalScadaDisplayFieldsBuilder, nameof(ITypicalScadaDisplayFieldsBuilder));
        }

        /// <summary>
        /// Variant with no GuiView that hands only the extender to the base; the builder is still
        /// required.
        /// </summary>
        public TypicalScadaController(ITypicalScadaDisplayFieldsBuilder typicalScadaDisplayFieldsBuilder, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender)
                : base(gridColumnHeaderRefreshExtender)
        {
            fTypicalScadaDisplayFieldsBuilder = ArgumentChecker.CheckNotNull(typicalScadaDisplayFieldsBuilder, nameof(ITypicalScadaDisplayFieldsBuilder));
        }

        IBaseGridUC ITypicalScadaController.GetLibraryDataTypicalScada()
        {
            // Held through the IBaseGridUC interface and finished with InitDisplay, where the
            // logical controller instead clears the active row.
            IBaseGridUC view = new BaseGridUC(GuiView.Library, DragDropMode.DragOnlyMultiple);

            SetDelegates(view);

            // The library grid queries with flags true and false; GetAllTypicals below passes true
            // as the second flag instead.
            view.GridController.Configure(
                                          typicalManagerGroupInternalServices.GetAllScadaTypicalsNotDeletedOrIsHmi(true, false),
                                          GetLibraryDisplayFieldsTypicalScada());

            view.InitDisplay();

            return view;
        }

        BaseGridUC ITypicalScadaController.GetTypicalSystemData()
        {
            // Same query and flags as the library grid, so import offers the same rows as the
            // library.
            var importableItems = typicalManagerGroupInternalServices.GetAllScadaTypicalsNotDeletedOrIsHmi(true, false);

            var header = Tools.GetLocalizedText("Gridheader_ScadaTypical");

            return GetImportBaseUc(importableItems, header);
        }
        
        /// <summary>
        /// Same four-column layout as the logical library: name sorted ascending, manufacturer
        /// through PluginModuleSetting, group and subgroup. Property paths are taken from
        /// ITypicalScada, so they follow that interface's members.
        /// </summary>
        private static List<GridField> GetLibraryDisplayFieldsTypicalScada()
        {
            var gridFields = new List<GridField>();

            gridFields.Add(new GridField(typeof(string),
                                         PropertyNameHelper<ITypicalScada>.GetPropertyName(x => x.Name),
                                         Tools.GetLocalizedText("Gridheader_ScadaTypical"),
                                         true,
                                         DevExpress.Data.ColumnSortOrder.Ascending));

            gridFields.Add(new GridField(typeof(string),
                                         PropertyNameHelper<ITypicalScada>.GetPropertyName(x => x.PluginModuleSetting.Name),
                                         Tools.GetLocalizedText("Gridheader_TypicalManufacturer"),
                                         true));

            gridFields.Add(new GridField(
                                         typeof(string),
                                         PropertyNameHelper<ITypicalScada>.GetPropertyName(x => x.Group),
                                         Tools.GetLocalizedText("Gridheader_Group"),
                                         true));

            gridFields.Add(new GridField(
                                         typeof(string),
                                         PropertyNameHelper<ITypicalScada>.GetPropertyName(x => x.SubGroup),
                                         Tools.GetLocalizedText("Gridheader_SubGroup"),
                                         true));

            return gridFields;
        }

        protected override string GetDirectoryTypical()
        {
            // Read with the same key SaveDirectoryTypical writes, so the last SCADA import folder
            // is restored; it is kept apart from the logical-typical folder.
            return BusinessServices.UserSetting.GetSetting("TextImportScadaTypicalDirectory");
        }

        protected override void SaveDirectoryTypical(string importPath)
        {
            BusinessServices.UserSetting.SetSetting("TextImportScadaTypicalDirectory", importPath);
        }

        /// <summary>
        /// Returns the last chosen plugin by name, or the first plugin when none is stored. An
        /// unmatched name yields null, and duplicate names make SingleOrDefault throw.
        /// </summary>
        protected override IPluginModuleSetting LoadSelectedPlugin(IEnumerable<IPluginModuleSetting> pluginModuleSettings)
        {
            var userSetting = BusinessServices.UserSetting.GetSetting("TextImportScadaTypicalPlugin");

            if (userSetting != null)
            {
                return pluginModuleSettings.SingleOrDefault(x => x.Name == userSetting);
            }

            return pluginModuleSettings.FirstOrDefault();
        }

        protected override void SaveSelectedPlugin(IPluginModuleSetting pluginModuleSetting)
        {
            // A null plugin keeps the previous stored choice rather than failing on Name.
            if (pluginModuleSetting == null)
            {
                return;
            }

            BusinessServices.UserSetting.SetSetting("TextImportScadaTypicalPlugin", pluginModuleSetting.Name);
        }

        protected internal override void ReloadData()
        {
            // Reloading rebuilds the whole form.
            BuildForm();
        }

        protected override TabPage GetTabPageSoftwareTypicals()
        {
            // Name holds the localized caption text shown for the tab.
            var tabPage = new TabPage
                              {
                                  Name = Tools.GetLocalizedText("Caption_ScadaTypicals"),
                                  Tag = 1
                              };

            var gridfields = fTypicalScadaDisplayFieldsBuilder.GetMainDisplayFields();
                                             
            // Created under the SCADA module permission; the inner Typicals grid then gets default
            // position tags and this controller's handlers.
            var view = GetTypicalsUC(ModulePermission.SCADA, gridfields);
            SetTags(view.Typicals, Position.Default);
            SetDelegates(view.Typicals);
                          
            tabPage.Control = view;

            return tabPage;
        }

        protected override XPCollection<TypicalSoftware> GetAllTypicals(bool onlyEnabled)
        {
            // onlyEnabled comes from the base class; the second flag is true here, while both
            // library-style queries above pass false.
            return typicalManagerGroupInternalServices.GetAllScadaTypicalsNotDeletedOrIsHmi(onlyEnabled, true);
        }
    }
}
