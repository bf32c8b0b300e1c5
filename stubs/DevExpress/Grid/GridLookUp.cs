// Stand-in for DevExpress grid lookup editor (DevExpress.XtraEditors GridLookUpEdit, RepositoryItemGridLookUpEdit and
// the popup form): a lookup whose drop-down is a grid control showing the lookup rows in the item's grid view.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemGridLookUpEditBase : RepositoryItemLookUpEditBase
	{
		GridView fView;
		public override string EditorTypeName => "GridLookUpEdit";
		public GridView PopupView { get => fView ?? (fView = new GridView()); set => fView = value; }
		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (item is RepositoryItemGridLookUpEditBase g) fView = g.fView;
		}
	}

	public class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase
	{
		public GridView View { get => PopupView; set => PopupView = value; }
	}
}

namespace DevExpress.XtraEditors
{
	public class GridLookUpEditBase : LookUpEditBase
	{
		public override string EditorTypeName => "GridLookUpEdit";
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemGridLookUpEdit();
		public new RepositoryItemGridLookUpEditBase Properties => (RepositoryItemGridLookUpEditBase)base.Properties;
		protected override PopupBaseForm CreatePopupForm() => new PopupGridLookUpEditForm(this);
	}

	public class GridLookUpEdit : GridLookUpEditBase
	{
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
	}
}

namespace DevExpress.XtraEditors.Popup
{
	// The drop-down: the item's view on a grid control bound to the lookup rows; a click or Enter takes the focused row.
	public class PopupGridLookUpEditForm : PopupBaseForm
	{
		readonly GridControl fGrid = new GridControl { Dock = DockStyle.Fill };
		public PopupGridLookUpEditForm(GridLookUpEditBase ownerEdit) : base(ownerEdit)
		{
			Controls.Add(fGrid);
			fGrid.Table.CellMouseClick += (s, e) => { if (e.RowIndex >= 0 && e.Button == MouseButtons.Left) ClosePopup(PopupCloseMode.Normal); };
		}
		public new GridLookUpEditBase OwnerEdit => (GridLookUpEditBase)base.OwnerEdit;
		public RepositoryItemGridLookUpEditBase Properties => OwnerEdit.Properties;
		public override object ResultValue
		{
			get
			{
				var row = Properties.PopupView.GetFocusedRow();
				return row == null ? OwnerEdit.EditValue : string.IsNullOrEmpty(Properties.ValueMember) ? row : RepositoryItemLookUpEditBase.GetMemberValue(row, Properties.ValueMember);
			}
		}
		public override void ShowPopupForm()
		{
			var view = Properties.PopupView;
			fGrid.MainView = view;
			fGrid.DataSource = Properties.DataSource;
			view.FocusedRowHandle = view.GetRowHandle(Properties.GetDataSourceRowIndex(OwnerEdit.EditValue));
			base.ShowPopupForm();
			fGrid.Focus();
		}
		protected override Size DefaultPopupSize => new Size(400, 250);
	}
}
