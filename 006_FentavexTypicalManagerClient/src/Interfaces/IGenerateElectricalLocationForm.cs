/*
 * Disposable dialog for electrical location generation: it raises settings-button, Shown and
 * OK-validation events, and exposes the output path, selection, mode and a typed generation mode,
 * shown through ShowDialog.
 */
using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.Events;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IGenerateElectricalLocationForm : IDisposable
	{
		event EventHandler OnButtonUserSettingsClick;
		event EventHandler OnButtonProjectSettingsClick;
		event EventHandler Shown;
		event ValidateOkButtonClick OnValidateOkButtonClick;

		string SelectedGenerateOutputPath { get; set; }
		int SelectedGenerateSelection { get; }
		int SelectedGenerationMode { get; }
		bool GenerateSelection { get; }
		ElectricalGenerationMode GenerationMode { get; }

		DialogResult ShowDialog();
	}
}
