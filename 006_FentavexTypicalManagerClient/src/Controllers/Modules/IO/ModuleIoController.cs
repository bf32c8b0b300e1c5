/*
 * Builds and drives the IO module library screen. BuildForm puts the module grid on the left and
 * the library data, value-set and information panels on the right. It then wires delegates and
 * events, configures the grid with the sandbox IO module, its display fields and an attributes
 * detail level, and applies the default layout. The overrides give the base controller IO-specific
 * behaviour: adding and copying modules, saving after links change, refreshing memo descriptions
 * on edits and feeding the attributes sub-grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.Modules.IO
{
    internal class ModuleIoController : ModuleBaseController, IFormPresenter
    {
        public const string USED_IN_MODULE = "UsedInModule";
        public const string ALLOWED_IO_SIGNAL_TYPES_AS_STRING = "AllowedIoSignalTypesAsString";
        public const string IO_SIGNAL_TYPES_AS_STRING = "IoSignalTypesAsString";
        public const string ALLOWED_IO_SIGNAL_TYPES_AS_STRING_IMPORT = "AllowedIoSignalTypesAsStringImport";
        public const string IO_ADDRESS = "IoAddress";

        /// <summary>
        /// Resolved once in the constructor and used by BuildForm to get the IO module display
        /// fields for the grid.
        /// </summary>
        private readonly IModuleIoDisplayFieldsBuilder fModuleIoDisplayFieldsBuilder;

        public ModuleIoController() : base(GuiView.LibraryIoSide, ServiceLocator.Resolve<Lazy<ITypicalVariableAttributeStatusController>>(), ServiceLocator.Resolve<Lazy<IGridColumnRefreshInUseExtender>>())
        {
            fModuleIoDisplayFieldsBuilder = ServiceLocator.Resolve<IModuleIoDisplayFieldsBuilder>();
        }

        public void BuildForm()
        {
            // Only the module grid gets the left tag; every panel created after it is tagged for
            // the right side.
            ModuleBaseUC = new ModuleBaseUC(GuiView.LibraryIoSide, DragDropMode.OnlyFromLibrariyOrView);
            SetTags(ModuleBaseUC, Position.Left);

            GetDetails();

            BaseUC dataView = GetLibraryDataView();
            SetTags(dataView, Position.Right);

            ValueSetAttributeValuesUC = GetValueSetAttributeValuesView();
            SetTags(ValueSetAttributeValuesUC, Position.Right);

            CreateInformationUC();
            SetTags(InformationUC, Position.Right);

            SetDelegates(ModuleBaseUC);
            SubscribeToEvents(ModuleBaseUC);

            // Receives its own freshly built detail list from GetDetails, so it does not share an
            // instance with any other caller.
            ModuleBaseUC.GridController.Configure(ModuleBaseUC, ActiveCompanyStandard.GetSandBoxModule(Interface.BusinessLayer.Enum.ModuleType.ModuleIo),
                fModuleIoDisplayFieldsBuilder.GetDisplayFieldsIoModuleLibrary(false), GetDetails());

            ModuleBaseUC.SetActiveRow(null);
            GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ModuleBaseUC);

            // The views are first registered with the base controller, then arranged by the layout
            // below.
            DoViewChanged(ModuleBaseUC, new IBaseUC[] { dataView, ValueSetAttributeValuesUC, InformationUC });

            // Default layout: the data view in a new column beside the module grid, the value-set
            // panel below it, and the information panel hidden.
            ViewInfoDto defaultViewInfo = new ViewInfoBuilder(ModuleBaseUC)
                .AddNewColumn(dataView).AddBelow(ValueSetAttributeValuesUC)
                .AddHidden(InformationUC).Build();
            DoViewChanged(defaultViewInfo);
        }

        /// <summary>
        /// Defines a single detail level, the module's attributes, whose rows come from
        /// GetDataSourceDetailViewOne.
        /// </summary>
        private List<DetailType> GetDetails()
        {
            return new List<DetailType>
            {
                new DetailType(Language.GetString("Caption_Attributes"), "Attributes", AttributesController.GetDisplayFieldsAttributeWithValues(false, true))
            };
        }
        
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            ActiveCompanyStandard.Modules.Add(fentavexObject as ModuleIo);
        }
        
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            (source as ModuleIo)?.Copy(destination as ICopyable);
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            // The base class handles the link first, and only then is everything saved, so the new
            // link is stored at once.
            base.OnDoSetLink(sender, e);
            DoSaveAll();
        }

        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            // Refreshes the memo description before base handling so the base change logic sees
            // the updated text.
            SetMemoDescription(entity as IModuleIo);
            base.DoOnChanged(gridView, entity);
        }
        
        protected override Type GetModuleType()
        {
            return typeof(ModuleIo);
        }

        protected override object GetDataSourceDetailViewOne(FentavexGridView subGrid)
        {
            // Gives null when the parent row is not a ModuleIo, so that sub-grid gets no attribute
            // source.
            return (subGrid.ParentRow as ModuleIo)?.Attributes;
        }
    }
}
