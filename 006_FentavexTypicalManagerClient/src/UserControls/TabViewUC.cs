/*
 * A WinForms user control that shows a given set of pages, each wrapping another user control, in
 * a DevExpress tab strip, with an optional caption panel above the tabs. The constructor turns
 * each ITabPage into an XtraTabPage. It also registers each page's control in the components
 * container, so Dispose can hand those controls to UserControlHelper. Selection, visibility and
 * lookup go by page name, and the tab control's SelectedPageChanged is passed on through
 * OnSelectedPageChanged. Modification checks and saving only look at the editable controls on the
 * currently selected tab.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Fentavex.TypicalManager.Client.Components.FentavexTabControl;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.UserControls
{
	public class TabViewUC : EditableBaseUC, ITabViewUC
	{
		#region Classes

		public class TabPage : ITabPage
		{
			#region Public Properties

			#region ITabPage

			public string Name { get; set; }

			public IBaseUC Control { get; set; }

			public object Tag { get; set; }

			public bool Visible { get; set; } = true;

			public Image Image { get; set; }

			#endregion

			#endregion
		}
		#endregion

		#region Constructor

		public TabViewUC(IEnumerable<ITabPage> tabPages)
		{
			InitializeComponent();

			// Copies the given pages into a new list once. Later changes to the source enumerable
			// are not reflected in the tabs.
			TabPages = tabPages.ToList();
			fTabControl.MultiLine = DefaultBoolean.False;

			foreach (ITabPage page in TabPages)
			{
				XtraTabPage tabPage = new XtraTabPage
				{
					Name = page.Name,
					Text = page.Name,
					Tag = page.Tag,
					PageVisible = page.Visible
				};
				tabPage.ImageOptions.Image = page.Image;
				// The cast throws InvalidCastException if a page's IBaseUC is not a WinForms
				// Control.
				tabPage.Controls.Add((Control)page.Control);
				// Registering the control here is what lets OnDisposing pass it to
				// UserControlHelper before the container is disposed.
				components.Add((Control)page.Control);
				fTabControl.TabPages.Add(tabPage);
			}

			// With no pages, no selection is forced.
			if (TabPages.Count > 0)
				fTabControl.SelectedTabPageIndex = 0;
		}
		#endregion

		#region Public Events
		public event SelectedPageChangedEventHandler OnSelectedPageChanged;
		#endregion

		#region Public Properties

		public int SelectedPageIndex
		{
			get => fTabControl.SelectedTabPageIndex;
			set
			{
				// SetSelectedPage ignores indexes past the last page: with 3 pages, setting 3
				// leaves the selection unchanged.
				if (fTabControl.SelectedTabPageIndex == value)
					return;

				SetSelectedPage(value);
			}
		}

		public XtraTabPage SelectedPage => fTabControl.SelectedTabPage;

		public IList<ITabPage> TabPages { get; }

		public string TopText
		{
			get => fTopText;
			set
			{
				if (value == fTopText)
					return;

				SetTopText(value);
				fTopText = value;
			}
		}
		#endregion

		#region Methods

		#region Protected Methods

		protected override bool GetIsModified()
		{
			return ModifiedTabSheet();
		}

		protected override bool DoSaveModifications()
		{
			return SaveModifiedTabSheet();
		}

		// Methods are used by ITabViewUCBase

		void ITabViewUCBase.SelectTabPage(string name)
		{
			SelectTabPage(name);
		}

		/// <summary>
		/// An unknown name is ignored because GetTabPage returns null.
		/// </summary>
		protected void SelectTabPage(string name)
		{
			XtraTabPage tabPage = GetTabPage(name);
			if (tabPage != null)
				fTabControl.SelectedTabPage = tabPage;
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
			// Both lookups match the same names, because the constructor copied each page.Name
			// into its XtraTabPage. If names are duplicated, the first match wins.
			return TabPages.FirstOrDefault(x => x.Name == name);
		}

		private XtraTabPage GetTabPage(string name)
		{
			return fTabControl.TabPages.FirstOrDefault(x => x.Name == name);
		}

		// special private methods

		private void SetTabPageVisibility(XtraTabPage tabPage, bool visible)
		{
			if (tabPage == null)
				return;

			// Before the selected page is hidden, the selection moves to the first other visible
			// page, so the hidden page is not left selected.
			if (!visible && fTabControl.SelectedTabPage == tabPage)
				fTabControl.SelectedTabPage = fTabControl.TabPages.FirstOrDefault(x => x.PageVisible && x != tabPage);

			tabPage.PageVisible = visible;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Raises OnSelectedPageChanged without any real selection change, using the first two
		/// pages as event arguments. With fewer than two pages, nothing is raised.
		/// </summary>
		public void ForceSelectedPageChangedEvent()
		{
			if (fTabControl.TabPages.Count > 1)
				XtraTabControlBase_SelectedPageChanged(fTabControl, new DevExpress.XtraTab.TabPageChangedEventArgs(fTabControl.TabPages[1], fTabControl.TabPages[0]));
		}
		#endregion

		#region Events

		#region Private Events

		private void XtraTabControlBase_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			OnSelectedPageChanged?.Invoke(sender, e);
		}

		#endregion
		#endregion

		#region Private Methods

		private void SetSelectedPage(int selectedPageIndex)
		{
			if (fTabControl.TabPages.Count > selectedPageIndex)
				fTabControl.SelectedTabPageIndex = selectedPageIndex;
		}

		private void SetTopText(string text)
		{
			fTopText = text;
			panelControlText.Visible = !text.IsEmpty();
			labelControlText.Text = text;
		}

		/// <summary>
		/// Returns false when no tab is selected (index -1). Otherwise it returns true as soon as
		/// any editable control on the selected tab reports a modification.
		/// </summary>
		private bool ModifiedTabSheet()
		{
			if (fTabControl.SelectedTabPageIndex <= -1)
				return false;

			foreach (var ctrl in fTabControl.SelectedTabPage.Controls)
			{
				if (ctrl is IEditableBaseUC editableUC)
				{
					if (editableUC.IsModified)
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Stops at the first control whose SaveModifications returns true, so controls after it on
		/// the page are not asked to save.
		/// </summary>
		private bool SaveModifiedTabSheet()
		{
			if (fTabControl.SelectedTabPageIndex <= -1)
				return false;

			foreach (var ctrl in fTabControl.SelectedTabPage.Controls)
			{
				if (ctrl is IEditableBaseUC editableUC)
				{
					if (editableUC.SaveModifications())
						return true;
				}
			}

			return false;
		}

		private void OnDisposing()
		{
			UserControlHelper.RemovePersistentUserControlFromParent(components);
		}
		#endregion

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// OnDisposing runs before components.Dispose, so the hosted page controls reach
		/// UserControlHelper before the container disposes them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				OnDisposing();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.fTabControl = new FentavexTabControl();
			this.panelControlText = new DevExpress.XtraEditors.PanelControl();
			this.labelControlText = new DevExpress.XtraEditors.LabelControl();
			this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
			((System.ComponentModel.ISupportInitialize)(this.fTabControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlText)).BeginInit();
			this.panelControlText.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// fTabControl
			// 
			this.fTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fTabControl.Location = new System.Drawing.Point(0, 33);
			this.fTabControl.Margin = new System.Windows.Forms.Padding(4);
			this.fTabControl.Name = "fTabControl";
			this.fTabControl.Size = new System.Drawing.Size(1344, 572);
			this.fTabControl.TabIndex = 0;
			this.fTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.XtraTabControlBase_SelectedPageChanged);
			// 
			// panelControlText
			// 
			this.panelControlText.Controls.Add(this.labelControlText);
			this.panelControlText.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlText.Location = new System.Drawing.Point(0, 0);
			this.panelControlText.Margin = new System.Windows.Forms.Padding(4);
			this.panelControlText.Name = "panelControlText";
			this.panelControlText.Size = new System.Drawing.Size(1344, 33);
			this.panelControlText.TabIndex = 1;
			this.panelControlText.Visible = false;
			// 
			// labelControlText
			// 
			this.labelControlText.Location = new System.Drawing.Point(40, 10);
			this.labelControlText.Margin = new System.Windows.Forms.Padding(4);
			this.labelControlText.Name = "labelControlText";
			this.labelControlText.Size = new System.Drawing.Size(43, 16);
			this.labelControlText.TabIndex = 0;
			this.labelControlText.Text = "<Text>";
			// 
			// marqueeProgressBarControl1
			// 
			this.marqueeProgressBarControl1.EditValue = 0;
			this.marqueeProgressBarControl1.Location = new System.Drawing.Point(1, 1);
			this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
			this.marqueeProgressBarControl1.Size = new System.Drawing.Size(258, 18);
			this.marqueeProgressBarControl1.TabIndex = 1;
			// 
			// TabViewUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.Controls.Add(this.fTabControl);
			this.Controls.Add(this.panelControlText);
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "TabViewUC";
			this.Size = new System.Drawing.Size(1344, 605);
			((System.ComponentModel.ISupportInitialize)(this.fTabControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlText)).EndInit();
			this.panelControlText.ResumeLayout(false);
			this.panelControlText.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		internal FentavexTabControl fTabControl;
		private DevExpress.XtraEditors.PanelControl panelControlText;
		private DevExpress.XtraEditors.LabelControl labelControlText;
		private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;

		#endregion

		#region Private fields

		/// <summary>
		/// Starts empty, matching the caption panel that InitializeComponent hides. Assigning an
		/// empty TopText first is therefore a no-op.
		/// </summary>
		private string fTopText = string.Empty;

		#endregion
	}
}
