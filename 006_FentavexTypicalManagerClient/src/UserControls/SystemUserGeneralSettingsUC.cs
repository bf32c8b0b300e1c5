/*
 * A settings panel for picking the user's font size and skin. The host supplies the choices and
 * the current values through the OnGet… events, and reads the user's picks back through
 * SelectedFontSize and SelectedSkin. On Load, InitData fills both editors and only then sets
 * isModified. After that, every font-size or skin change raises OnSaveAll at once. The Skins
 * button opens a gallery popup whose clicks write the chosen skin into the lookup.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Appearance;

namespace Fentavex.TypicalManager.Client.UserControls
{
	[TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
	public class SystemUserGeneralSettingsUC : EditableBaseUC, ISystemUserGeneralSettingsUC
	{
		/// <summary>
		/// Stays false until InitData has filled the editors, so SkinTypeChanged ignores the
		/// initial skin assignment. From Load onward GetIsModified reports true.
		/// </summary>
		private bool isModified = false;

		private IContainer components;
		private LabelControl labelControlFontSize;
		private GroupControl groupControlFont;
		private GalleryDropDown galleryDropDown;
		private BarManager barManager1;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private GroupControl groupControl2;
		private SimpleButton simpleButtonSkins;
		private LabelControl labelControl2;
		private LookUpEdit lookUpSkinType;
		private ComboBoxEdit cbbFontSize;

		/// <summary>
		/// Only builds the controls here; data is loaded on Load, when the host's event handlers
		/// are expected to be attached.
		/// </summary>
		public SystemUserGeneralSettingsUC()
		{
			InitializeComponent();
			ScrollHelper.SetAutoScrollOnMouseWheel(this);
		}

		/// <summary>
		/// Pull-style events: each helper below invokes one of these and falls back to a default
		/// when nothing is subscribed.
		/// </summary>
		public event Events.GetSkins OnGetSkins;
		public event Events.GetIntItem OnGetActiveFontSize;
		public event Events.GetStringItem OnGetActiveSkin;
		public event Action<ISystemUserGeneralSettingsUC> OnSaveAll;
		/// <summary>
		/// Computed from the editors on every read, not cached.
		/// </summary>
		public FontSize SelectedFontSize => GetSelectedFontSize();
		public string SelectedSkin => GetSelectedSkin();

		private void InitData()
		{
			SetFontSize();
			SetSkin();
			isModified = true;
		}

		private void SetFontSize()
		{
			const int LIST_ITEM_FLY_HEIGHT = 10; 

			var fontSizeList = FontSizeList();
			var currentFontSize = GetActiveFontSize();

			cbbFontSize.EditValue = currentFontSize;
			cbbFontSize.Properties.Items.AddRange(fontSizeList);
			// One row per enum value, so the whole list shows without scrolling.
			cbbFontSize.Properties.DropDownRows = fontSizeList.Count;
			cbbFontSize.DrawItem += FontSizeDrawItem;
			cbbFontSize.Properties.MeasureItem += FontSizeMeasureItem;
			cbbFontSize.SelectedValueChanged += FontSizeValueChanged;

			// ComboFly width equals to the longest possible item (it's the last one because the enum has an ascending order)
			string textForLongestItem = cbbFontSize.Properties.Items[cbbFontSize.Properties.Items.Count - 1].ToString();
			// The enum's numeric value is used directly as the font's point size.
			var fontSizeOfLongestItem = (int)Enum.Parse(typeof(FontSize), textForLongestItem);
			var textWidth = TextRenderer.MeasureText(textForLongestItem, new Font(cbbFontSize.Font.FontFamily, fontSizeOfLongestItem, cbbFontSize.Font.Style)).Width;
			cbbFontSize.Properties.PopupFormMinSize = new Size(textWidth, LIST_ITEM_FLY_HEIGHT);
		}

		private static List<FontSize> FontSizeList()
		{
			return Enum.GetValues(typeof(FontSize)).Cast<FontSize>().ToList();
		}

		private void SetSkin()
		{
			lookUpSkinType.Properties.DataSource = GetSkins();
			lookUpSkinType.Properties.DisplayMember = "DisplayName";
			lookUpSkinType.Properties.ValueMember = "Name";
			lookUpSkinType.EditValue = GetActiveSkin();
		}

		private static void FontSizeMeasureItem(object sender, MeasureItemEventArgs e)
		{
			// Rows grow with list position, e.g. index 0 is 14 px high and index 3 is 20 px, to
			// fit the larger fonts drawn further down.
			e.ItemHeight = 14 + e.Index * 2;
		}
		
		private static void FontSizeDrawItem(object sender, ListBoxDrawItemEventArgs e)
		{
			// Renders each item in its own size by parsing its name back to the enum and using the
			// numeric value as points.
			var fontSize = (int) Enum.Parse(typeof(FontSize), e.Item.ToString());
			var font = new Font(e.Appearance.Font.FontFamily, fontSize, FontStyle.Regular);
			e.Appearance.Font = font;
		}
		
		private void FontSizeValueChanged(object sender, EventArgs e)
		{
			// Any font-size change is saved immediately rather than waiting for
			// DoSaveModifications.
			OnSaveAll?.Invoke(this);
		}

		/// <summary>
		/// Null when no handler is subscribed, which leaves the lookup showing its NullText.
		/// </summary>
		private object GetActiveSkin() => OnGetActiveSkin?.Invoke();

		/// <summary>
		/// Gives an empty list if nothing is subscribed or the handler returns null.
		/// </summary>
		private IEnumerable<ISkin> GetSkins() => OnGetSkins?.Invoke() ?? Enumerable.Empty<ISkin>();

		private FontSize GetActiveFontSize() => OnGetActiveFontSize == null ? FontSize.Normal : (FontSize) OnGetActiveFontSize();

		private void SystemUserSettingsUC_Load(object sender, EventArgs e)
		{
			InitData();
		}

		private string GetSelectedSkin()
		{
			return lookUpSkinType.EditValue as string;
		}

		private FontSize GetSelectedFontSize()
		{
			var defaultFontSize =  TmLookAndFeelHelper.DefaultFontSize;
			// Parses the editor's text case-insensitively. Text that names no FontSize member
			// falls back to the helper's default.
			return !Enum.TryParse(cbbFontSize.EditValue.ToString(), true, out FontSize selectedFontSize) ? defaultFontSize : selectedFontSize;
		}

		protected override bool DoSaveModifications()
		{
			OnSaveAll?.Invoke(this);
			// Reports success unconditionally; the handlers' outcome is not checked.
			return true;
		}

		protected override bool GetIsModified() => isModified;

		private void Skins_Click(object sender, EventArgs e)
		{
			SkinHelper.InitSkinGalleryDropDown(galleryDropDown, true);
			galleryDropDown.Manager = barManager1;
			galleryDropDown.GalleryItemClick += GalleryItemClick;

			var lf = new TmLookAndFeelHelper();
			lf.HideSkins(galleryDropDown);

			// The point (0, Height) is the button's bottom-left corner, so the popup opens just
			// below it.
			if (sender is Control button) galleryDropDown.ShowPopup(button.PointToScreen(new Point(0, button.Height)));
		}

		private void GalleryItemClick(object sender, GalleryItemClickEventArgs e)
		{
			var oldName = lookUpSkinType.EditValue.ToString();
			var newName = e.Item.Tag.ToString();

			// Re-picking the current skin leaves EditValue untouched and so triggers no save.
			if (oldName != newName)
				lookUpSkinType.EditValue = e.Item.Tag;
		}

		private void SkinTypeChanged(object sender, EventArgs e)
		{
			// Loading the current skin during InitData happens before isModified is set, so it does not save.
			if (!isModified) return;

			OnSaveAll?.Invoke(this);
		}

		protected override void Dispose(bool disposing)
		{
			// components owns barManager1 and galleryDropDown.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It also wires lookUpSkinType's EditValueChanged to SkinTypeChanged, the
		/// Skins button to Skins_Click, and Load to InitData's caller.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			var resources = new ComponentResourceManager(typeof(SystemUserGeneralSettingsUC));
			this.labelControlFontSize = new LabelControl();
			this.groupControlFont = new GroupControl();
			this.cbbFontSize = new ComboBoxEdit();
			this.barManager1 = new BarManager(this.components);
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.galleryDropDown = new GalleryDropDown(this.components);
			this.lookUpSkinType = new LookUpEdit();
			this.labelControl2 = new LabelControl();
			this.simpleButtonSkins = new SimpleButton();
			this.groupControl2 = new GroupControl();
			((ISupportInitialize)(this.groupControlFont)).BeginInit();
			this.groupControlFont.SuspendLayout();
			((ISupportInitialize)(this.cbbFontSize.Properties)).BeginInit();
			((ISupportInitialize)(this.barManager1)).BeginInit();
			((ISupportInitialize)(this.galleryDropDown)).BeginInit();
			((ISupportInitialize)(this.lookUpSkinType.Properties)).BeginInit();
			((ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelControlFontSize
			// 
			resources.ApplyResources(this.labelControlFontSize, "labelControlFontSize");
			this.labelControlFontSize.Name = "labelControlFontSize";
			// 
			// groupControlFont
			// 
			resources.ApplyResources(this.groupControlFont, "groupControlFont");
			this.groupControlFont.Controls.Add(this.cbbFontSize);
			this.groupControlFont.Controls.Add(this.labelControlFontSize);
			this.groupControlFont.Name = "groupControlFont";
			// 
			// cbbFontSize
			// 
			resources.ApplyResources(this.cbbFontSize, "cbbFontSize");
			this.cbbFontSize.MenuManager = this.barManager1;
			this.cbbFontSize.Name = "cbbFontSize";
			this.cbbFontSize.Properties.Buttons.AddRange(new EditorButton[] {
			new EditorButton((ButtonPredefines)(resources.GetObject("cbbFontSize.Properties.Buttons")))});
			this.cbbFontSize.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlTop.Manager = this.barManager1;
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlBottom.Manager = this.barManager1;
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlLeft.Manager = this.barManager1;
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.Manager = this.barManager1;
			// 
			// galleryDropDown
			// 
			this.galleryDropDown.Manager = this.barManager1;
			this.galleryDropDown.Name = "galleryDropDown";
			// 
			// lookUpSkinType
			// 
			resources.ApplyResources(this.lookUpSkinType, "lookUpSkinType");
			this.lookUpSkinType.Name = "lookUpSkinType";
			this.lookUpSkinType.Properties.Buttons.AddRange(new EditorButton[] {
			new EditorButton((ButtonPredefines)(resources.GetObject("lookUpSkinType.Properties.Buttons")))});
			this.lookUpSkinType.Properties.Columns.AddRange(new LookUpColumnInfo[] {
			new LookUpColumnInfo(resources.GetString("lookUpSkinType.Properties.Columns"), resources.GetString("lookUpSkinType.Properties.Columns1"))});
			this.lookUpSkinType.Properties.NullText = resources.GetString("lookUpSkinType.Properties.NullText");
			this.lookUpSkinType.Properties.ShowHeader = false;
			this.lookUpSkinType.EditValueChanged += new EventHandler(this.SkinTypeChanged);
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Name = "labelControl2";
			// 
			// simpleButtonSkins
			// 
			this.simpleButtonSkins.Appearance.Font = ((Font)(resources.GetObject("simpleButtonSkins.Appearance.Font")));
			this.simpleButtonSkins.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.simpleButtonSkins, "simpleButtonSkins");
			this.simpleButtonSkins.Name = "simpleButtonSkins";
			this.simpleButtonSkins.Click += new EventHandler(this.Skins_Click);
			// 
			// groupControl2
			// 
			resources.ApplyResources(this.groupControl2, "groupControl2");
			this.groupControl2.Controls.Add(this.simpleButtonSkins);
			this.groupControl2.Controls.Add(this.labelControl2);
			this.groupControl2.Controls.Add(this.lookUpSkinType);
			this.groupControl2.Name = "groupControl2";
			// 
			// SystemUserGeneralSettingsUC
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControlFont);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "SystemUserGeneralSettingsUC";
			this.Load += new EventHandler(this.SystemUserSettingsUC_Load);
			((ISupportInitialize)(this.groupControlFont)).EndInit();
			this.groupControlFont.ResumeLayout(false);
			this.groupControlFont.PerformLayout();
			((ISupportInitialize)(this.cbbFontSize.Properties)).EndInit();
			((ISupportInitialize)(this.barManager1)).EndInit();
			((ISupportInitialize)(this.galleryDropDown)).EndInit();
			((ISupportInitialize)(this.lookUpSkinType.Properties)).EndInit();
			((ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
