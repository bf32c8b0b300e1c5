using System.Windows.Forms;

namespace App
{
	/// <summary>
	/// Registers a WinForms control under an integer id.
	/// </summary>
	public interface IControlRegistrar
	{
		void RegisterControl(int id, Control control);
	}
}
