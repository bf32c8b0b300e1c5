/*
 * Editable control for report settings: a Func<string> event supplies an Excel template file,
 * SetFileSelector sets filter and extensions, and a save-all event carries this interface.
 */
using System;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface ICompanyStandardReportSettingsUC : IEditableBaseUC
	{
		event Func<string> OnGetReportExcelTemplateFile;
		event Action<ICompanyStandardReportSettingsUC> OnSaveAll;

		string SelectedReportExcelTemplateFile { get; }

		void SetFileSelector(string filter, string extensions);
		void InitData();
	}
}
