/*
 * Presenter contract for the main form: it creates the form, tracks the active form tag, menu item
 * tag and project view fingerprint, switches screens by permission or ribbon click, reloads data
 * and saves layout settings, raising an event before that save.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IFormPresenterController
	{

		event BeforeSaveLayoutSettingsEventHandler BeforeSaveLayoutSettings;

		MainForm MainForm { get; }
		int ActiveFormTag { get; }
		Guid? ProjectViewRetrieveFingerPrint { get; }
		MenuItemTag ActiveMenuItemTag { get; }

		void CreateMainForm();
		void SaveLayoutSettings();
		void RefreshApplicationCaption();
		void ReloadCurrentScreen();
		void ChangeScreenByPermission(UserPermission permission);
		void ChangeScreen(object sender, DevExpress.XtraBars.ItemClickEventArgs e);
		void ReloadActiveData();
		bool AreChangesSaved();
		/// <summary>
		/// Overload of ReloadActiveData that takes whether pending changes are discarded;
		/// AreChangesSaved can be checked first.
		/// </summary>
		void ReloadActiveData(bool discardPendingChanges);
		IApplicationContentUC GetVisibleApplicationContent();
	}
}
