/*
 * Sets a tooltip controller's auto-pop delay from a value in seconds, converted to milliseconds;
 * for example, 5 becomes 5000.
 */
using System;

namespace Fentavex.TypicalManager.Common.UI.Extensions
{
	public static class ToolTipControllerExtensions
	{
		public static void SetToolTipDuration(this DevExpress.Utils.ToolTipController toolTipController, int durationInSeconds)
		{
			toolTipController.AutoPopDelay = Convert.ToInt32(durationInSeconds * 1000);
		}
	}
}
