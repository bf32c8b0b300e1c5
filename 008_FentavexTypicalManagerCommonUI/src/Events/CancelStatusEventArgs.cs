/*
 * Wraps a CancelStatus value that handlers may read and overwrite through the settable Status
 * property.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	public class CancelStatusEventArgs : EventArgs
	{
		public CancelStatusEventArgs(CancelStatus state)
		{
			Status = state;
		}

		public CancelStatus Status { get; set; }
	}
}
