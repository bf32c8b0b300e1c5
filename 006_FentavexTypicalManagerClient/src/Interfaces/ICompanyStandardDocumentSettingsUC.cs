/*
 * Editable control for document settings: a Func<string> event supplies a directory, and a
 * save-all event carries this interface.
 */
using System;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface ICompanyStandardDocumentSettingsUC
		: IEditableBaseUC
	{
		event Func<string> OnGetDocumentDirectory;
		event Action<ICompanyStandardDocumentSettingsUC> OnSaveAll;

		string SelectedDocumentDirectory { get; }

		void InitData();
	}
}
