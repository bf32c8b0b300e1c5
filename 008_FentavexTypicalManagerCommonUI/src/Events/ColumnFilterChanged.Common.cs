/*
 * Handler signature for column filter changes, with plain EventArgs and no extra data.
 */
using System;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	public delegate void ColumnFilterChanged(object sender, EventArgs e);
}
