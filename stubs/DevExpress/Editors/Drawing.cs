// Stand-in for DevExpress editor painting (DevExpress.XtraEditors.Drawing, .ViewInfo, .Container): members exist, nothing is painted.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.ViewInfo
{
	public class BaseEditViewInfo
	{
		public BaseEditViewInfo(RepositoryItem item) { Item = item; }
		public RepositoryItem Item { get; }
		public InplaceType InplaceType { get; set; }
		public Rectangle Bounds { get; set; }
		public object EditValue { get; set; }
		public string DisplayText { get; set; }
		public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
	}
	public class CheckEditViewInfo : BaseEditViewInfo { public CheckEditViewInfo(RepositoryItem item) : base(item) { } }
	public class TextEditViewInfo : BaseEditViewInfo
	{
		public TextEditViewInfo(RepositoryItem item) : base(item) { }
		public Rectangle ContentRect { get; set; }
	}
	public class TokenEditViewInfo : TextEditViewInfo
	{
		public TokenEditViewInfo(RepositoryItem item) : base(item) { }
		public int RowCount { get; set; } = 1;
	}
}

namespace DevExpress.XtraEditors.Drawing
{
	public class ControlGraphicsInfoArgs : ObjectInfoArgs
	{
		public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds) { ViewInfo = viewInfo; Cache = cache; Bounds = bounds; }
		public BaseEditViewInfo ViewInfo { get; }
	}

	public class BaseEditPainter
	{
		public virtual void Draw(ControlGraphicsInfoArgs info) => DrawContent(info);
		/// <summary>
		/// Nothing is drawn here, and Draw calls nothing else, so only a subclass that overrides
		/// DrawContent paints anything. DevExpress's painters draw the editor itself.
		/// </summary>
		protected virtual void DrawContent(ControlGraphicsInfoArgs info) { }
	}
	public class CheckEditPainter : BaseEditPainter { }
	public class TextEditPainter : BaseEditPainter { }
}

namespace DevExpress.XtraEditors.Container
{
	// The base of controls that host in-place editors (grids, tree lists).
	public class EditorContainer : Control, System.ComponentModel.ISupportInitialize
	{
		ToolTipController fToolTipController;
		public ToolTipController ToolTipController { get => fToolTipController ?? ToolTipController.DefaultController; set { fToolTipController = value; value?.Attach(this); } }
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}
}
