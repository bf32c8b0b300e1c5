using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// A controller's busy state while its screen is built: the wait cursor shows, and the time of the action
	/// (its action code) is written when the controller stops waiting.
	/// </summary>
	internal static class ControllerBusyExtensions
	{
		private static readonly ConditionalWeakTable<BaseController, TmLogDebugTimeMeasure> fMeasures = new ConditionalWeakTable<BaseController, TmLogDebugTimeMeasure>();

		internal static void BusyWaiting(this BaseController controller, string actionCode)
		{
			Cursor.Current = Cursors.WaitCursor;
			fMeasures.Remove(controller);
			fMeasures.Add(controller, new TmLogDebugTimeMeasure(TmLogManager.Instance, actionCode));
		}

		internal static void StopBusyWaiting(this BaseController controller)
		{
			if (fMeasures.TryGetValue(controller, out var measure))
			{
				fMeasures.Remove(controller);
				measure.Dispose();
			}
			Cursor.Current = Cursors.Default;
		}
	}
}
