/*
 * Disposable base controller with a view info event, its GuiView, a settable form tag and
 * TmFunction, a navigation check and a post-reload hook.
 */
using System;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Utils;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IController : IDisposable
	{
		event OnViewInfoChanged OnViewInfoChanged;

		GuiView GuiView { get; }
		int FormTag { get; set; }
		TmFunctions TmFunction { get; set; }
		bool OnNavigating();
		void AfterReloadActiveData();
	}
}
