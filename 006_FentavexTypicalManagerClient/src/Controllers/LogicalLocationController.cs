/*
 * Specializes the shared software-location controller for logical locations. It supplies the
 * analytics category, the module permission and the logical locations of the active project to
 * process. It also persists the generate form's choices as strings under logical-specific
 * user-setting keys. The Save methods write form values out, and the Get methods read them back
 * onto the form; all but the output-path getter skip empty stored values.
 */
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal sealed class LogicalLocationController : SoftwareLocationController, ILogicalLocationController
	{
		/// <summary>
		/// Both controllers go unchanged to the base constructor; this class keeps no state of its
		/// own.
		/// </summary>
		public LogicalLocationController(ILogicalLocationDetailsController detailsController, ILogicalLocationTabController tabController)
			: base(detailsController, tabController)
		{
		}

		protected override string AnalyticsCategory
		{
			get
			{
				return "Logical Location";
			}
		}

		protected override ModulePermission ModulePermission
		{
			get
			{
				return ModulePermission.Logical_plc_dcs;
			}
		}

		protected override IList<SoftwareLocation> GetAllLocations()
		{
			// The project's logical locations are cast to SoftwareLocation and copied into a new
			// list, so the base controller can handle them as generic software locations; an
			// element of another type would make Cast throw.
			return BusinessServices.ProjectService.ActiveProject.GetLogicalLocationForProcessing().Cast<SoftwareLocation>().ToList();
		}

		protected override void SaveSelectedSoftwareGeneratePlugins(GenerateSoftwareLocationForm form)
		{
			// Only the plugin's Name is stored, because settings hold strings rather than plugin
			// objects.
			BusinessServices.UserSetting.SetUserSetting("SelectedLogicalGeneratePlugin", form.SelectedPlugin.Name);
		}

		protected override void SaveSelectedSoftwareGenerateSingleFile(GenerateSoftwareLocationForm form)
		{
			// A bool's ToString gives "True" or "False", which Convert.ToBoolean in
			// GetSelectedSoftwareGenerateSingleFile parses back.
			BusinessServices.UserSetting.SetUserSetting("SelectedLogicalGenerateSingleFile", form.GenerateSingleFile.ToString());
		}

		protected override void SaveSoftwareGenerateFileName(string setting)
		{
			BusinessServices.UserSetting.SetUserSetting("LogicalGenerateFileName", setting);
		}

		protected override void SaveSelectedSoftwareGenerateGenerateWhat(GenerateSoftwareLocationForm form)
		{
			// The index is stored as a decimal string, for example 2 becomes "2", which the
			// matching getter reads back with Convert.ToInt32.
			BusinessServices.UserSetting.SetUserSetting("SelectedLogicalGenerateWhat", form.IndexGenerateWhat.ToString());
		}

		protected override void SaveSelectedSoftwareGenerateGenerateStyle(GenerateSoftwareLocationForm form)
		{
			BusinessServices.UserSetting.SetUserSetting("SelectedLogicalGenerateStyle", form.IndexGenerateStyle.ToString());
		}

		protected override void SaveSelectedSoftwareGenerateSubFolders(GenerateSoftwareLocationForm form)
		{
			BusinessServices.UserSetting.SetUserSetting("SelectedLogicalGenerateSubFolders", form.GenerateSubFolders.ToString());
		}

		protected override void SaveSelectedSoftwareGenerateOutputPath(GenerateSoftwareLocationForm form)
		{
			BusinessServices.UserSetting.SetUserSetting("SelectedLogicalGenerateOutputPath", form.OutputPath);
		}

		protected override void GetSelectedSoftwareGenerateSingleFile(GenerateSoftwareLocationForm form)
		{
			string storedValue = BusinessServices.UserSetting.GetUserSetting("SelectedLogicalGenerateSingleFile");
			// A missing or empty setting leaves the form's current value in place, while a
			// non-boolean string makes Convert.ToBoolean throw a FormatException.
			if (!string.IsNullOrEmpty(storedValue))
			{
				form.GenerateSingleFile = System.Convert.ToBoolean(storedValue);
			}
		}

		protected override void GetSelectedSoftwareGenerateGenerateWhat(GenerateSoftwareLocationForm form)
		{
			string storedValue = BusinessServices.UserSetting.GetUserSetting("SelectedLogicalGenerateWhat");
			if (!string.IsNullOrEmpty(storedValue))
			{
				// A stored string that is not an integer makes Convert.ToInt32 throw; an empty one
				// keeps the form's default index.
				form.IndexGenerateWhat = System.Convert.ToInt32(storedValue);
			}
		}

		protected override void GetSelectedSoftwareGenerateGenerateStyle(GenerateSoftwareLocationForm form)
		{
			string storedValue = BusinessServices.UserSetting.GetUserSetting("SelectedLogicalGenerateStyle");
			if (!string.IsNullOrEmpty(storedValue))
			{
				form.IndexGenerateStyle = System.Convert.ToInt32(storedValue);
			}
		}

		protected override string GetUserSoftwareGenerateFileName()
		{
			// The stored file name is returned without any check, so the caller handles an empty
			// value.
			return BusinessServices.UserSetting.GetUserSetting("LogicalGenerateFileName");
		}

		protected override void GetSelectedSoftwareGenerateSubFolders(GenerateSoftwareLocationForm form)
		{
			string storedValue = BusinessServices.UserSetting.GetUserSetting("SelectedLogicalGenerateSubFolders");
			if (!string.IsNullOrEmpty(storedValue))
			{
				form.GenerateSubFolders = System.Convert.ToBoolean(storedValue);
			}
		}

		protected override void GetSelectedSoftwareGenerateOutputPath(GenerateSoftwareLocationForm form)
		{
			string outputPath = BusinessServices.UserSetting.GetUserSetting("SelectedLogicalGenerateOutputPath");
			// Unlike the other getters, there is no empty check here, so whatever is stored, even
			// an empty value, replaces the form's output path.
			form.OutputPath = outputPath;
		}
	}
}
