using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraTreeList.Extensions;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils;
using Localization = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Utils.Menu
{
    public class MenuManager
    {
        #region Internal type - MenuItem

        public class MenuItem
        {
            public System.Drawing.Image LinkLargeGlyph { get; set; }
            public System.Drawing.Image ItemLargeGlyph { get; set; }
            public string LinkCaption { get; set; }
            public BarItem Item { get; set; }
            public MenuItemTag Tag { get; set; }
        }

        #endregion

        private const string BreadCrumbleSeparator = " >> ";
        private const string CaptionDeleteUserSetting = "Delete user settings";
        private const string CaptionDeleteAllUserSetting = "Delete all user settings";

        private readonly IRibbonPageBuilder fRibbonPageBuilder = ServiceLocator.Get<IRibbonPageBuilder>();
        private readonly IRibbonPageGroupBuilder fRibbonPageGroupBuilder = ServiceLocator.Get<IRibbonPageGroupBuilder>();
        private readonly IRibbonButtonBuilder fRibbonButtonBuilder = ServiceLocator.Get<IRibbonButtonBuilder>();
        private readonly IRibbonButtonDropDownBuilder fRibbonButtonDropDownBuilder = ServiceLocator.Get<IRibbonButtonDropDownBuilder>();
        private readonly ITooltipBuilder fTooltipBuilder = ServiceLocator.Get<ITooltipBuilder>();
        private readonly IImageService fImageService = ServiceLocator.Get<IImageService>();
        private readonly TeamWorkItemMenuPresenter fTeamWorkPresenter = new TeamWorkItemMenuPresenter();
        private readonly BusinessLayerServices fBusiness = new BusinessLayerServices();
        private readonly MenuToolTipManager fMenuToolTipManager = new MenuToolTipManager();
        private readonly RibbonControl fRibbon;
        private BarButtonItem fProjectView;
        private BarButtonItem fProjectChange;
        private BarButtonItem fUserActivity;
        private GuiTeamCalculationChange fStartupState;
        private GuiTeamCalculationChange fLatestStatus;
        private readonly MainForm fMain;

        public MenuManager(RibbonControl ribbon, MainForm main)
        {
            fRibbon = ribbon.EnsureArgIsNotNull(nameof(RibbonControl));
            fMain = main;
            InitRibbon();
            InitTeamWork();
        }

        public event ClickEventHandler OnMenuItemClick;

        private bool ShowOverlayHourglass { get; set; }

        private void InitTeamWork()
        {
            IGuiTeamWorkService service = ServiceLocator.Get<IGuiTeamWorkService>();
            service.OnCalculationStateChanged += OnTeamWorkActivityChanged;
            service.TeamMemberClaim += TeamMemberClaim;
            service.TeamMemberMenuItemChange += TeamMemberMenuItemChange;
        }

        private void InitRibbon()
        {
            ToolTipController controller = new ToolTipController
            {
                InitialDelay = 250,
                AutoPopDelay = 10000,
                Rounded = true
            };
            controller.GetActiveObjectInfo += GetToolTip;
            fRibbon.ToolTipController = controller;
            fRibbon.Manager.ToolTipController = controller;
            fRibbon.Manager.ShowScreenTipsInMenus = true;
            fRibbon.MouseDown += MouseDown;
        }

        private void GetToolTip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            Control selectedControl = e.SelectedControl;

            if (selectedControl is RibbonControl)
            {
                GetRibbonToolTip(e);
                return;
            }

            if (selectedControl is SubMenuBarControl || selectedControl is PopupMenuBarControl)
            {
                fMenuToolTipManager.CreateSubMenuToolTip(e);
            }
        }

        private void GetRibbonToolTip(ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            RibbonControl ribbon = e.SelectedControl as RibbonControl;
            if (ribbon == null)
            {
                return;
            }

            ribbon.ToolTipController.CloseOnClick = DefaultBoolean.False;

            RibbonHitInfo hitInfo = ribbon.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.InItem)
            {
                if (hitInfo.Item.Item is BarButtonItem btn && btn.Tag is MenuItemTag menuTag && menuTag.MenuItem == MenuItemType.UserActivity)
                {
                    ribbon.ToolTipController.CloseOnClick = DefaultBoolean.True;
                    fMenuToolTipManager.CreateUserActivityToolTip(btn, fTeamWorkPresenter);
                }
                else
                {
                    fMenuToolTipManager.CreateMenuItemToolTip(hitInfo.Item.Item, e);
                }
            }
        }

        private void MouseDown(object sender, MouseEventArgs e)
        {
            RibbonHitInfo info = fRibbon.CalcHitInfo(e.Location);
            if (info.InPage)
            {
                if (info.Page.Tag is TeamWorkItemMenuTag pageTag && pageTag.IsClickable == false)
                {
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
            else if (info.InPageCategory)
            {
                var categoryTag = info.PageCategory.Tag as TeamWorkItemMenuTag;
                if (categoryTag != null && categoryTag.IsClickable == false)
                {
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        public void InitializeMenu()
        {
            CreateRibbon();
            Reevaluate();
        }

        private IEnumerable<BarItem> BarItems { get { return fRibbon.Items; } }

        public void Reevaluate()
        {
            ReevaluateRibbonItems(BarItems,
                fBusiness.CompanyStandard.HasActiveCompany,
                fBusiness.ProjectService.HasActiveProject);
        }

        private void ReevaluateRibbonItems(IEnumerable<BarItem> barItems, bool hasActiveCompanyStandard, bool hasActiveProject)
        {
            foreach (BarItem item in barItems)
            {
                BarSubItem subItem = item as BarSubItem;
                if (subItem != null)
                {
                    ReevaluateRibbonItems(subItem.ItemLinks.Select(l => l.Item), hasActiveCompanyStandard, hasActiveProject);
                    subItem.Enabled = subItem.ItemLinks.Any(l => l.Item.Enabled);
                }
                else
                {
                    MenuItemTag tag = item.Tag as MenuItemTag;
                    if (tag != null)
                    {
                        if (tag.Group == MenuGroupItemType.ProjectView)
                        {
                            item.Enabled = hasActiveProject;
                        }

                        if (tag.HasRestriction)
                        {
                            if (!HasPermission(tag.RequiredPermission))
                            {
                                item.Enabled = false;
                            }
                            else if (tag.RequiredPermission == UserPermission.ProjectView)
                            {
                                item.Enabled = hasActiveCompanyStandard;
                            }
                            else if (tag.Group == MenuGroupItemType.Library)
                            {
                                item.Enabled = hasActiveCompanyStandard;
                            }
                            else if (tag.Group == MenuGroupItemType.Project)
                            {
                                item.Enabled = hasActiveProject;
                            }
                        }
                    }
                }
            }
        }

        private void CreateRibbon()
        {
            var pages = new[]
            {
                CreateRibbonPageCompanyStandard(),
                CreateRibbonPageLibrary(),
                CreateRibbonPageProject(),
                CreateRibbonPageSystem(),
            };

            foreach (RibbonPage page in pages)
            {
                page.Groups.AddRange(CreateRightPageGroups());
            }

            fRibbon.Pages.AddRange(pages);
            fRibbon.DrawGroupsBorderMode = DefaultBoolean.True;

            RemoveDeveloperGroupsInProduction();
        }

        private void RemoveDeveloperGroupsInProduction()
        {
            foreach (RibbonPageGroup group in fRibbon.Pages.SelectMany(p => p.Groups))
            {
                group.Visible = group.ItemLinks.Select(i => i.Item).Any
                    (i =>
                     {
                         var tag = i.Tag as MenuItemTag;
                         return tag != null && tag.Group != MenuGroupItemType.Developers;
                     });
            }
        }

        private RibbonPageGroup[] CreateRightPageGroups()
        {
            return new[]
            {
                CreateProjectView(),
                CreateRibbonPageActiveUsers(),
                CreateRibbonPageGroupSupport()
            };
        }
        private RibbonPageGroup CreateRibbonPageGroupSupport()
        {
            const MenuGroupItemType type = MenuGroupItemType.Support;
            return fRibbonPageGroupBuilder.Default()
                                          .AlignmentFar()
                                          .ThreeRows()
                .WithItem
                (
                    fRibbonButtonBuilder.Default()
                                        .WithCaption("Help")
                                        .WithImages(Resources.help_16, Resources.Help_32)
                                        .WithClickEvent(ButtonItemClick)
                                        .SmallWithText()
                                        .WithTag(type, MenuItemType.SupportHelp, UserPermission.Administrator)
                                        .Build()
                )
                .WithItem
                (
                    fRibbonButtonBuilder.Default()
                                        .WithCaption("Support")
                                        .WithImages(Resources.support_16, Resources.support_32)
                                        .WithClickEvent(ButtonItemClick)
                                        .SmallWithText()
                                        .WithTag(type, MenuItemType.SupportSupport, UserPermission.Administrator)
                                        .Build()
                )
                .WithItem
                (
                    fRibbonButtonBuilder.Default()
                                        .WithCaption("About")
                                        .WithImages(Resources.Info_16, Resources.Info_32)
                                        .WithClickEvent(ButtonItemClick)
                                        .SmallWithText()
                                        .WithTag(type, MenuItemType.SupportAbout, UserPermission.Administrator)
                                        .Build()
                )
                                          .Build();
        }

        private RibbonPageGroup CreateRibbonPageActiveUsers()
        {
            fUserActivity = fUserActivity ?? fRibbonButtonBuilder.Default()
                                                .WithCaption("Library:(0) Project:(0)")
                                                .WithImages(Resources.Users_16, Resources.Users_32)
                                                .WithTag(MenuGroupItemType.Activity, MenuItemType.UserActivity, UserPermission.Administrator)
                                                .Build();

            return fRibbonPageGroupBuilder.Default()
                                          .AlignmentFar()
                                          .TwoRows()
                                          .WithItem(fUserActivity)
                                          .WithCaption("User activity")
                                          .Build();
        }

        private RibbonPageGroup CreateProjectView()
        {
            const MenuGroupItemType type = MenuGroupItemType.ProjectView;
            fProjectView = fProjectView ?? fRibbonButtonBuilder.Default()
                                               .WithCaption("Reload")
                                               .WithImages(Resources.ProjectView_32, Resources.ProjectView_32)
                                               .WithClickEvent(OnCalculateConfiguration_ItemClick)
                                               .WithTag(type, MenuItemType.CalculateConfiguration, UserPermission.Administrator)
                                               .Build();

            fProjectChange = fProjectChange ?? fRibbonButtonBuilder.Default()
                                                 .WithCaption("Log")
                                                 .WithToolTip(fTooltipBuilder.Default().WithContent("Project view log").Build())
                                                 .WithImages(Resources.selectionlist_16, Resources.selectionlist_32)
                                                 .WithClickEvent(OnChanges_ItemClick)
                                                 .WithTag(type, MenuItemType.ConfigurationChanges, UserPermission.Administrator)
                                                 .Build();

            SetCurrentState();

            return fRibbonPageGroupBuilder.Default()
                                        .AlignmentFar()
                                        .WithCaption("Project view")
                                        .WithToolTip(CreateProjectViewGroupToolTip())
                                        .WithItem(fProjectView)
                                        .WithItem(fProjectChange)
                                        .Build();
        }

        private RibbonPage CreateRibbonPageCompanyStandard()
        {
            const MenuGroupItemType type = MenuGroupItemType.CompanyStandard;
            return fRibbonPageBuilder.Default()
                                     .WithCaption("Manager")
                                     .WithGroup
                                     (
                                    fRibbonPageGroupBuilder.Default().WithItem
                                    (
                                        fRibbonButtonBuilder.Default()
                                                            .WithCaption("Company standard")
                                                            .WithImages(Resources.Company_Standard_16, Resources.Company_Standard_32)
                                                            .WithClickEvent(ButtonItemClick)
                                                            .WithTag
                                                            (
                                                                type,
                                                                MenuItemType.CompanyStandardCreate,
                                                                UserPermission.Unrestricted
                                                            )
                                                            .Build()
                                    )
                                                        .WithItem
                                                        (
                                                            fRibbonButtonBuilder.Default()
                                                                                .WithCaption("Select company standard")
                                                                                .WithImages(Resources.Company_Standard_Select_16, Resources.Company_Standard_Select_32)
                                                                                .WithClickEvent(ButtonItemClick)
                                                                                .WithTag
                                                                                (
                                                                                    type,
                                                                                    MenuItemType.CompanyStandardOffer,
                                                                                    UserPermission.SelectCompanyStandard
                                                                                )
                                                                                .Build()
                                                        ).Build()
                                     )
                                     .Build();
        }

        private RibbonPage CreateRibbonPageLibrary()
        {
            const MenuGroupItemType type = MenuGroupItemType.Library;
            return fRibbonPageBuilder.Default()
                                     .WithCaption("Library")
                                     .WithGroup
                                     (
                                         fRibbonPageGroupBuilder.Default()
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption("Attributes")
                                                                                        .WithImages(Resources.Attributes_16, Resources.Attributes_32)
                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                        .WithTag
                                                                                        (
                                                                                            type,
                                                                                            MenuItemType.LibraryAttributesMaintenance,
                                                                                            UserPermission.LibraryAttributeMaintenanceView
                                                                                        )
                                                                                        .WithItems
                                                                                        (
                                                                                            fRibbon,
                                                                                            fRibbonButtonBuilder.Default()
                                                                                                                .WithCaption("Selection list")
                                                                                                                .WithImages(Resources.selectionlist_16, Resources.selectionlist_32)
                                                                                                                .WithClickEvent(ButtonItemClick)
                                                                                                                .WithTag(type, MenuItemType.LibraryAttributesSelectionList, UserPermission.Maintenance)
                                                                                                                .Build(),
                                                                                            fRibbonButtonBuilder.Default()
                                                                                                                .WithCaption("Attributes")
                                                                                                                .WithImages(Resources.Attributes_16, Resources.Attributes_32)
                                                                                                                .WithClickEvent(ButtonItemClick)
                                                                                                                .WithTag
                                                                                                                (
                                                                                                                    type,
                                                                                                                    MenuItemType.LibraryAttributesMaintenance,
                                                                                                                    UserPermission.LibraryAttributeMaintenanceView
                                                                                                                )
                                                                                                                .Build(),
                                                                                            fRibbonButtonBuilder.Default()
                                                                                                                .WithCaption("Attributes filter")
                                                                                                                .WithImages(Resources.attribute_filter_16, Resources.attribute_filter_32)
                                                                                                                .WithClickEvent(ButtonItemClick)
                                                                                                                .WithTag
                                                                                                                (
                                                                                                                    type,
                                                                                                                    MenuItemType.LibraryAttributesFilterMaintenance,
                                                                                                                    UserPermission.FilterMaintenance
                                                                                                                )
                                                                                                                .Build(),
                                                                                            fRibbonButtonBuilder.Default()
                                                                                                                .WithCaption("Project attributes")
                                                                                                                .WithImages(Resources.Project_16, Resources.Project_32)
                                                                                                                .WithClickEvent(ButtonItemClick)
                                                                                                                .WithTag
                                                                                                                (
                                                                                                                    type,
                                                                                                                    MenuItemType.LibraryAttributesSpecificView,
                                                                                                                    UserPermission.LibraryAttributeProjectView
                                                                                                                )
                                                                                                                .Build(),
                                                                                            fRibbonButtonBuilder.Default()
                                                                                                                .WithCaption("Panel attributes")
                                                                                                                .WithImages(Resources.Panel_16, Resources.Panel_32)
                                                                                                                .WithClickEvent(ButtonItemClick)
                                                                                                                .WithTag
                                                                                                                (
                                                                                                                    type,
                                                                                                                    MenuItemType.LibraryAttributesPanelView,
                                                                                                                    UserPermission.LibraryAttributePanelView
                                                                                                                )
                                                                                                                .Build()
                                                                                        ).Build()
                                                                )
                                     .WithItem
                                     (
                                         fRibbonButtonDropDownBuilder.Default()
                                                                     .WithCaption("Tag")
                                                                     .WithImages(Resources.Tag_16, Resources.Tag_32)
                                                                     .WithItems
                                                                     (
                                                                         fRibbonButtonBuilder.Default()
                                                                                             .WithCaption("Structure formats")
                                                                                             .WithImages(Resources.Tag_16, Resources.Tag_32)
                                                                                             .WithClickEvent(ButtonItemClick)
                                                                                             .WithTag
                                                                                             (
                                                                                                 type,
                                                                                                 MenuItemType.LibraryTagStructureFormatMaintenance,
                                                                                                 UserPermission.LibraryTagStructureFormatMaintenance
                                                                                             )
                                                                                             .Build(),
                                                                         fRibbonButtonBuilder.Default()
                                                                                             .WithCaption("Code formats")
                                                                                             .WithImages(Resources.Tag_16, Resources.Tag_32)
                                                                                             .WithClickEvent(ButtonItemClick)
                                                                                             .WithTag
                                                                                             (
                                                                                                 type,
                                                                                                 MenuItemType.LibraryTagCodeFormatMaintenance,
                                                                                                 UserPermission.LibraryTagCodeFormatMaintenance
                                                                                             )
                                                                                             .Build()
                                                                     )
                                                                     .Build()
                                     )
                                     .WithItem
                                     (
                                         fRibbonButtonDropDownBuilder.Default()
                                                                     .WithCaption("Value set")
                                                                     .WithImages(Resources.Value_Set_16, Resources.Value_Set_32)
                                                                     .WithItems
                                                                     (
                                                                         fRibbonButtonBuilder.Default()
                                                                                             .WithCaption("Manufacturer")
                                                                                             .WithImages(Resources.Value_Set_16, Resources.Value_Set_32)
                                                                                             .WithClickEvent(ButtonItemClick)
                                                                                             .WithTag
                                                                                             (
                                                                                                 MenuGroupItemType.Library,
                                                                                                 MenuItemType.LibraryValueSetManufacturerMaintenance,
                                                                                                 UserPermission.LibraryValueSetManufacturerMaintenance
                                                                                             )
                                                                                             .Build(),
                                                                         fRibbonButtonBuilder.Default()
                                                                                             .WithCaption("Value set")
                                                                                             .WithImages(Resources.Value_Set_16, Resources.Value_Set_32)
                                                                                             .WithClickEvent(ButtonItemClick)
                                                                                             .WithTag
                                                                                             (
                                                                                                 MenuGroupItemType.Library,
                                                                                                 MenuItemType.LibraryValueSetMaintenance,
                                                                                                 UserPermission.LibraryValueSetMaintenance
                                                                                             )
                                                                                             .Build()
                                                                     )
                                                                     .Build()
                                     )
                                     .WithItem
                                     (
                                         fRibbonButtonDropDownBuilder.Default()
                                                                     .WithCaption("I/O")
                                                                     .WithImages(Resources.IO_16, Resources.IO_32)
                                                                     .WithItems
                                                                     (
                                                                         fRibbonButtonBuilder.Default()
                                                                                             .WithCaption("Type && Signal type")
                                         .WithImages(Resources.IO_16, Resources.IO_16)
                                                                                             .WithClickEvent(ButtonItemClick)
                                                                                             .WithTag
                                                                                             (
                                                                                                 type,
                                                                                                 MenuItemType.LibraryIoTypeMaintenance,
                                                                                                 UserPermission.LibraryIOTypeMaintenance
                                                                                             )
                                                                                             .Build(),
                                                                         fRibbonButtonBuilder.Default()
                                                                                             .WithCaption("Symbolic && Text")
                                         .WithImages(Resources.IO_16, Resources.IO_16)
                                                                                             .WithClickEvent(ButtonItemClick)
                                                                                             .WithTag
                                                                                             (
                                                                                                 type,
                                                                                                 MenuItemType.LibraryIoMaintenance,
                                                                                                 UserPermission.LibraryIOMaintenance
                                                                                             )
                                                                                             .Build(),
                                                                         fRibbonButtonBuilder.Default()
                                                                                             .WithCaption("Module")
                                         .WithImages(Resources.IO_16, Resources.IO_16)
                                                                                             .WithClickEvent(ButtonItemClick)
                                                                                             .WithTag
                                                                                             (
                                                                                                 type,
                                                                                                 MenuItemType.LibraryIoModuleMaintenance,
                                                                                                 UserPermission.LibraryModuleMaintenance
                                                                                             )
                                                                                             .Build(),
                                                                         fRibbonButtonBuilder.Default()
                                                                                             .WithCaption("Station")
                                         .WithImages(Resources.IO_16, Resources.IO_16)
                                                                                             .WithClickEvent(ButtonItemClick)
                                                                                             .WithTag
                                                                                             (
                                                                                                 type,
                                                                                                 MenuItemType.LibraryIoStationMaintenance,
                                                                                                 UserPermission.LibraryStationMaintenance
                                                                                             )
                                                                                             .Build(),
                                                                         fRibbonButtonBuilder.Default()
                                                                                             .WithCaption("Unit")
                                         .WithImages(Resources.IO_16, Resources.IO_16)
                                                                                             .WithClickEvent(ButtonItemClick)
                                                                                             .WithTag
                                                                                             (
                                                                                                 type,
                                                                                                 MenuItemType.LibraryIoUnitMaintenance,
                                                                                                 UserPermission.LibraryUnitMaintenance
                                                                                             )
                                                                                             .Build(),
                                                                         fRibbonButtonBuilder.Default()
                                                                                             .WithCaption("Format")
                                         .WithImages(Resources.IO_16, Resources.IO_16)
                                                                                             .WithClickEvent(ButtonItemClick)
                                                                                             .WithTag
                                                                                             (
                                                                                                 type,
                                                                                                 MenuItemType.LibraryLocationFormatMaintenance,
                                                                                                 UserPermission.LibraryLocationFormatMaintenance
                                                                                             ).Build()
                                                                     )
                                                                     .Build()
                                     ).Build()
                                     )
                                     .WithGroup
                                     (
                                         fRibbonPageGroupBuilder.Default()
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption("Report")
                                                                                        .WithImages(Resources.Report_16, Resources.Report_32)
                                                                                        .WithTag
                                                                                        (
                                                                                            type,
                                                                                            MenuItemType.LibraryReportMaintenance,
                                                                                            UserPermission.LibraryReportMaintenance
                                                                                        )
                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                        .Build()
                                                                )
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption("Dashboard")
                                                                                        .WithImages(Resources.Dashboard_16, Resources.Dashboard_32)
                                                                                        .WithTag
                                                                                        (
                                                                                            type,
                                                                                            MenuItemType.LibraryDashboardMaintenance,
                                                                                            UserPermission.LibraryDashboardMaintenance
                                                                                        )
                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                        .Build()
                                                                )
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonDropDownBuilder.Default()
                                                                                                .WithCaption("Document")
                                                                                                .WithImages(Resources.Document_16, Resources.Document_32)
                                                                                                .WithItems
                                                                                                (
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Typical")
                                                                                                                        .WithImages(Resources.Typical_Blue_16, Resources.Typical_Blue_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryDocumentTypicalMaintenance,
                                                                                                                            UserPermission.LibraryDocumentTypicalMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                                        .WithCaption("Module")
                                                                                                                        .WithImages(Resources.Module_Blue_16, Resources.Module_Blue_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryDocumentModuleMaintenance,
                                                                                                                            UserPermission.LibraryDocumentModuleMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Template")
                                                                                                                        .WithImages(Resources.Typical_Blue_16, Resources.Template_Blue_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryDocumentTemplateMaintenance,
                                                                                                                            UserPermission.LibraryDocumentTemplateMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Type")
                                                                                                                        .WithImages(Resources.Template_Type_Blue_16, Resources.Template_Type_Blue_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryDocumentTemplateTypeMaintenance,
                                                                                                                            UserPermission.LibraryDocumentTemplateTypeMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Location format")
                                                                                                                        .
                                                                                                                        WithImages(Resources.Location_Format_Blue_16, Resources.Location_Format_Blue_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryDocumentLocationFormatMaintenance,
                                                                                                                            UserPermission.LibraryDocumentLocationFormatMaintenance
                                                                                                                        )
                                                                                                                        .Build()
                                                                                                ).Build())
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonDropDownBuilder.Default()
                                                                                                .WithCaption("Logical")
                                                                                                .WithImages(Resources.Logical_16, Resources.Logical_32)
                                                                                                .WithItems
                                                                                                (
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Typical")
                                                                                                                        .WithImages(Resources.Typical_Yellow_16, Resources.Typical_Yellow_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryLogicalTypicalMaintenance,
                                                                                                                            UserPermission.LibraryLogicalTypicalMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Module")
                                                                                                                        .WithImages(Resources.Module_Yellow_16, Resources.Module_Yellow_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryLogicalModuleMaintenance,
                                                                                                                            UserPermission.LibraryLogicalModuleMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Template")
                                                                                                                        .WithImages(Resources.Typical_Yellow_16, Resources.Template_Yellow_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryLogicalTemplateMaintenance,
                                                                                                                            UserPermission.LibraryLogicalTemplateMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Template type")
                                                                                                                        .WithImages(Resources.Template_Type_Yellow_16, Resources.Template_Type_Yellow_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryLogicalTemplateTypeMaintenance,
                                                                                                                            UserPermission.LibraryLogicalTemplateTypeMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Location format")
                                                                                                                        .
                                                                                                                        WithImages(Resources.Location_Format_Yellow_16, Resources.Location_Format_Yellow_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryLogicalLocationFormatMaintenance,
                                                                                                                            UserPermission.LibraryProjectLogicalLocationFormatMaintenance
                                                                                                                        )
                                                                                                                        .Build()
                                                                                                ).Build())
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonDropDownBuilder.Default()
                                                                                                .WithCaption("Scada")
                                                                                                .WithImages(Resources.Scada_16, Resources.Scada_32)
                                                                                                .WithItems
                                                                                                (
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Typical")
                                                                                                                        .WithImages(Resources.Typical_Orange_16, Resources.Typical_Orange_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryScadaTypicalMaintenance,
                                                                                                                            UserPermission.LibraryScadaTypicalMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Module")
                                                                                                                        .WithImages(Resources.Module_Orange_16, Resources.Module_Orange_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryScadaModuleMaintenance,
                                                                                                                            UserPermission.LibraryScadaModuleMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Template")
                                                                                                                        .WithImages(Resources.Typical_Orange_16, Resources.Template_Orange_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryScadaTemplateMaintenance,
                                                                                                                            UserPermission.LibraryScadaTemplateMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Template type")
                                                                                                                        .WithImages(Resources.Template_Type_Orange_16, Resources.Template_Type_Orange_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryScadaTemplateTypeMaintenance,
                                                                                                                            UserPermission.LibraryScadaTemplateTypeMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Location format")
                                                                                                                        .WithImages
                                                                                                                        (
                                                                                                                            Resources.Location_Format_Orange_16,
                                                                                                                            Resources.Location_Format_Orange_32
                                                                                                                        )
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryScadaLocationFormatMaintenance,
                                                                                                                            UserPermission.LibraryScadaLocationFormatMaintenance
                                                                                                                        )
                                                                                                                        .Build()
                                                                                                ).Build())
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonDropDownBuilder.Default()
                                                                                                .WithCaption("Electrical")
                                                                                                .WithImages(Resources.Electrical_16, Resources.Electrical_32)
                                                                                                .WithItems
                                                                                                (
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Typical")
                                                                                                                        .WithImages(Resources.Typical_Red_16, Resources.Typical_Red_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryElectricalTypicalMaintenance,
                                                                                                                            UserPermission.LibraryElectricalTypicalMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Module")
                                                                                                                        .WithImages(Resources.Module_Red_16, Resources.Module_Red_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryElectricalModuleMaintenance,
                                                                                                                            UserPermission.LibraryElectricalModuleMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Template")
                                                                                                                        .WithImages(Resources.Typical_Red_16, Resources.Template_Red_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryTemplateDesignSetMaintenance,
                                                                                                                            UserPermission.LibraryElectricalTemplateMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Template type")
                                                                                                                        .WithImages(Resources.Template_Type_Red_16, Resources.Template_Type_Red_32)
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryElectricalTemplateTypeMaintenance,
                                                                                                                            UserPermission.LibraryElectricalTemplateTypeMaintenance
                                                                                                                        )
                                                                                                                        .Build(),
                                                                                                    fRibbonButtonBuilder.Default()
                                                                                                        .WithCaption("Location format")
                                                                                                                        .WithImages
                                                                                                                        (
                                                                                                                            Resources.Location_Format_Red_16,
                                                                                                                            Resources.Location_Format_Red_32
                                                                                                                        )
                                                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                                                        .WithTag
                                                                                                                        (
                                                                                                                            type,
                                                                                                                            MenuItemType.LibraryElectricalLocationFormatMaintenance,
                                                                                                                            UserPermission.LibraryElectricalLocationFormatMaintenance
                                                                                                                        )
                                                                                                                        .Build()
                                                                                                ).Build())
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption("Article")
                                                                                        .WithImages(Resources.Article_16, Resources.Article_32)
                                                                                        .WithTag
                                                                (
                                                                    type,
                                                                    MenuItemType.LibraryArticleMaintenance,
                                                                    UserPermission.LibraryArticleMaintenance
                                                                )
                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                        .Build()
                                                                )
                                                                .Build()
                                     )
                                     .WithGroup
                                     (
                                         fRibbonPageGroupBuilder.Default()
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption("Products")
                                                                                        .WithImages(Resources.Products_16, Resources.Products_32)
                                                                                        .WithTag
                                                                                        (
                                                                                            type,
                                                                                            MenuItemType.LibraryProduct,
                                                                                            UserPermission.LibraryProductView
                                                                                        )
                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                        .WithItems
                                                                                        (
                                                                                            fRibbon,
                                                                                            fRibbonButtonBuilder.Default()
                                                                                                                .WithCaption("Names")
                                                                                                                .WithImages(Resources.Product_Names_16, Resources.Product_Names_32)
                                                                                                                .WithClickEvent(ButtonItemClick)
                                                                                                                .WithTag
                                                                                                                (
                                                                                                                    type,
                                                                                                                    MenuItemType.LibraryProductName,
                                                                                                                    UserPermission.LibraryProductName
                                                                                                                )
                                                                                                                .Build(),
                                                                                            fRibbonButtonBuilder.Default()
                                                                                                                .WithCaption("Interfaces")
                                                                                                                .WithImages(Resources.Interfaces_16, Resources.Interfaces_32)
                                                                                                                .WithClickEvent(ButtonItemClick)
                                                                                                                .WithTag
                                                                                                                (
                                                                                                                    type,
                                                                                                                    MenuItemType.LibraryProductInterface,
                                                                                                                    UserPermission.LibraryProductInterface
                                                                                                                )
                                                                                                                .Build()
                                                                                        ).Build()
                                                                )
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption("Library data")
                                                                                        .WithImages(Resources.Library_Data_16, Resources.Library_Data_32)
                                                                                        .WithTag
                                                                                        (
                                                                                            type,
                                                                                            MenuItemType.LibraryData,
                                                                                            UserPermission.AdministratorOnly
                                                                                        )
                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                        .Build()
                                                                ).Build()
                                     )
                                     .WithGroup
                                     (
                                         fRibbonPageGroupBuilder.Default()
                                                                .WithItem(fRibbonButtonBuilder.Default()
                                                                                              .WithCaption("Language")
                                                                                              .WithImages(Resources.Language_16, Resources.Language_32)
                                                                                              .WithTag
                                                                                              (
                                                                                                 type,
                                                                                                 MenuItemType.LibraryLanguageMaintenance,
                                                                                                 UserPermission.LibraryLanguageMaintenance
                                                                                              )
                                                                                              .WithClickEvent(ButtonItemClick)
                                                                                              .Build())
                                                                .Build()
                                     ).Build();
        }

        private RibbonPage CreateRibbonPageProject()
        {
            const MenuGroupItemType type = MenuGroupItemType.Project;
            return fRibbonPageBuilder.Default()
                                     .WithCaption("Project")
                                     .WithGroup
                                     (
                                     fRibbonPageGroupBuilder.Default()
                                                            .WithCaption("Project setup")
                                                            .TwoRows()
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Projects")
                                                                                    .WithImages(Resources.Project_16, Resources.Project_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectMaintenance,
                                                                                        UserPermission.ProjectView
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Panels")
                                                                                    .WithImages(Resources.Panel_16, Resources.Panel_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectElectricalPanelMaintenance,
                                                                                        UserPermission.ElectricalProjectPanelView
                                                                                    ).SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .Build()
                                     )
                                     .WithGroup
                                     (
                                     fRibbonPageGroupBuilder.Default()
                                                            .WithCaption("Tags && Multidisciplinary data")
                                                            .TwoRows()
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Project structure")
                                                                                    .WithImages(Resources.ProjectStructure_16, Resources.ProjectStructure_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectStructure,
                                                                                        UserPermission.ProjectStructure
                                                                                    )
                                                                                    .Build()
                                                            ).WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Engineering")
                                                                                    .WithImages(Resources.Engineering_16, Resources.Engineering_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectEngineeringCable,
                                                                                        UserPermission.ProjectEngineering
                                                                                    )
                                                                                    .Build()
                                                            ).Build()
                                     )
                                     .WithGroup
                                     (
                                     fRibbonPageGroupBuilder.Default()
                                                            .WithCaption("I/O management")
                                                            .TwoRows()
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Engineering")
                                                                                    .WithImages(Resources.Engineering_16, Resources.Engineering_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectEngineeringIo,
                                                                                        UserPermission.ProjectEngineering
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("I/O panel")
                                                                                    .WithImages(Resources.IO_16, Resources.IO_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectIoPanelMaintenance,
                                                                                        UserPermission.ProjectIOPanelAccess
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Hardware configuration")
                                                                                    .WithImages(Resources.IO_16, Resources.IO_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectHardwareConfiguration,
                                                                                        UserPermission.ProjectHardwareConfiguration
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Hardware structure")
                                                                                    .WithImages(Resources.IO_16, Resources.IO_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectHardwareStructure,
                                                                                        UserPermission.ProjectHardwareStructure
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("I/O position")
                                                                                    .WithImages(Resources.IO_16, Resources.IO_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectIoPositionMaintenance,
                                                                                        UserPermission.ProjectIOPosition
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .Placeholder()
                                                                                    .Build()
                                                            )
                                                            .Build()
                                     )
                                     .WithGroup
                                     (
                                     fRibbonPageGroupBuilder.Default()
                                                            .WithCaption("Monodisciplinary data && Generation")
                                                            .TwoRows()
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Engineering")
                                                                                    .WithImages(Resources.Engineering_16, Resources.Engineering_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectEngineering,
                                                                                        UserPermission.ProjectEngineering
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Document")
                                                                                    .WithImages(Resources.Document_16, Resources.Document_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectDocumentMaintenance,
                                                                                        UserPermission.ProjectDocumentAccess
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Logical")
                                                                                    .WithImages(Resources.Logical_16, Resources.Logical_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectLogicalMaintenance,
                                                                                        UserPermission.ProjectLogicalAccess
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Scada")
                                                                                    .WithImages(Resources.Scada_16, Resources.Scada_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectScadaMaintenance,
                                                                                        UserPermission.ProjectScadaAccess
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Electrical panel")
                                                                                    .WithImages(Resources.Electrical_16, Resources.Electrical_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectElectricalMaintenance,
                                                                                        UserPermission.ProjectElectricalAccess
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Electrical location")
                                                                                    .WithImages(Resources.Electrical_16, Resources.Electrical_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectElectricalLocationMaintenance,
                                                                                        UserPermission.ProjectElectricalLocationAccess
                                                                                    )
                                                                                    .SmallWithText()
                                                                                    .Build()
                                                            )
                                                            .Build()
                                     )
                                     .WithGroup
                                     (
                                     fRibbonPageGroupBuilder.Default()
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Reports")
                                                                                    .WithImages(Resources.Report_16, Resources.Report_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectReportMaintenance,
                                                                                        UserPermission.ProjectReportView
                                                                                    )
                                                                                    .Build()
                                                            ).Build()
                                     )
                                     .WithGroup
                                     (
                                     fRibbonPageGroupBuilder.Default()
                                                            .WithItem
                                                            (
                                                                fRibbonButtonBuilder.Default()
                                                                                    .WithCaption("Dashboards")
                                                                                    .WithImages(Resources.Dashboard_16, Resources.Dashboard_32)
                                                                                    .WithClickEvent(ButtonItemClick)
                                                                                    .WithTag
                                                                                    (
                                                                                        type,
                                                                                        MenuItemType.ProjectDashboardMaintenance,
                                                                                        UserPermission.ProjectDashboardView
                                                                                    )
                                                                                    .Build()
                                                            ).Build()
                                     ).Build();
        }

        private RibbonPage CreateRibbonPageSystem()
        {
            const MenuGroupItemType type = MenuGroupItemType.System;
            const MenuGroupItemType developTest = MenuGroupItemType.Developers;
            return fRibbonPageBuilder.Default()
                                     .WithCaption("System")
                                     .WithGroup
                                     (
                                         fRibbonPageGroupBuilder.Default()
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption("Users")
                                                                                        .WithImages(Resources.Users_16, Resources.Users_32)
                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                        .WithTag
                                                                                        (
                                                                                            type,
                                                                                            MenuItemType.SystemAdministrationMaintenance,
                                                                                            UserPermission.UserMaintenance
                                                                                        )
                                                                                        .Build()
                                                                )
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption("License configuration")
                                                                                        .WithImages(Resources.License_Configuration_16, Resources.License_Configuration_32)
                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                        .WithTag
                                                                                        (
                                                                                            type,
                                                                                            MenuItemType.SystemLicenseConfigurationMaintenance,
                                                                                            UserPermission.SystemLicenseConfigurationView
                                                                                        )
                                                                                        .Build()
                                                                )
                                                                .Build()
                                     )
                                     .WithGroup
                                     (
                                         fRibbonPageGroupBuilder.Default()
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption("Options")
                                                                                        .WithImages(Resources.Options_16, Resources.Options_32)
                                                                                        .WithClickEvent(ButtonItemClick)
                                                                                        .WithTag
                                                                                        (
                                                                                            type,
                                                                                            MenuItemType.SystemOptions,
                                                                                            UserPermission.SystemOptions
                                                                                        )
                                                                                        .Build()
                                                                )
                                                                .Build()
                                     )
                                     .WithGroup
                                     (
                                         fRibbonPageGroupBuilder.Default()
                                                                .WithCaption("DEVELOPERS")
                                                                .TwoRows()
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption(CaptionDeleteUserSetting)
                                                                                        .WithClickEvent(DebugOnlyDeleteUserSettings_ItemClick)
                                                                                        .WithTag
                                                                (
                                                                    developTest,
                                                                    MenuItemType.DevDeleteUserSetting,
                                                                    UserPermission.DevelopmentFunctions
                                                                )
                                                                                        .SmallWithText()
                                                                                        .Build())
                                                                .WithItem
                                                                (
                                                                    fRibbonButtonBuilder.Default()
                                                                                        .WithCaption(CaptionDeleteAllUserSetting)
                                                                                        .WithClickEvent(DebugOnlyDeleteUserSettings_ItemClick)
                                                                                        .WithTag
                                                                (
                                                                    developTest,
                                                                    MenuItemType.DevDeleteAllUserSetting,
                                                                    UserPermission.DevelopmentFunctions
                                                                )
                                                                                        .SmallWithText()
                                                                                        .Build())
                                                                .Build()
                                     ).Build();
        }

        private void ButtonItemClick(object sender, ItemClickEventArgs e)
        {
            OnMenuItemClick?.Invoke(sender, e);
        }

        public void RefreshTeamUsersActivity()
        {
            fMain.Invoke(new MethodInvoker(RefreshUserActivity));
        }

        private void RefreshUserActivity()
        {
            fTeamWorkPresenter.RefreshUserActivity();
            fUserActivity.Caption = fTeamWorkPresenter.LibraryName + " " + fTeamWorkPresenter.ProjectName;
        }

        private void TeamMemberClaim(object sender, TeamActivityDto activity)
        {
            ShowOverlayHourglass = activity?.TeamActivityStatus == TeamActivityStatus.Recalculation;

            if (activity != null && activity.TeamActivityStatus == TeamActivityStatus.Recalculation && fProjectView != null)
            {
                fProjectView.SuperTip = CreateMemberActiveToolTip(activity);
            }

            if (fLatestStatus != null)
            {
                OnTeamWorkActivityChanged(null, fLatestStatus);
            }
        }

        private void TeamMemberMenuItemChange(object sender, IEnumerable<TeamWorkMenuItemDto> items)
        {
            if (items == null) return;

            fTeamWorkPresenter.Set(items.ToList());
            RefreshTeamUsersActivity();
        }

        private void OnTeamWorkActivityChanged(object sender, GuiTeamCalculationChange change)
        {
            if (fProjectView == null)
            {
                this.fStartupState = change;
                return;
            }

            fLatestStatus                         = change;
            fProjectView.ImageOptions.LargeImage  = GetProjectViewImage(change);
            fProjectView.SuperTip                 = CreateProjectViewToolTip(change);
            fProjectChange.Enabled                = change.Status == ProjectViewStatus.Changed;
        }

        private Image GetProjectViewImage(GuiTeamCalculationChange change)
        {
            if (ShowOverlayHourglass)
            {
                return fImageService.GetProjectViewBusyCalculatingImage();
            }

            switch (change.Status)
            {
                case ProjectViewStatus.Ok:
                    return fImageService.GetProjectViewValidImage();
                    case ProjectViewStatus.Changed:
                case ProjectViewStatus.Invalid:
                    return fImageService.GetProjectViewRefreshImage();
                default:
                    return null;
            }
        }

        private void OnCalculateConfiguration_ItemClick(object sender, ItemClickEventArgs e)
        {
            Guard.ArgumentNotNull(sender, nameof(sender));
            IProjectViewController controller = ServiceLocator.Get<IProjectViewController>();
            controller.TryCalculate(FormDialogController.Instance);
        }

        private void OnChanges_ItemClick(object sender, ItemClickEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            CalculationLog log = ServiceLocator.Get<IGuiTeamWorkService>().GetConfigurationLogs(15);
            if (log.Logs.Count == 0) sb.AppendLine("- No changes -");
            else
            {
                sb.AppendLine($"Shown {log.Logs.Count} of {log.TotalLogLines} change(s):");
                sb.AppendLine();
                foreach (var item in log.Logs.OrderByDescending(o => o.ChangeOn))
                {
                    sb.AppendLine(BaseForm.GetDateTimeAsText(item.ChangeOn) + " - " + item.ChangeByUser + " - " + item.ChangeTitle);
                }
            }

            FormDialogController.Instance.ShowInformationDialog(sb.ToString());
        }

        private DevExpress.Utils.SuperToolTip CreateProjectViewToolTip(GuiTeamCalculationChange change)
        {
            ITooltipBuilder builder = fTooltipBuilder.Default().WithCaption("Project view");
            if (change.IsUserAction)
            {
                builder.WithContent
                (
                        "- updated by " + change.ActionByUser + " at " + BaseForm.GetDateTimeAsText(change.ModifiedOn),
                        "- " + change.DetailInformation 
                );
            }

            return builder.Build();
        }

        private SuperToolTip CreateMemberActiveToolTip(TeamActivityDto activity)
        {
            return fTooltipBuilder.Default()
                                    .WithCaption("Project view")
                                    .WithContent
                                    (
                                        "- is being redefined!", 
                                        "- <i>by " + activity.ActionByUser + " at " + BaseForm.GetDateTimeAsText(activity.ModifiedOn) + "</i>"

                                    )
                                    .Build();
        }

        private SuperToolTip CreateProjectViewGroupToolTip()
        {
            return fTooltipBuilder.Default()
                                  .WithCaption("Project view")
                                  .WithContent
                                  (
                                      "The Project view includes product configurations within the project.",                                     
                                      "These configurations may differ in their current state, as they can be affected by modifications that alter their configuration.",
                                      "Such changes can be initiated either from within the project itself or from the library."
                                  )
                                  .WithFooter("When the Project view becomes outdated, please initiate a reload.")
                                  .Build();
        }

        private void SetCurrentState()
        {
            if (fStartupState == null) return;
            OnTeamWorkActivityChanged(null, fStartupState);
            fStartupState = null;
        }

        private static void DebugOnlyDeleteUserSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
#if DEBUG
            IUserService userService = ServiceLocator.Get<IUserService>();
            if (e.Item == null) return;

            switch (((MenuItemTag)e.Item.Tag).MenuItem)
            {
                case MenuItemType.DevDeleteUserSetting:
                    userService.DeleteUserSetting(FormDialogController.Instance);
                    break;
                case MenuItemType.DevDeleteAllUserSetting:
                    userService.DeleteAllUserSetting(FormDialogController.Instance);
                    break;
            }
#endif
        }

        private bool HasPermission(UserPermission requiredPermission)
        {
            return fBusiness.User.HasPermission(requiredPermission);
        }

        public string GetBreadCrumblePath(BarItem item)
        {
            var first = item.Links.FirstOrDefault(x => x.OwnerItem != null)?.OwnerItem;
            if (first == null)
            {
                return GetCorrespondingPageName(item) + BreadCrumbleSeparator + GetCaption(item);
            }

            return GetBreadCrumblePath(first) + BreadCrumbleSeparator + GetCaption(item);
        }

        private static string GetCaption(BarItem item)
        {
            object itemTag = item.Tag;
            UserPermission itemPermission;
            if (itemTag is UserPermission)
            {
                itemPermission = (UserPermission)itemTag;
            }
            else
            {
                return item.Caption;
            }

            switch (itemPermission)
            {
                case UserPermission.LibraryProductName:
                    return Localization.GetString("Caption_ProductNames");
                case UserPermission.LibraryProductInterface:
                    return Localization.GetString("Caption_ProductInterfaces");
                default:
                    return item.Caption;
            }
        }

        private string GetCorrespondingPageName(BarItem item)
        {
            var itemTag = item.Tag;

            if (itemTag is UserPermission)
            {
                UserPermission itemPermission = (UserPermission)item.Tag;
                switch (itemPermission)
                {
                    case UserPermission.LibraryProductName:
                    case UserPermission.LibraryProductInterface:
                        return Localization.GetString("Menu_Library");
                }
            }

            foreach (RibbonPage page in fRibbon.Pages)
            {
                var group = page.Groups.FirstOrDefault(g => ContainsSubItem(g.ItemLinks, item));
                if (group != null) return group.Page.Text;
            }

            // Found no corresponding page
            return fRibbon.SelectedPage.Text;
        }

        private static bool ContainsSubItem(BarItemLinkCollection itemLinks, BarItem item)
        {
            return itemLinks.Any(link => link.Item == item || (link.Item is BarSubItem sub && ContainsSubItem(sub.ItemLinks, item)));
        }
    }
}
