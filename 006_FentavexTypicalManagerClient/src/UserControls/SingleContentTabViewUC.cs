/*
 * Shows one content control inside a DevExpress tab control whose pages act only as selectors: the
 * control is moved onto whichever page is selected. InitializeTabPages must run first, because it
 * stores the content control, attaches the selection handler and builds one page per descriptor.
 * On each selection change, SelectedPageChanged detaches the content from the old page, attaches
 * it to the new one and raises OnTabPageChanged with that page's descriptor. Selection and
 * visibility requests find pages by their Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

using D = Fentavex.TypicalManager.Common.UI.Events;

namespace Fentavex.TypicalManager.Client.UserControls
{
	public class SingleContentTabViewUC : BaseUC, ISingleContentTabViewUC
	{
		/// <summary>
		/// Held by at most one page at a time, namely the currently selected one.
		/// </summary>
		private UserControl fContentUC;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private DevExpress.XtraTab.XtraTabControl fTabControl;

		public SingleContentTabViewUC()
		{
			InitializeComponent();
		}

		public class TabPage : ISingleContentTabPage
		{
			public bool Visible { get; set; } = true;
			public TabPage()
			{
			}

			public string Name { get; set; }
			public Image Image { get; set; }
		}

		public event D.SingleTabPageChangedEventHandler OnTabPageChanged;

		void ISingleContentTabViewUC.InitializeTabPages(IBaseUC content, IEnumerable<ISingleContentTabPage> tabPages)
		{
			InitializeTabPages(content, tabPages);
		}
		protected void InitializeTabPages(IBaseUC content, IEnumerable<ISingleContentTabPage> tabPages)
		{
			// The cast throws InvalidCastException when the content is not a WinForms UserControl.
			fContentUC = (UserControl)content;
			fTabControl.MultiLine = DevExpress.Utils.DefaultBoolean.True;
			// Attached before the pages are added, so the selection made below already moves the
			// content in and raises OnTabPageChanged.
			fTabControl.SelectedPageChanged += SelectedPageChanged;

			SetActiveTabSettings();

			foreach (ISingleContentTabPage tab in tabPages)
			{
				var tp = new DevExpress.XtraTab.XtraTabPage()
				{
					Name = tab.Name,
					Text = tab.Name,
					Tag = tab,
					PageVisible = tab.Visible
				};
				tp.ImageOptions.Image = tab.Image;
				fTabControl.TabPages.Add(tp);
			}

			if (fTabControl.TabPages.Count > 0)
			{
				fTabControl.SelectedTabPageIndex = 0;
			}

		}

		private void SetActiveTabSettings()
		{
			var font = fTabControl.AppearancePage.HeaderActive.Font;
			// Only the style changes to bold; family and size of the active header font are kept.
			fTabControl.AppearancePage.HeaderActive.Font = new Font(font.FontFamily, font.Size, FontStyle.Bold);
		}

		void ITabViewUCBase.SelectTabPage(string name)
		{
			SelectTabPage(name);
		}
		protected void SelectTabPage(string name)
		{
			var tabPage = GetTabPage(name);
			if (tabPage != null)
			{
				fTabControl.SelectedTabPage = tabPage;
			}
		}


		void ITabViewUCBase.SetTabPageVisibility(string name, bool visible)
		{
			SetTabPageVisibility(name, visible);
		}
		protected void SetTabPageVisibility(string name, bool visible)
		{
			SetTabPageVisibility(GetTabPage(name), visible);
		}



		ITabPage ITabViewUCBase.GetTabPageByName(string name)
		{
			return GetTabPageByName(name);
		}
		protected ITabPage GetTabPageByName(string name)
		{
			throw new NotSupportedException();
		}


		private DevExpress.XtraTab.XtraTabPage GetTabPage(string name)
		{
			// Compares page names exactly; with duplicate names the first page wins, and an
			// unknown name gives null, which callers ignore.
			return fTabControl.TabPages.FirstOrDefault(x => x.Name == name);
		}


		private void SetTabPageVisibility(DevExpress.XtraTab.XtraTabPage tabPage, bool visible)
		{
			if (tabPage == null) { return; }

			// Selection moves away before hiding the selected page; if no other page is visible,
			// FirstOrDefault returns null and the selection is cleared.
			if (!visible && fTabControl.SelectedTabPage == tabPage)
			{
				fTabControl.SelectedTabPage = fTabControl.TabPages.FirstOrDefault(x => x.PageVisible && x != tabPage);
			}

			tabPage.PageVisible = visible;
		}


		private void SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Emptying the previous page releases the content control before it is added to the
			// new page.
			e.PrevPage?.Controls.Clear();
			if (e.Page == null) { return; }
			e.Page.Controls.Add(fContentUC);

			// Pages without a descriptor in Tag still receive the content but raise no event.
			var tabPage = e.Page.Tag as ISingleContentTabPage;
			if (tabPage != null)
			{
				OnTabPageChanged?.Invoke(this, new D.SingleTabPageChangedEventArgs(tabPage));
			}
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.fTabControl = new DevExpress.XtraTab.XtraTabControl();
			((System.ComponentModel.ISupportInitialize)(this.fTabControl)).BeginInit();
			this.SuspendLayout();
			// 
			// fTabControl
			// 
			this.fTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fTabControl.Location = new System.Drawing.Point(0, 0);
			this.fTabControl.Name = "fTabControl";
			this.fTabControl.Size = new System.Drawing.Size(547, 462);
			this.fTabControl.TabIndex = 0;
			// 
			// SingleContentTabViewUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.fTabControl);
			this.Name = "SingleContentTabViewUC";
			this.Size = new System.Drawing.Size(547, 462);
			((System.ComponentModel.ISupportInitialize)(this.fTabControl)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// These explicit interface members forward to the inherited Control properties.
		/// </summary>
		string IBaseUC.Name { get { return Name; } set { Name = value; } }
		object IBaseUC.Tag { get { return Tag; } set { Tag = value; } }
		bool IBaseUC.Enabled { get { return Enabled; } set { Enabled = value; } }
	}
}
