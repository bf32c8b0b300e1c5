/*
 * Disposable form that creates a grid control, fills it with a data collection and grid fields,
 * and shows as a dialog returning a bool; it exposes import validation and OK-button state.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IFileToApplicationForm : IDisposable
	{
		void CreateGridControl();
		void FillGrid(object dataCollection, List<GridField> gridFields);
		bool ShowInDialog();

		IValidateImportUC ValidateImport { get; }
		bool OkButtonEnabled { get; set; }
	}
}
