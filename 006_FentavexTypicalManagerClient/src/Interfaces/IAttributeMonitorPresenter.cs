/*
 * Internal presenter: shows its form, suppresses or incites circular messages, and reports
 * HasMessage.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	internal interface IAttributeMonitorPresenter
	{
		void ShowForm();

		void SuppressCircularMessage();
		void InciteCircularMessage();

		bool HasMessage { get; }
	}
}
