/*
 * Disposable user control that hosts added child controls and reports whether it is disposed.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeDefinitionSubtypeUC : IUserControl, IDisposable
	{
		void AddControl(System.Windows.Forms.Control control);
		bool IsDisposed();
	}
}
