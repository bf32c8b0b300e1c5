// Stand-in for DevExpress XtraGrid banded, layout and card views (DevExpress.XtraGrid.Views.BandedGrid, .Layout, .Card):
// views over the same rows as the grid view with their own options; bands group columns. Also the xlsx/csv writer.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	public class BandedGridColumn : GridColumn
	{
		public GridBand OwnerBand { get; set; }
	}

	public class GridBand
	{
		public string Caption { get; set; } = "";
		public string Name { get; set; } = "";
		public bool Visible { get; set; } = true;
		public FixedStyle Fixed { get; set; }
		public int Width { get; set; } = 75;
		public GridBandCollection Children { get; } = new GridBandCollection();
		/// <summary>
		/// Adding a column to this list does not set its OwnerBand here. In DevExpress, adding a
		/// column to a band's Columns makes that band its owner, so here OwnerBand has to be set
		/// separately.
		/// </summary>
		public List<BandedGridColumn> Columns { get; } = new List<BandedGridColumn>();
	}

	public class GridBandCollection : Collection<GridBand>
	{
		public GridBand AddBand(string caption) { var b = new GridBand { Caption = caption }; Add(b); return b; }
	}

	public class BandedGridColumnCollection : GridColumnCollection
	{
		public BandedGridColumnCollection(ColumnView view) : base(view) { }
		public new BandedGridColumn AddField(string fieldName) => (BandedGridColumn)base.AddField(fieldName);
	}

	public class BandedGridView : GridView
	{
		public BandedGridView() { }
		public BandedGridView(GridControl ownerGrid) : base(ownerGrid) { }
		protected internal override string ViewName => "BandedGridView";
		public GridBandCollection Bands { get; } = new GridBandCollection();
		public new BandedGridColumnCollection Columns => (BandedGridColumnCollection)base.Columns;
		/// <summary>
		/// The Band here comes only from the column under the point. A point over a band header
		/// with no column under it gives a null Band, while DevExpress reports the band under the
		/// point.
		/// </summary>
		public new ViewInfo.BandedGridHitInfo CalcHitInfo(System.Drawing.Point point)
		{
			var h = base.CalcHitInfo(point);
			return new ViewInfo.BandedGridHitInfo { HitPoint = h.HitPoint, View = this, Column = h.Column, RowHandle = h.RowHandle, HitTest = h.HitTest, Band = (h.Column as BandedGridColumn)?.OwnerBand };
		}
	}

}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
	public class BandedGridHitInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo
	{
		public GridBand Band { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Layout
{
	public class LayoutViewCard : System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public bool GroupBordersVisible { get; set; } = true;
		public GroupElementLocation HeaderButtonsLocation { get; set; }
	}

	public class LayoutViewOptionsView
	{
		public bool AllowHotTrackFields { get; set; } = true;
		public GridAnimationType AnimationType { get; set; }
		public bool ShowCardCaption { get; set; } = true;
		public bool ShowCardExpandButton { get; set; } = true;
		public bool ShowCardLines { get; set; } = true;
		public bool ShowHeaderPanel { get; set; } = true;
	}

	public class LayoutViewOptionsSingleRecordMode { public bool StretchCardToViewHeight { get; set; } public bool StretchCardToViewWidth { get; set; } }
	public class LayoutViewOptionsBehavior { public ScrollVisibility ScrollVisibility { get; set; } public bool Editable { get; set; } = true; }
	public class LayoutViewOptionsFilter { public bool AllowFilterEditor { get; set; } = true; }

	public class LayoutView : ColumnView
	{
		public LayoutView() { }
		public LayoutView(GridControl ownerGrid) : base(ownerGrid) { }
		protected internal override string ViewName => "LayoutView";
		public LayoutViewOptionsView OptionsView { get; } = new LayoutViewOptionsView();
		public LayoutViewOptionsSingleRecordMode OptionsSingleRecordMode { get; } = new LayoutViewOptionsSingleRecordMode();
		public LayoutViewOptionsBehavior OptionsBehavior { get; } = new LayoutViewOptionsBehavior();
		public LayoutViewOptionsFilter OptionsFilter { get; } = new LayoutViewOptionsFilter();
		public LayoutViewCard TemplateCard { get; set; } = new LayoutViewCard();
		internal override bool IsEditable => OptionsBehavior.Editable;
	}
}

namespace DevExpress.XtraGrid.Views.Layout.Events { internal static class LayoutEventsNamespace { } }
namespace DevExpress.XtraGrid.Columns.Enums { internal static class ColumnEnumsNamespace { } }
namespace DevExpress.XtraGrid.EditForm.Helpers { internal static class EditFormHelpersNamespace { } }
namespace DevExpress.XtraGrid.Helpers.Indexes { internal static class IndexesNamespace { } }

namespace DevExpress.XtraGrid.Views.Card
{
	public class CardOptionsView
	{
		public bool ShowCardCaption { get; set; } = true;
		public bool ShowCardExpandButton { get; set; } = true;
		public bool ShowHorzScrollBar { get; set; } = true;
		public bool ShowLines { get; set; } = true;
		public bool ShowQuickCustomizeButton { get; set; } = true;
	}

	public class CardOptionsBehavior { public bool AutoHorzWidth { get; set; } public bool Editable { get; set; } = true; }

	public class CardView : ColumnView
	{
		public CardView() { }
		public CardView(GridControl ownerGrid) : base(ownerGrid) { }
		protected internal override string ViewName => "CardView";
		public CardOptionsView OptionsView { get; } = new CardOptionsView();
		public CardOptionsBehavior OptionsBehavior { get; } = new CardOptionsBehavior();
		public int FocusedCardTopFieldIndex { get; set; }
		internal override bool IsEditable => OptionsBehavior.Editable;
	}
}

namespace DevExpress.XtraGrid
{
	// Writes rows of cell values under a header row: xlsx through ClosedXML, text with a separator otherwise.
	internal static class GridExport
	{
		public static void ToXlsx(string path, IEnumerable<string> header, IEnumerable<IEnumerable<object>> rows)
		{
			using (var stream = File.Create(path)) ToXlsx(stream, header, rows);
		}

		public static void ToXlsx(Stream stream, IEnumerable<string> header, IEnumerable<IEnumerable<object>> rows)
		{
			using (var book = new ClosedXML.Excel.XLWorkbook())
			{
				var sheet = book.Worksheets.Add("Sheet1");
				int r = 1, c = 1;
				foreach (var h in header) sheet.Cell(r, c++).Value = h;
				sheet.Row(1).Style.Font.Bold = true;
				foreach (var row in rows)
				{
					r++; c = 1;
					foreach (var v in row) sheet.Cell(r, c++).Value = v ?? "";
				}
				sheet.Columns().AdjustToContents();
				book.SaveAs(stream);
			}
		}

		public static void ToCsv(string path, IEnumerable<string> header, IEnumerable<IEnumerable<object>> rows, string separator)
		{
			string Quote(object v) { var s = Convert.ToString(v) ?? ""; return s.IndexOfAny(new[] { '"', '\n', '\r', separator[0] }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s; }
			File.WriteAllLines(path, new[] { string.Join(separator, header.Select(Quote)) }.Concat(rows.Select(row => string.Join(separator, row.Select(Quote)))));
		}
	}
}
