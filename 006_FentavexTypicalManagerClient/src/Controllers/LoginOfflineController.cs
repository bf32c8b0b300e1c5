/*
 * Runs the offline licensing wizard as a chain of modal dialogs. A start form leads either to
 * activation (create a request file, obtain a license file, import it) or to deactivation (create
 * a deactivation request file). In each step OK advances and No goes back by calling the previous
 * step's show method, so navigation recurses. Button handlers on the step forms write request
 * files or read the license file through the license manager and set fOfflineResult, which both
 * entry points return once the chain ends.
 */
using System;
using System.Windows.Forms;
using Ninject;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Logon;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Exceptions;
using MultiLanguage = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
	internal class LoginOfflineController : ClientControllerContext, ILoginOfflineController
	{
		private readonly Interface.BusinessLayer.Licensing.ITMLicenseManager fManager;
		private readonly IFileDialogProvider fSaveFileDialogProvider;
		private readonly ILoginOfflineForm fForm;
		private readonly ILoginOfflineCreateActivationFileForm fCreateActivationFileForm;
		private readonly ILoginOfflineObtainLicenseFileForm fObtainLicenseFileForm;
		private readonly ILoginOfflineImportLicenseFileForm fImportLicenseFileForm;
		private readonly ILoginOfflineCreateDeActivationFileForm fCreateDeActivationFileForm;

		/// <summary>
		/// Set to Canceled only in the constructor; a later run keeps whatever an earlier run
		/// stored unless a step changes it.
		/// </summary>
		private OfflineResult fOfflineResult;

		public LoginOfflineController()
		{
			this.fOfflineResult = OfflineResult.Canceled;
			this.fManager = TmClientApplication.LicenseManager;
			this.fSaveFileDialogProvider = ServiceLocator.Get<IFileDialogProvider>();
			this.fForm = ServiceLocator.Get<ILoginOfflineForm>();
			this.fCreateActivationFileForm = ServiceLocator.Get<ILoginOfflineCreateActivationFileForm>();
			this.fObtainLicenseFileForm = ServiceLocator.Get<ILoginOfflineObtainLicenseFileForm>();
			this.fImportLicenseFileForm = ServiceLocator.Get<ILoginOfflineImportLicenseFileForm>();
			this.fCreateDeActivationFileForm = ServiceLocator.Get<ILoginOfflineCreateDeActivationFileForm>();
			this.fForm = ServiceLocator.Get<ILoginOfflineForm>();

			// Handlers are subscribed once here, since the same form instances from the fields
			// serve every run of the wizard.
			SetEvents();
		}

		OfflineResult ILoginOfflineController.StartOfflineLogin()
		{
			ShowLoginOfflineFormPopup();
			return fOfflineResult;
		}

		OfflineResult ILoginOfflineController.ShowOffLineDeActivationPopup()
		{
			ShowCreateOffLineDeActivationFilePopup();
			return fOfflineResult;
		}

		private void SetEvents()
		{
			fCreateActivationFileForm.OnCreateFile += OnCreateFileClick;
			fImportLicenseFileForm.OnImportFile += OnImportFileClick;
			fCreateDeActivationFileForm.OnCreateDeactivationFile += LoginOfflineCreateDeActivationFileFormOnOnCreateDeactivationFile;
			fCreateDeActivationFileForm.OnFinish += LoginOfflineCreateDeActivationFileFormOnOnFinish;
		}

		private void ShowLoginOfflineFormPopup()
		{
			// OK starts activation and No starts deactivation; any other result ends the wizard.
			var dialogResult = fForm.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				ShowCreateOffLineActivationFilePopup();
			}
			else if (dialogResult == DialogResult.No)
			{
				ShowCreateOffLineDeActivationFilePopup();
			}
		}

		private void ShowCreateOffLineActivationFilePopup()
		{
			var dialogResult = fCreateActivationFileForm.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				ShowObtainLicenseFilePopup();
			}
			else if (dialogResult == DialogResult.No)
			{
				ShowLoginOfflineFormPopup();
			}
		}

		private void OnCreateFileClick(object sender, CreateLicenseFileEventArgs e)
		{
			// An empty key throws a FunctionalException instead of opening the save dialog.
			if (!string.IsNullOrEmpty(e.LicenseKey))
			{
				var file = "ls_activation.req";
				var filter = "LicenseSpring (*.req)|*.req;";
				var result = fSaveFileDialogProvider.ShowSaveFileDialog(file, filter, out var filePath);
				// Cancelling the save dialog leaves the step open and the result unchanged.
				if (result != DialogResult.OK)
					return;

				try
				{
					// The wait form is closed in finally, so it goes away even if file creation
					// throws.
					DialogProgress.ShowForm(WaitAction.Wait, typeof(TMWaitForm), fCreateActivationFileForm as Form);

					// Only a successful write shows the confirmation and moves the step form on
					// with Next; a false result leaves the user on the step.
					if (fManager.CreateOfflineLicenceActivationFile(e.LicenseKey, filePath))
					{
						FormDialog.ShowInformationDialog(fCreateActivationFileForm, MultiLanguage.GetString("License_OfflineLicenseFileCreated"));
						fCreateActivationFileForm.Next();
					}
				}
				finally
				{
					DialogProgress.CloseForm();
				}
			}
			else
			{
				throw new FunctionalException("License key cannot be empty");
			}
		}

		private void ShowObtainLicenseFilePopup()
		{
			var dialogResult = fObtainLicenseFileForm.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				ShowImportLicenseFilePopup();
			}
			else if (dialogResult == DialogResult.No)
			{
				ShowCreateOffLineActivationFilePopup();
			}
		}

		private void ShowImportLicenseFilePopup()
		{
			// Only No goes back; any other result ends the chain.
			if (fImportLicenseFileForm.ShowDialog() == DialogResult.No)
				ShowObtainLicenseFilePopup();
		}

		private void OnImportFileClick(object sender, EventArgs e)
		{
			var fileName = string.Empty;
			var filter = "LicenseSpring files (*.lic)|*.lic";
			var result = fSaveFileDialogProvider.ShowOpenFileDialog(fileName, filter, out var filePath);
			if (result != DialogResult.OK)
				return;

			try
			{
				DialogProgress.ShowForm(WaitAction.Wait, typeof(TMWaitForm), fCreateDeActivationFileForm as Form);

				// The license manager's message is shown in the import form whether or not reading
				// succeeded; only success sets Activated.
				if (fManager.ReadOfflineLicenseFile(filePath, out var message))
				{
					fOfflineResult = OfflineResult.Activated;
				}

				fImportLicenseFileForm.SetLicenseFilePathValue(filePath);
				fImportLicenseFileForm.SetLicenseStatusResult(message);
			}
			finally
			{
				DialogProgress.CloseForm();
			}
		}

		private void ShowCreateOffLineDeActivationFilePopup()
		{
			if (fCreateDeActivationFileForm.ShowDialog() == DialogResult.No)
				ShowLoginOfflineFormPopup();
		}

		private void LoginOfflineCreateDeActivationFileFormOnOnCreateDeactivationFile(object sender, EventArgs e)
		{
			// Without an active license, only an information message is shown and no file dialog
			// opens.
			if (!fManager.AnyActiveLicense())
			{
				FormDialog.ShowInformationDialog(fCreateDeActivationFileForm, MultiLanguage.GetString("License_NoActiveLicense"));
				return;
			}

			var file = "ls_deactivation.req";
			var filter = "LicenseSpring (*.req)|*.req;";
			var result = fSaveFileDialogProvider.ShowSaveFileDialog(file, filter, out var filePath);
			if (result != DialogResult.OK)
				return;
			try
			{
				DialogProgress.ShowForm(WaitAction.Wait, typeof(TMWaitForm), fCreateDeActivationFileForm as Form);

				if(fManager.CreateOfflineLicenceDeactivationFile(filePath))
				{
					FormDialog.ShowInformationDialog(fCreateDeActivationFileForm, MultiLanguage.GetString("License_OfflineDeactivationFileCreated"));
					// Deactivated is recorded only when the file was written.
					fOfflineResult = OfflineResult.Deactivated;
				}
			}
			finally
			{
				DialogProgress.CloseForm();
			}
		}

		private void LoginOfflineCreateDeActivationFileFormOnOnFinish(object sender, EventArgs e)
		{
			// Finish closes the deactivation step form from its own event.
			fCreateDeActivationFileForm.Close();
		}
	}
}
