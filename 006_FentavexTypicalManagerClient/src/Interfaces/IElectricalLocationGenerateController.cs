/*
 * Internal controller for electrical location generation: it raises approval, settings-button and
 * OK-validation events, and generates for a manufacturer into an output path, with a Cogineer
 * variant taking a multiple-groups flag.
 */
using System;
using Fentavex.TypicalManager.Client.Events;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	internal interface IElectricalLocationGenerateController
	{
		event EventHandler OnGenerationApproved;
		event EventHandler OnButtonUserSettingsClick;
		event EventHandler OnButtonProjectSettingsClick;
		event ValidateOkButtonClick OnValidateOkButtonClick;

		void DoGenerate(string manufacturer, string outputPath);
		void DoGenerateCogineer(string manufacturer, string outputPath, bool hasMultipleTypicalGroups);
	}
}
