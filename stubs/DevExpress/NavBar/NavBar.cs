// Stand-in for the DevExpress navigation bar (DevExpress.XtraNavBar): groups shown top to bottom, each a caption over its control container.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
	public enum SkinExplorerBarViewScrollStyle { Default, ScrollBar, ScrollButtons }
	public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }

	public class NavBarGroupControlContainer : Panel { }

	public class NavBarGroup : Component
	{
		internal readonly Label fHeader = new Label { Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlLight };
		int fClientHeight = 100;
		bool fExpanded = true;
		public NavBarGroup() { fHeader.Font = new Font(fHeader.Font, FontStyle.Bold); fHeader.Click += (s, e) => Expanded = !Expanded; }
		public NavBarGroup(string caption) : this() { Caption = caption; }
		public string Caption { get => fHeader.Text; set => fHeader.Text = value; }
		public string Name { get; set; } = "";
		public NavBarGroupStyle GroupStyle { get; set; }
		public NavBarGroupControlContainer ControlContainer { get; } = new NavBarGroupControlContainer();
		public int GroupClientHeight { get => fClientHeight; set { fClientHeight = value; NavBar?.PerformLayout(); } }
		public bool Expanded { get => fExpanded; set { fExpanded = value; NavBar?.PerformLayout(); } }
		public bool Visible { get; set; } = true;
		public NavBarControl NavBar { get; internal set; }
	}

	public class NavBarGroupCollection : Collection<NavBarGroup>
	{
		readonly NavBarControl fOwner;
		internal NavBarGroupCollection(NavBarControl owner) { fOwner = owner; }
		public NavBarGroup Add() { var g = new NavBarGroup(); Add(g); return g; }
		public void AddRange(NavBarGroup[] groups) { foreach (var g in groups) Add(g); }
		protected override void InsertItem(int index, NavBarGroup group)
		{
			group.NavBar = fOwner;
			base.InsertItem(index, group);
			fOwner.Controls.Add(group.fHeader);
			fOwner.Controls.Add(group.ControlContainer);
			fOwner.PerformLayout();
		}
	}

	public class NavBarControl : Panel, ISupportInitialize
	{
		public NavBarControl() { Groups = new NavBarGroupCollection(this); AutoScroll = true; }
		public NavBarGroupCollection Groups { get; }
		/// <summary>
		/// This scroll style is stored but never read here, so scrolling always follows AutoScroll,
		/// whereas DevExpress uses it to choose scroll bars or scroll buttons.
		/// </summary>
		public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
		protected override void OnLayout(LayoutEventArgs e)
		{
			int y = AutoScrollPosition.Y, w = ClientSize.Width;
			foreach (var g in Groups)
			{
				g.fHeader.Visible = g.Visible;
				g.ControlContainer.Visible = g.Visible && g.Expanded;
				if (!g.Visible) continue;
				g.fHeader.SetBounds(0, y, w, g.fHeader.Height);
				y += g.fHeader.Height;
				if (!g.Expanded) continue;
				g.ControlContainer.SetBounds(0, y, w, g.GroupClientHeight);
				y += g.GroupClientHeight;
			}
			if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) Height = y - AutoScrollPosition.Y;
			base.OnLayout(e);
		}
		/// <summary>
		/// BeginInit and EndInit do nothing here, so layout runs after every change, whereas
		/// DevExpress holds updates until EndInit.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
	}
}
