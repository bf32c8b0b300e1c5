/*
 * Builds DevExpress super tooltips for bar and ribbon menu items. Disabled items get a tooltip
 * explaining which checks fail: missing module permission, missing user permission, no active
 * company standard, or no active project. The user activity button gets a monospaced list of
 * co-workers and the library or project screens they are on. CreateMenuItemToolTip and
 * CreateSubMenuToolTip are the entry points for a tooltip controller's active-object event, and
 * CreateUserActivityToolTip is the entry point for the activity list. The image and tooltip
 * builder services are looked up through ServiceLocator on first use and then cached in fields.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils.Menu;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Utils.Menu
{
    /// <summary>
    /// Holds no per-item state. Each call writes its result straight into the SuperTip property of
    /// the item it is given.
    /// </summary>
    public sealed class MenuToolTipManager
    {
        /// <summary>
        /// These three fields stay null until the matching property below is first read.
        /// </summary>
        private IImageService fImageService;
        private ITooltipBuilder fTooltipBuilder;
        private ITooltipItemBuilder fTooltipItemBuilder;

        /// <summary>
        /// Shared instance used for the company standard, the active project and the latest
        /// permissions. HasUserPermission and GetModuleByUserPermission create their own instance
        /// on each call instead.
        /// </summary>
        private readonly BusinessLayerServices fBusiness = new BusinessLayerServices();
        /// <summary>
        /// Font family for every item built by CreateToolTip, always at 8 points.
        /// </summary>
        private readonly FontFamily fDefaultFont = FontFamily.GenericSansSerif;

        public MenuToolTipManager()
        {
        
        }

        private IImageService ImageService
        {
            // The result is resolved once and kept. If the locator returns null, the next read
            // tries again.
            get { return fImageService ?? (fImageService = ServiceLocator.Get<IImageService>()); }
        }

        private ITooltipBuilder TooltipBuilder
        {
            get { return fTooltipBuilder ?? (fTooltipBuilder = ServiceLocator.Get<ITooltipBuilder>()); }
        }

        private ITooltipItemBuilder TooltipItemBuilder
        {
            get { return fTooltipItemBuilder ?? (fTooltipItemBuilder = ServiceLocator.Get<ITooltipItemBuilder>()); }
        }

        /// <summary>
        /// Dispatches on the runtime type of the item. A disabled sub item or any button item
        /// returns with e.Info left as it is. An enabled sub item, any other type, or a null item
        /// falls through to clear e.Info, so the controller gets no object info for it.
        /// </summary>
        public void CreateMenuItemToolTip(BarItem item, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            switch (item)
            {
                case BarSubItem subItem:
                    // An enabled sub item needs no explanation, so break skips to the line that
                    // clears e.Info.
                    if (subItem.Enabled) break;
                    CreateSubItemTooltip(subItem);
                    return;
                case BarButtonItem buttonItem:
                    CreateButtonItemToolTip(buttonItem, e);
                    return;
            }

            e.Info = null;
        }

        public void CreateSubMenuToolTip(ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Only acts when the hovered object is a disabled BarButtonItemLink. A null e.Info or
            // any other object returns without changes. The tooltip is set on the link's Item, so
            // every link to that item shows it.
            if (!(e.Info?.Object is BarButtonItemLink subItem) || subItem.Enabled) return;
            subItem.Item.SuperTip = TooltipBuilder.Default()
                .WithCaption(Resources.Info_NoUserPermissionHeader)
                .WithSeparator()
                .WithItem(TooltipItemBuilder.Default().WithText(Resources.Info_NoUserPermissionText).WithImage(Resources.no_access_rights_32).Build())
                .Build();
        }

        private void CreateButtonItemToolTip(BarButtonItem buttonItem, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // A null button or one without a MenuItemTag returns without touching e.Info.
            if (!(buttonItem?.Tag is MenuItemTag tag))
            {
                return;
            }
            // Activity-type items are skipped entirely here, so e.Info keeps whatever it already
            // held.
            if (tag.MenuItem != MenuItemType.user_activity && tag.MenuItem != MenuItemType.pw365_user)
            {
                if (!buttonItem.Enabled)
                {
                    // The four flags are computed from the tag's required permission and group.
                    // CreateToolTip then adds a section for each failed check.
                    buttonItem.SuperTip = CreateToolTip(HasModulePermission(tag.RequiredPermission),
                        HasUserPermission(tag.RequiredPermission),
                        GetModuleByUserPermission(tag.RequiredPermission),
                        tag.Group == MenuGroupItemType.Project);
                    return;
                }
                // An enabled, tagged button gets no permission tooltip.
                e.Info = null;
            }
        }

        /// <summary>
        /// When there are no co-workers, the tooltip shows only a fixed message. Otherwise it has a
        /// library caption with its rows, a project caption with its rows, and a footer showing the
        /// presenter's refresh time. The tooltip is capped at 750 pixels wide.
        /// </summary>
        public void CreateUserActivityToolTip(BarButtonItem buttonItem, ITeamWorkItemMenuPresenter presenter)
        {
            var builder = TooltipBuilder.Default().WithMaxWidth(750);
            // The result is enumerated several times below: by Any, by both length calculations
            // and by both sections.
            var coWorkerDtos = presenter.CreateCoWorkerDtos();
            if (!coWorkerDtos.Any())
            {
                builder.WithContent(Resources.Info_NoTeamMembers);
            }
            else
            {
                // A single username column width is shared by both sections so their user columns
                // line up.
                var usernameLength = GetUsernameLength(coWorkerDtos);
                CreateToolTipLibraryItems(builder, presenter, coWorkerDtos, usernameLength);
                CreateToolTipProjectItems(builder, presenter, coWorkerDtos, usernameLength, GetProjectNameLength(coWorkerDtos));
                builder.WithFooter(Resources.Info_RefreshedAt(presenter.RefreshTime));
            }
            buttonItem.SuperTip = builder.Build();
        }

        /// <summary>
        /// The cap of 33 equals the 30-character truncation plus the three-dot suffix. A
        /// 45-character name is truncated to 33 characters and fills the column exactly.
        /// </summary>
        private int GetUsernameLength(IEnumerable<CoWorkerActivityDto> dtos)
        {
            return GetLength(dtos.Select(x => x.UserName), 33);
        }

        /// <summary>
        /// The cap of 43 matches the 40-character project truncation plus "..." used in project
        /// rows.
        /// </summary>
        private int GetProjectNameLength(IEnumerable<CoWorkerActivityDto> dtos)
        {
            return GetLength(dtos.Select(x => x.Project), 43);
        }

        /// <summary>
        /// Returns the length of the longest non-blank string, clamped to maxLength, or 0 when
        /// there is none. For example, project lengths 12 and 50 with a cap of 43 give 43. An
        /// all-blank or empty input gives 0, and PadRight(0) then adds nothing.
        /// </summary>
        private int GetLength(IEnumerable<string> items, int maxLength)
        {
            // Filtering out null and whitespace entries keeps Max from reading Length on null.
            var names = items.Where(item => !string.IsNullOrWhiteSpace(item)).ToList();
            var maxLib = names.Any() ? names.Max(name => name.Length) : 0;
            return (maxLib > maxLength) ? maxLength : maxLib;
        }

        private void CreateToolTipLibraryItems(ITooltipBuilder builder, ITeamWorkItemMenuPresenter presenter,
            IEnumerable<CoWorkerActivityDto> coWorkerDtos,
            int maxLengthUsername)
        {
            builder.WithCaption(presenter.LibraryName);
            CreateCoWorkerLibraryItem(builder, coWorkerDtos, maxLengthUsername);
        }

        private void CreateToolTipProjectItems(ITooltipBuilder builder, ITeamWorkItemMenuPresenter presenter,
            IEnumerable<CoWorkerActivityDto> coWorkerDtos,
            int usernameLength,
            int projectNameLength)
        {
            builder.WithCaption(presenter.ProjectName);
            CreateCoWorkersProjectItem(builder, coWorkerDtos, usernameLength, projectNameLength);
        }

        private void CreateCoWorkerLibraryItem(ITooltipBuilder builder, IEnumerable<CoWorkerActivityDto> activities, int userNameLength)
        {
            // Only activities flagged IsLibrary are listed here. Each one gets a user row with its
            // image and screen caption. If a project is set, a second row indented by six spaces
            // shows that project.
            foreach (var dto in activities.Where(dto => dto.IsLibrary))
            {
                builder.WithItem(CreateMonospacedToolTipItem($"User: {GetTruncatedString(dto.UserName, 30).PadRight(userNameLength)} "
                                                          + $"{GetHtmlImageString(dto.MenuItem)} "
                                                          + $"{GetMenuItemCaption(dto.MenuItem)}"));
                // A null project skips the second row. An empty string still produces one.
                if (dto.Project != null)
                    builder.WithItem(CreateMonospacedToolTipItem($"      {GetHtmlImageString(MenuItemType.project)} {GetTruncatedString(dto.Project, 34)} (Active Project)"));
            }
        }

        private void CreateCoWorkersProjectItem(ITooltipBuilder builder, IEnumerable<CoWorkerActivityDto> activities, int userNameLength, int projectNameLength)
        {
            // Each project activity is one row laid out as user, project image, padded project
            // name, ">>", screen image and caption. The project name is truncated at 40 characters
            // here, but at 34 in library rows.
            foreach (var dto in activities.Where(dto => dto.IsProject))
            {
                builder.WithItem(CreateMonospacedToolTipItem($"User: {GetTruncatedString(dto.UserName, 30).PadRight(userNameLength)} "
                                                            + $"{GetHtmlImageString(MenuItemType.project)} "
                                                            + $"{GetTruncatedString(dto.Project, 40).PadRight(projectNameLength)} >> "
                                                            + $"{GetHtmlImageString(dto.MenuItem)} "
                                                            + $"{GetMenuItemCaption(dto.MenuItem)}"));
            }
        }

        /// <summary>
        /// Monospacing makes each character the same width, which is what lets the PadRight spacing
        /// above form columns.
        /// </summary>
        private ToolTipItem CreateMonospacedToolTipItem(string text)
        {
            return TooltipItemBuilder.Default()
                .AsMonospaced()
                .WithText(text)
                .Build();
        }

        /// <summary>
        /// Text longer than length is cut and gets "..." appended, so the result can be length + 3
        /// characters long. For example, "abcdef" with length 3 becomes "abc...". The text must not
        /// be null because its Length is read directly.
        /// </summary>
        private string GetTruncatedString(string text, int length)
        {
            if (text.Length > length)
                text = $"{text.Substring(0, length)}...";
            return text;
        }

        private void CreateSubItemTooltip(BarSubItem subItem)
        {
            // User permission holds only if every tagged child link's permission is held. All
            // returns true when there are no tagged children.
            bool tb_userPermission = subItem.ItemLinks.Where(il => il.Item.Tag is MenuItemTag).All(il => HasUserPermission(((MenuItemTag)il.Item.Tag).RequiredPermission));
            var dummyLink = subItem.ItemLinks.FirstOrDefault(il => il.Item.Tag is MenuItemTag);
            var dummyTag = dummyLink?.Item?.Tag as MenuItemTag;
            // With no tagged child, the module check counts as passed and the module name is
            // empty.
            bool tb_tmPermission = dummyTag != null ? HasModulePermission(dummyTag.RequiredPermission) : true;
            string tmModule = dummyTag != null ? GetModuleByUserPermission(dummyTag.RequiredPermission) : string.Empty;

            // This finds the same first tagged item as dummyLink and is used only for the
            // project-group flag.
            var taggedObj = (from il in subItem.ItemLinks select il.Item.Tag).FirstOrDefault(t => t is MenuItemTag);

            MenuItemTag tag = taggedObj as MenuItemTag;

            bool tb_projectItem = tag != null && ((MenuItemTag)tag).Group == MenuGroupItemType.Project;

            // The same builder used for single buttons is used here, so sub items show the same
            // kinds of sections.
            subItem.SuperTip = CreateToolTip(tb_tmPermission, tb_userPermission, tmModule, tb_projectItem);
        }

        /// <summary>
        /// Sections are appended in a fixed order: module, user, company standard, project. For
        /// example, if only user permission is missing and a company is active, the tooltip holds
        /// just the bold header and the text with the icon, with no leading separator. If every
        /// check passes, the returned tooltip has no items.
        /// </summary>
        private SuperToolTip CreateToolTip(bool hasModulePermission, bool hasUserPermission, string module, bool isProjectItem)
        {
            SuperToolTip toolTip = new SuperToolTip();
            if (!hasModulePermission)
            {
                AddTextContent(Resources.Info_NoModulePermissionHeader(module), FontStyle.Bold);
                AddTextContent(Resources.Info_NoModulePermissionText, FontStyle.Regular, Resources.no_access_rights_32);
            }

            if (!hasUserPermission)
            {
                AddItemsSeparator();
                AddTextContent(Resources.Info_NoUserPermissionHeader, FontStyle.Bold);
                AddTextContent(Resources.Info_NoUserPermissionText, FontStyle.Regular, Resources.no_access_rights_32);
            }

            // This check ignores the parameters and reads the current company state on every call.
            if (!fBusiness.CompanyStandard.HasActiveCompany)
            {
                AddItemsSeparator();
                AddTextContent(Resources.Info_NoCompanyStandardHeader, FontStyle.Bold);
                AddTextContent(Resources.Info_NoCompanyStandardText, FontStyle.Regular, Resources.no_access_rights_32);
            }

            // The project section appears only for items in the project group.
            if (isProjectItem && !fBusiness.ProjectService.HasActiveProject)
            {
                AddItemsSeparator();
                AddTextContent(Resources.Info_NoProjectHeader, FontStyle.Bold);
                AddTextContent(Resources.Info_NoProjectText, FontStyle.Regular, Resources.no_access_rights_32);
            }

            return toolTip;
            // The local functions capture toolTip, so they add to the instance being built.
            void AddTextContent(string text, FontStyle fontStyle, Image image = null)
            {
                toolTip.Items.Add(new ToolTipItem() { Font = new Font(fDefaultFont, 8, fontStyle), Text = text, Image = image });
            }

            void AddItemsSeparator()
            {
                // A separator is added only after existing content, so the tooltip never starts
                // with one.
                if(toolTip.Items.Count > 0)
                    toolTip.Items.AddSeparator();
            }
        }

        private bool HasUserPermission(UserPermission requiredPermission)
        {
            // The logged-in user's profile permissions pass through SetPermissionsForAnonymUser
            // before the membership test.
            var userPermissions = new BusinessLayerServices().User.SetPermissionsForAnonymUser(TmClientApplicationController.Instance.LoggedInUser.UserProfile.UserPermissions);
            return userPermissions.Contains(requiredPermission);
        }

        private string GetModuleByUserPermission(UserPermission userPermission)
        {
            return new BusinessLayerServices().User.GetModuleByUserPermission(userPermission);
        }

        /// <summary>
        /// This differs from HasUserPermission in its source: it reads LatestPermissions from the
        /// shared service rather than the logged-in user's profile.
        /// </summary>
        private bool HasModulePermission(UserPermission requiredPermission)
        {
            var permissions = fBusiness.User.LatestPermissions;
            var userPermissions = new BusinessLayerServices().User.SetPermissionsForAnonymUser(permissions);
            return userPermissions.Contains(requiredPermission);
        }

        private string GetHtmlImageString(MenuItemType menuItem)
        {
            string imageString = this.ImageService.GetImageStringByMenuItemType(menuItem);
            // An empty image name becomes two spaces instead of a tag, so the caption still
            // follows a gap. Otherwise it returns a DevExpress HTML image tag that references the
            // image by name.
            return imageString == "" ? "  " : $"<image=#{imageString}>";
        }

        /// <summary>
        /// Maps an activity's menu type to its localized screen caption for the activity rows.
        /// </summary>
        private string GetMenuItemCaption(MenuItemType menuItem)
        {
            switch (menuItem)
            {
                case MenuItemType.GondolaDashboard_Project: return Resources.Menu_ProjectDashboard;
                case MenuItemType.documents: return Resources.Menu_ProjectDocuments;
                case MenuItemType.electrical_location: return Resources.Menu_ProjectElectricalLocation;
                case MenuItemType.electrical_panel: return Resources.Menu_Project_ElectricalPanel;
                // The three engineering types share one caption.
                case MenuItemType.engineering_chapter: 
                case MenuItemType.engineering_input: 
                case MenuItemType.engineering_output: return Resources.Menu_Project_EngineeringEngineering;                            
                case MenuItemType.hardware_configuration: return Resources.Menu_Project_HardwareConfiguration;
                case MenuItemType.io_panel: return Resources.Menu_Project_IoPanel;
                case MenuItemType.io_position: return Resources.Menu_Project_IOPosition;
                case MenuItemType.panel: return Resources.Menu_ProjectPanel;
                case MenuItemType.hardware_structure: return Resources.Menu_Project_HardwareStructure;
                case MenuItemType.product_structure: return Resources.Menu_ProjectProductStructure;
                case MenuItemType.project: return Resources.Menu_ProjectProject;
                case MenuItemType.reports: return Resources.Menu_ProjectReports;
                case MenuItemType.logical_location: return Resources.Menu_Project_LogicalLocation;
                case MenuItemType.scada_location: return Resources.Menu_Project_ScadaLocation;
                case MenuItemType.article: return Resources.Menu_Library_Article;
                case MenuItemType.attributes: return Resources.Menu_Library_Attributes;
                case MenuItemType.attributes_filter: return Resources.Menu_Library_Attributes_AttributesFilter;
                case MenuItemType.selection_list: return Resources.CaptionSelectionLists;
                case MenuItemType.GondolaDashboard_Library: return Resources.Menu_LibraryDashboard;
                case MenuItemType.documentation_location_format: return Resources.Menu_Library_Documentation_LocationFormat;
                case MenuItemType.documentation_module: return Resources.Menu_Library_Documentation_Module;
                case MenuItemType.documentation_template: return Resources.Menu_Library_Documentation_Template;
                case MenuItemType.documentation_type: return Resources.Menu_Library_Documentation_Type;
                case MenuItemType.documentation_typical: return Resources.Menu_Library_Documentation_Typical;
                case MenuItemType.electrical_location_format: return Resources.Menu_Library_Electrical_LocationFormat;
                case MenuItemType.electrical_module: return Resources.Menu_Library_Electrical_Module;
                case MenuItemType.electrical_template: return Resources.Menu_Library_Electrical_Template;
                case MenuItemType.electrical_template_type: return Resources.Menu_Library_Electrical_TemplateType;
                case MenuItemType.electrical_typical: return Resources.Menu_Library_Electrical_Typical;
                case MenuItemType.io_format: return Resources.Menu_LibraryIO_Format;
                case MenuItemType.io_module: return Resources.Menu_Library_IO_Module;
                case MenuItemType.io_station: return Resources.Menu_Library_IO_Station;
                case MenuItemType.io_text: return Resources.Menu_Library_IO_SymbolicAndText;
                case MenuItemType.io_type: return Resources.Menu_Library_IO_Type;
                case MenuItemType.io_unit: return Resources.Menu_Library_IO_Unit;
                case MenuItemType.language: return Resources.Menu_Library_Language;
                case MenuItemType.library_data: return Resources.Menu_Library_LibraryData;
                case MenuItemType.logical_location_format: return Resources.Menu_Library_Logical_LocationFormat;
                case MenuItemType.logical_module: return Resources.Menu_Library_Logical_Module;
                case MenuItemType.logical_template: return Resources.Menu_Library_Logical_Template;
                case MenuItemType.logical_template_type: return Resources.Menu_Library_Logical_TemplateType;
                case MenuItemType.logical_typical: return Resources.Menu_Library_Logical_Typical;
                case MenuItemType.manufacturer: return Resources.Menu_Library_Manufacturer;
                case MenuItemType.panel_library: return Resources.Menu_Library_Panel;
                case MenuItemType.part_number: return Resources.Menu_Library_Interfaces;
                case MenuItemType.productname: return Resources.Menu_Library_ProductNames;
                case MenuItemType.product: return Resources.Menu_Library_Products;
                case MenuItemType.library_project: return Resources.Menu_Library_Project;
                case MenuItemType.library_reports: return Resources.Menu_Library_Report;
                case MenuItemType.scada_location_format: return Resources.Menu_Library_Scada_LocationFormat;
                case MenuItemType.scada_module: return Resources.Menu_Library_Scada_Module;
                case MenuItemType.scada_template: return Resources.Menu_Library_Scada_Template;
                case MenuItemType.scada_template_type: return Resources.Menu_Library_Scada_TemplateType;
                case MenuItemType.scada_typical: return Resources.Menu_Library_Scada_Typical;
                case MenuItemType.tag_codeformat: return Resources.Menu_Library_Tag_Code_Formats;
                case MenuItemType.tag_structureformat: return Resources.Menu_Library_Tag_Structure_Format;
                case MenuItemType.ValueSet: return Resources.Menu_Library_ValueSet;
                // Unlisted types give an empty caption, so their activity rows end after the
                // image.
                default:
                    return string.Empty;
            }
        }
    }
}
