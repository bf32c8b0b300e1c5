// Stand-in for DevExpress docking (DevExpress.XtraBars.Docking): dock panels as captioned WinForms panels docked on the form;
// panels docked to one another share one place.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
	public enum DockVisibility { Visible, Hidden, AutoHide }

	public class ControlContainer : Panel { }

	// A panel with a caption over its ControlContainer.
	[ToolboxItem(false)]
	public class DockPanel : Panel
	{
		readonly Label fCaption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
		DockingStyle fDock = DockingStyle.Float;
		DockVisibility fVisibility;
		public DockPanel()
		{
			ControlContainer = new ControlContainer { Dock = System.Windows.Forms.DockStyle.Fill };
			Controls.Add(ControlContainer);
			Controls.Add(fCaption);
			Size = new Size(200, 200);
		}
		public ControlContainer ControlContainer { get; }
		public Guid ID { get; set; } = Guid.NewGuid();
		public DockManager DockManager { get; internal set; }
		public DockPanelOptions Options { get; } = new DockPanelOptions();
		public override string Text { get => base.Text; set { base.Text = value; fCaption.Text = value; } }
		public new DockingStyle Dock { get => fDock; set { fDock = value; Apply(); } }
		public DockVisibility Visibility { get => fVisibility; set { fVisibility = value; Apply(); } }
		public void DockTo(DockingStyle style) => DockTo(style, -1);
		public void DockTo(DockingStyle style, int index) { Leave(); Dock = style; Parent?.Controls.SetChildIndex(this, Parent.Controls.Count - 1); }
		// Docks beside the other panel in its place: the two share it, side by side (Left, Right) or one above the other.
		public void DockTo(DockPanel panel, DockingStyle style)
		{
			if (panel == null || panel.Dock == DockingStyle.Float || panel.Parent == null) { DockTo(style); return; }
			var group = panel.fGroup ?? DockGroup.Around(panel);
			Leave();
			fGroup = group;
			fInner = style;
			fDock = panel.Dock;
			group.Controls.Add(this);
			Apply();
		}
		internal bool Shown => fVisibility != DockVisibility.Hidden && fDock != DockingStyle.Float;
		DockGroup fGroup;
		DockingStyle fInner;
		// What a saved layout keeps: the place the panel holds (its group, if any), the panel it is docked beside and on which side.
		internal Control Place => (Control)fGroup ?? this;
		internal DockPanel Beside => fGroup == null || fGroup.Controls[0] == this ? null : (DockPanel)fGroup.Controls[0];
		internal DockingStyle Inner => fInner;
		// Takes the panel out of its group; an empty group goes.
		internal void Leave()
		{
			var group = fGroup;
			if (group == null) return;
			fGroup = null;
			group.Parent?.Controls.Add(this);
			if (group.Controls.Count == 0) { group.Parent?.Controls.Remove(group); group.Dispose(); }
			else group.Refresh(true);
		}
		static System.Windows.Forms.DockStyle Edge(DockingStyle d) => d == DockingStyle.Top ? System.Windows.Forms.DockStyle.Top : d == DockingStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom
			: d == DockingStyle.Left ? System.Windows.Forms.DockStyle.Left : d == DockingStyle.Right ? System.Windows.Forms.DockStyle.Right
			: d == DockingStyle.Fill ? System.Windows.Forms.DockStyle.Fill : System.Windows.Forms.DockStyle.None;
		internal void Apply()
		{
			base.Dock = fGroup == null ? Edge(fDock) : fGroup.Controls.GetChildIndex(this) == 0 ? System.Windows.Forms.DockStyle.Fill : Edge(fInner);
			Visible = Shown;
			fGroup?.Refresh(false);
		}
		// The only panel, docked at a side, is as wide as its content needs (its button bars, its grids' columns), up to half
		// of the place.
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if ((fDock == DockingStyle.Left || fDock == DockingStyle.Right) && Parent != null && DockManager?.Panels.Count == 1)
				Width = Math.Max(Width, Math.Min(Need(this), Parent.ClientSize.Width / 2));
		}
		static int Need(Control c) => Math.Max(c is XtraLayout.LayoutControl l && l.AutoSize ? l.Root.MinSize.Width
			: c is DataGridView g ? g.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible).Sum(x => x.Width) + (g.RowHeadersVisible ? g.RowHeadersWidth : 0) + 2 : 0,
			c.Width + c.Controls.Cast<Control>().Select(k => Need(k) - k.Width).DefaultIfEmpty(0).Max());

		// The place that panels docked to one another share; each shown panel gets an equal part of it.
		[ToolboxItem(false)]
		sealed class DockGroup : Panel
		{
			internal static DockGroup Around(DockPanel panel)
			{
				var group = new DockGroup { Dock = Edge(panel.fDock), Size = panel.Size };
				var parent = panel.Parent;
				int index = parent.Controls.GetChildIndex(panel);
				parent.Controls.Add(group);
				parent.Controls.SetChildIndex(group, index);
				panel.fGroup = group;
				group.Controls.Add(panel);
				panel.Apply();
				return group;
			}
			internal void Refresh(bool docks)
			{
				if (docks) foreach (DockPanel p in Controls) p.Apply();
				Visible = Controls.Cast<DockPanel>().Any(p => p.Shown);
			}
			protected override void OnLayout(LayoutEventArgs e)
			{
				int n = Math.Max(1, Controls.Cast<DockPanel>().Count(p => p.Shown));
				foreach (Control c in Controls)
					if (c.Dock == System.Windows.Forms.DockStyle.Top || c.Dock == System.Windows.Forms.DockStyle.Bottom) c.Height = ClientSize.Height / n;
					else if (c.Dock != System.Windows.Forms.DockStyle.Fill) c.Width = ClientSize.Width / n;
				base.OnLayout(e);
			}
		}
	}

	public class DockPanelOptions
	{
		public bool ShowCloseButton { get; set; } = true;
		public bool ShowAutoHideButton { get; set; } = true;
	}

	public class DockingOptions
	{
		public bool ShowCloseButton { get; set; } = true;
		public bool HideImmediatelyOnAutoHide { get; set; }
		public bool ShowAutoHideButton { get; set; } = true;
	}

	public class DockPanelCollection : IEnumerable<DockPanel>
	{
		internal readonly List<DockPanel> fList = new List<DockPanel>();
		public int Count => fList.Count;
		public DockPanel this[int index] => fList[index];
		public DockPanel this[string name] => fList.FirstOrDefault(p => p.Name == name);
		internal DockManager fOwner;
		public IEnumerator<DockPanel> GetEnumerator() => fList.GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class PopupMenuShowingEventArgs : CancelEventArgs { }
	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	// Keeps the dock panels of a form (or user control) and docks them on its edges.
	public class DockManager : Component, ISupportInitialize
	{
		ContainerControl fForm;
		public DockManager() { Panels.fOwner = this; }
		public DockManager(IContainer container) : this() { container?.Add(this); }
		public DockPanelCollection Panels { get; } = new DockPanelCollection();
				public ContainerControl Form { get => fForm; set { fForm = value; foreach (var p in Panels) Place(p); } }
		public BarAndDockingController Controller { get; set; }
		public DockingOptions DockingOptions { get; } = new DockingOptions();
		public StringCollection TopZIndexControls { get; } = new StringCollection();
		public string LayoutVersion { get; set; } = "";
		public int AutoHideSpeed { get; set; } = 1;
		public bool ValidateFormChildrenOnDeactivate { get; set; } = true;
		public event PopupMenuShowingEventHandler PopupMenuShowing;
		public DockPanel AddPanel(DockingStyle style)
		{
			var panel = new DockPanel { Dock = style };
			Attach(panel);
			return panel;
		}
		internal void Attach(DockPanel panel)
		{
			if (Panels.fList.Contains(panel)) return;
			panel.DockManager = this;
			Panels.fList.Add(panel);
			Place(panel);
		}
		// Edge panels go to the back of the z-order so that a filling control keeps the rest.
		void Place(DockPanel panel)
		{
			if (fForm == null || panel.Parent == fForm) return;
			fForm.Controls.Add(panel);
			panel.SendToBack();
		}
		// Removes the panels; the controls they held are let go, not disposed.
		public void Clear() { foreach (var p in Panels.ToList()) { Panels.fList.Remove(p); p.Leave(); p.Parent?.Controls.Remove(p); p.ControlContainer.Controls.Clear(); p.Dispose(); } }
		public void BeginUpdate() => fForm?.SuspendLayout();
		public void EndUpdate() => fForm?.ResumeLayout(true);
		public void BeginInit() { }
		public void EndInit() { }
		public void ForceInitialize() { }
		// The layout as lines of panel id, visibility, dock, width and height of its place, and the panel it is docked beside
		// with the side; inner places first and each group's panels in their order, so that docking them again in turn
		// gives the same layout.
		public void SaveLayoutToStream(Stream stream)
		{
			var w = new StreamWriter(stream);
			foreach (var p in Panels.OrderBy(x => x.Place.Parent?.Controls.GetChildIndex(x.Place) ?? 0).ThenBy(x => x.Place == x ? 0 : x.Place.Controls.GetChildIndex(x)))
				w.WriteLine(string.Join("\t", p.ID, p.Visibility, p.Dock, p.Place.Width, p.Place.Height, p.Beside?.ID, p.Inner));
			w.Flush();
		}
		public void RestoreLayoutFromStream(Stream stream)
		{
			var r = new StreamReader(stream);
			string line;
			while ((line = r.ReadLine()) != null)
			{
				var f = line.Split('\t');
				if (f.Length < 5 || !Guid.TryParse(f[0], out var id)) continue;
				var p = Panels.FirstOrDefault(x => x.ID == id);
				if (p == null) continue;
				var beside = f.Length > 6 && Guid.TryParse(f[5], out var besideId) ? Panels.FirstOrDefault(x => x.ID == besideId) : null;
				if (beside != null && Enum.TryParse(f[6], out DockingStyle inner)) p.DockTo(beside, inner);
				else if (Enum.TryParse(f[2], out DockingStyle dock))
				{
					p.DockTo(dock);
					if (int.TryParse(f[3], out var width)) p.Width = width;
					if (int.TryParse(f[4], out var height)) p.Height = height;
				}
				if (Enum.TryParse(f[1], out DockVisibility visibility)) p.Visibility = visibility;
			}
		}
	}
}

namespace DevExpress.XtraBars.Docking2010
{
	internal static class Docking2010Namespace { }
}

namespace DevExpress.XtraBars.Navigation
{
	internal static class NavigationNamespace { }
}
