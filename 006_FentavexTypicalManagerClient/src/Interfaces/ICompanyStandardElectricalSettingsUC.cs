/*
 * Editable control for company standard electrical settings: manufacturer, image directory and
 * directory are settable, InitData fills the two directories, and a save-all event carries this
 * interface.
 */
using System;
using static Fentavex.TypicalManager.Client.Utils.ApplicationSettingGroups;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface ICompanyStandardElectricalSettingsUC : IEditableBaseUC
	{
		event Action<ICompanyStandardElectricalSettingsUC> OnSaveAll;

		SystemOptionManufacturers Manufacturer { get; set; }
		string ImageDirectory { get; set; }
		string Directory { get; set; }

		void InitData(string directory, string imageDirectory);
	}
}
