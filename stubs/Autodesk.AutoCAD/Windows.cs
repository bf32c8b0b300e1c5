// Stand-in for the CAD host's palette windows (Autodesk.AutoCAD.Windows): a PaletteSet is a plain tool window holding
// the WinForms controls added to it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
	[Flags]
	public enum PaletteSetStyles
	{
		ShowPropertiesMenu = 1,
		ShowAutoHideButton = 2,
		ShowCloseButton = 4
	}

	public enum DockSides
	{
		None = 0,
		Left = 1
	}

	public class PaletteSet
	{
		private readonly Form fForm;
		private DockSides fDock;

		public PaletteSet(string name)
		{
			fForm = new Form { Text = name, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
		}

		public PaletteSetStyles Style { get; set; }

		/// <summary>
		/// In percent, 100 being opaque.
		/// </summary>
		public int Opacity
		{
			get => (int)(fForm.Opacity * 100);
			set => fForm.Opacity = value / 100d;
		}

		public Size Size
		{
			get => fForm.Size;
			set => fForm.Size = value;
		}

		public Size MinimumSize
		{
			get => fForm.MinimumSize;
			set => fForm.MinimumSize = value;
		}

		public bool Visible
		{
			get => fForm.Visible;
			set => fForm.Visible = value;
		}

		public DockSides Dock
		{
			get => fDock;
			set
			{
				fDock = value;
				if (value != DockSides.Left)
					return;
				var area = Screen.PrimaryScreen.WorkingArea;
				fForm.Bounds = new Rectangle(area.Left, area.Top, fForm.Width, area.Height);
			}
		}

		/// <summary>
		/// The name is ignored and each control fills the whole window; in AutoCAD each call adds a
		/// palette tab with that name.
		/// </summary>
		public void Add(string name, Control control)
		{
			control.Dock = DockStyle.Fill;
			fForm.Controls.Add(control);
		}
	}
}
