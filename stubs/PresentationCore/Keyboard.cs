// Stand-in for WPF's PresentationCore, which Mono does not ship: the keyboard state the client's selection handlers
// ask for, read from WinForms. WinForms knows the state of the modifier keys only, so any other key reads as up.
using System.Windows.Forms;

namespace System.Windows.Input
{
	public static class Keyboard
	{
		public static bool IsKeyDown(Key key)
		{
			switch (key)
			{
				case Key.LeftShift: case Key.RightShift: return (Control.ModifierKeys & Keys.Shift) != 0;
				case Key.LeftCtrl: case Key.RightCtrl: return (Control.ModifierKeys & Keys.Control) != 0;
				case Key.LeftAlt: case Key.RightAlt: return (Control.ModifierKeys & Keys.Alt) != 0;
				default: return false;
			}
		}
	}
}
