/*
 * Shows license details in a table layout: a logo, the company, the product name and version, the
 * key ID and the key type, with a read-only grid of module permissions below. Nothing is filled at
 * construction, so a caller must invoke FillControls. FillControls reads license data from the
 * client's license manager and the version from the assembly accessor. It then builds the module
 * grid from the module permission accessor. The grid binds to private ModulePermissionInfo rows.
 */
using DevExpress.Utils.Menu;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Components;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Dto;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.UserControls
{
	public partial class LicenseeInformationUC : BaseUC
	{
        #region Fields

        /// <summary>
        /// One display row for a module permission. Both values are already formatted as text, so
        /// the grid shows them as given.
        /// </summary>
        private class ModulePermissionInfo
        {
            public string Module { get; set; }
            public string ExpirationDate { get; set; }
        }

        #endregion

        #region Constructor

        public LicenseeInformationUC()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        public void FillControls()
        {
            pictureBoxLogo.Image = Resources.License_Configuration_32;
            pictureBoxLogo.SizeMode = PictureBoxSizeMode.CenterImage;

            var assemblyAccessor = DirectAccessorFactory.GetAccessor<AssemblyAccessor>();
            var licenseInfo = TmClientApplication.LicenseManager.LicenseInfo;
            
            this.labelControlCompanyNameValue.Text = licenseInfo.CompanyName;
            this.labelControlKeyIdValue.Text = licenseInfo.KeyId;
            this.labelControlProductNameValue.Text = licenseInfo.ProductName;
            this.labelControlProductVersionValue.Text = assemblyAccessor.AssemblyVersion.ToString();
            // The key type is shown by its enum description text, not by its raw name.
            this.labelControlKeyTypeValue.Text = Core.GetEnumDescription(licenseInfo.KeyType);

            var permissionAccessor = DirectAccessorFactory.GetAccessor<ModulePermissionAccessor>();
            this.GetModulePermissions(permissionAccessor.ModulePermissions);
        }

        private void GetModulePermissions(IEnumerable<ModulePermission> permissions)
        {
            // Module names are trimmed and underscores become spaces, so Module_Name becomes
            // "Module Name". A module the license manager reports as having no expiration date
            // gets an empty string instead of a date.
            var permissionList = permissions.Select(module => new ModulePermissionInfo
            {
                Module = module.ToString().Trim().Replace('_', ' '),
                ExpirationDate = TmClientApplication.LicenseManager.IsExpirationDateEmptyByModulePermission(module) ?
                    string.Empty :
                    TmClientApplication.LicenseManager.GetExpirationDateByModulePermission(module).ToShortDateString()
            }).ToList();

            var licenseeModulesUserControl = new BaseGridUC(GuiView.Readonly, DragDropMode.None)
            {
                AllowColumnMoving = false,
                AllowFiltering = false,
                EnableSelectMode = false
            };

            // The grid gets its data first, then goes into panelModules, and only then are its
            // columns fitted, so column widths follow the loaded rows. Each call adds another grid
            // to the panel.
            licenseeModulesUserControl.GridController.Configure(permissionList, GetModulePermissionsDisplayFields());
            panelModules.Controls.Add(licenseeModulesUserControl);
            licenseeModulesUserControl.GridView.BestFitColumns();
        }

        private static List<GridField> GetModulePermissionsDisplayFields()
        {
            var moduleCaption = NameProvider.GetUiLabelName("Gridheader_PermissionModule");
            var expirationDateCaption = NameProvider.GetUiLabelName("Gridheader_PermissionExpirationDate");

            // These field names must match the ModulePermissionInfo property names, or the columns
            // find no data.
            return new List<GridField>
            {
                new GridField(typeof(string), "Module", moduleCaption, true),
                new GridField(typeof(string), "ExpirationDate", expirationDateCaption, true),
            };
        }

        #endregion
    }
}
