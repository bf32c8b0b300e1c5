// Stand-in for DevExpress tab control (DevExpress.XtraTab): XtraTabControl and XtraTabPage on WinForms' TabControl and TabPage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
	public enum TabHeaderLocation { Top, Bottom, Left, Right }

	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
		public XtraTabPage PrevPage { get; }
		public XtraTabPage Page { get; }
	}
	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	public class PageAppearance
	{
		public AppearanceObject Header { get; } = new AppearanceObject();
		public AppearanceObject HeaderActive { get; } = new AppearanceObject();
		public AppearanceObject PageClient { get; } = new AppearanceObject();
	}

	public class XtraTabPageImageOptions
	{
		/// <summary>
		/// The image is only stored in this stub and never drawn on the tab header, unlike
		/// DevExpress, which shows it beside the page text.
		/// </summary>
		public Image Image { get; set; }
	}

	public class XtraTabPage : TabPage
	{
		bool fPageVisible = true;
		public XtraTabPage() { Appearance.PageClient.Changed += (s, e) => Appearance.PageClient.ApplyTo(this); UseVisualStyleBackColor = true; }
		public XtraTabPage(string text) : this() { Text = text; }
		public PageAppearance Appearance { get; } = new PageAppearance();
		public XtraTabPageImageOptions ImageOptions { get; } = new XtraTabPageImageOptions();
		public XtraTabControl TabControl => Owner;
		internal XtraTabControl Owner { get; set; }
		public bool PageVisible { get => fPageVisible; set { if (fPageVisible == value) return; fPageVisible = value; Owner?.SyncPages(); } }
	}

	// All pages in order; the hosted TabControl shows the visible ones.
	public class XtraTabPageCollection : IEnumerable<XtraTabPage>
	{
		readonly XtraTabControl fOwner;
		readonly List<XtraTabPage> fPages = new List<XtraTabPage>();
		internal XtraTabPageCollection(XtraTabControl owner) { fOwner = owner; }
		public int Count => fPages.Count;
		public XtraTabPage this[int index] => fPages[index];
		public XtraTabPage Add() => Add("");
		public XtraTabPage Add(string text) { var p = new XtraTabPage(text); Add(p); return p; }
		public void Add(XtraTabPage page) { Insert(fPages.Count, page); }
		public void Insert(int index, XtraTabPage page)
		{
			if (fPages.Contains(page)) return;
			fPages.Insert(index, page);
			page.Owner = fOwner;
			fOwner.SyncPages();
		}
		public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) Add(p); }
		public void Remove(XtraTabPage page) { if (fPages.Remove(page)) { page.Owner = null; fOwner.SyncPages(); } }
		public void RemoveAt(int index) => Remove(fPages[index]);
		public void Clear() { foreach (var p in fPages) p.Owner = null; fPages.Clear(); fOwner.SyncPages(); }
		public bool Contains(XtraTabPage page) => fPages.Contains(page);
		public int IndexOf(XtraTabPage page) => fPages.IndexOf(page);
		public IEnumerator<XtraTabPage> GetEnumerator() => fPages.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => fPages.GetEnumerator();
	}

	public class XtraTabControl : TabControl, ISupportInitialize
	{
		XtraTabPage fPrevPage;
		bool fSyncing;
		TabHeaderLocation fHeaderLocation;
		public XtraTabControl()
		{
			TabPages = new XtraTabPageCollection(this);
			Appearance.Changed += (s, e) => { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; };
		}
		public new XtraTabPageCollection TabPages { get; }
		public new AppearanceObject Appearance { get; } = new AppearanceObject();
		public PageAppearance AppearancePage { get; } = new PageAppearance();
		public new DefaultBoolean Multiline { get => base.Multiline ? DefaultBoolean.True : DefaultBoolean.Default; set => base.Multiline = value == DefaultBoolean.True; }
		public DefaultBoolean MultiLine { get => Multiline; set => Multiline = value; }
		public TabHeaderLocation HeaderLocation
		{
			get => fHeaderLocation;
			set { fHeaderLocation = value; Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top; }
		}
		/// <summary>
		/// BorderStyle is only stored here and does not change how the control is drawn, unlike
		/// DevExpress.
		/// </summary>
		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		/// <summary>
		/// The look-and-feel settings are not applied to painting in this stub, unlike DevExpress,
		/// which draws the tabs with them.
		/// </summary>
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
		public event TabPageChangedEventHandler SelectedPageChanged;
		// Mono's TabControl keeps its selected index when SyncPages clears its pages; SelectedTab then throws.
		public XtraTabPage SelectedTabPage { get => SelectedIndex < base.TabPages.Count ? SelectedTab as XtraTabPage : null; set { if (value != null && value.PageVisible) SelectedTab = value; } }
		public int SelectedTabPageIndex { get => TabPages.IndexOf(SelectedTabPage); set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; } }
		internal void SyncPages()
		{
			fSyncing = true;
			var selected = SelectedTabPage;
			SuspendLayout();
			base.TabPages.Clear();
			foreach (var p in TabPages) if (p.PageVisible) base.TabPages.Add(p);
			if (selected != null && selected.PageVisible && selected.Owner == this) SelectedTab = selected;
			ResumeLayout();
			fSyncing = false;
			RaiseChanged();
		}
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!fSyncing) RaiseChanged();
		}
		void RaiseChanged()
		{
			var page = SelectedTabPage;
			if (page == fPrevPage) return;
			var prev = fPrevPage;
			fPrevPage = page;
			SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
		}
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (!fSyncing && e.Control is XtraTabPage p && !TabPages.Contains(p)) TabPages.Add(p);
		}
		public void BeginInit() { }
		public void EndInit() { }
	}
}
