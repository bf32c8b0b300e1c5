/*
 * Form contract on top of IFormBase that accepts a control to add.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface ICogineerSettingsForm : IFormBase
	{
		void AddControl(Control userControl);
	}
}
