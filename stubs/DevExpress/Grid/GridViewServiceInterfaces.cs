// Stand-in for the service interfaces that DevExpress's grid view implements (design time, data controller, accessibility,
// scroll bar, edit form, summaries); the client's grid view interface lists them. They carry no members here.
namespace DevExpress.Accessibility
{
	public interface IAccessibleGrid { }
	public interface IAccessibleFooterPanelOwner { }
}

namespace DevExpress.Data
{
	public interface IDataControllerRelationSupport { }
	public interface IDataControllerValidationSupport { }
	public interface IDataControllerDetailClient { }
}

namespace DevExpress.Data.Summary
{
	public interface ISummaryItemsOwner { }
}

namespace DevExpress.Utils.DirectXPaint
{
	public interface ISupportAsyncScrollAnimation { }
}

namespace DevExpress.XtraEditors
{
	public interface IScrollBarOwner { }
}

namespace DevExpress.XtraEditors.Annotations
{
	public enum ScrollAnnotationKind { FocusedRow, SelectedRows, ValidationError, SearchResult, Custom }
	public interface IScrollBarAnnotationsOwner<T> { }
}

namespace DevExpress.XtraGrid.EditForm.Helpers
{
	public interface IEditFormOwner { }
}

namespace DevExpress.XtraGrid.Helpers.Indexes
{
	public interface IExternalRowsProvider { }
}

namespace DevExpress.XtraGrid.Views.Base
{
	public interface IGridDesignTime { }
	public interface IGridLookUp { }
}
