/*
 * Abstract base for location-format controllers that builds the library detail tab view and
 * provides a tooltip handler for grid cells. The tab view holds a custom-template tab that
 * subclasses may supply, followed by an attributes tab. Subclasses must implement RefreshViews.
 * The attribute controller is resolved on first use and cached.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.Controllers
{
  /// <summary>
  /// Basis für Views und Controller der Standorte
  /// </summary>
  internal abstract partial class LocationFormatBaseController : BaseController
  {
    #region PrivateFields
    private ILibraryDetailAttributesController fLibraryViewController;
    #endregion

    #region Constructor
    protected LocationFormatBaseController()
        : base(GuiView.Model)
    {
    }
    #endregion

    #region Protected Properties

    protected ILibraryDetailAttributesController LibraryViewController => fLibraryViewController ?? (fLibraryViewController = Resolve<ILibraryDetailAttributesController>());

    #endregion

    #region ProtectedMethods

    /// <inheritdoc cref="ILocationFormatTabPageController.RefreshViews"  />
    protected abstract void RefreshViews();

    /// <summary>
    /// Leaves e.Info unset unless the mouse is over a row cell in the AttributeValue column of a
    /// grid view whose row is a LocationFormatLevelBase. Each failed check returns early.
    /// </summary>
    protected static void DoToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      if (e.SelectedControl is not GridControl gridControl)
      {
        return;
      }

      if (gridControl.GetViewAt(e.ControlMousePosition) is not GridView gridView)
      {
        return;
      }

      GridHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);

      if (hitInfo.HitTest != GridHitTest.RowCell || hitInfo.Column != gridView.Columns["AttributeValue"])
      {
        return;
      }

      LocationFormatLevelBase row = gridView.GetRow(hitInfo.RowHandle) as LocationFormatLevelBase;

      if (row == null)
      {
        return;
      }

      // Builds a per-cell key from the row handle and field name. Example: handle 4 in
      // AttributeValue gives "4AttributeValue"; the tooltip content comes from the row's
      // attribute.
      string value = hitInfo.RowHandle + hitInfo.Column.FieldName;
      GuiToolTipPresenter guiTooltipPresenter = new();
      e.Info = guiTooltipPresenter.GetToolTipControlInfo(value, row.Attribute);
    }
    
    /// <summary>
    ///   Erzeugt die View mit allen Unterelementen für die Anzeige der Bibliothek
    ///   auf den Ansichten Einstellung &lt;&gt; Model
    /// </summary>
    protected BaseUC GetLibraryDataView()
    {
      // The tab pages are created before the caption is set, and tags are placed at the top
      // position.
      TabViewUC viewToReturn = new(GetTabPagesLibraryPageModule())
      {
        Caption = "Caption_LibraryDetail".Localize(),
      };
      SetTags(viewToReturn, Position.Top);
      return viewToReturn;
    }

    private List<TabViewUC.TabPage> GetTabPagesLibraryPageModule()
    {
      List<TabViewUC.TabPage> tabPageList = new();

      // The order is fixed: the custom-template tab comes first and the attributes tab second.
      tabPageList.Add(CreateTabPageCustomTemplateDetail());
      tabPageList.Add(CreateAttributesTabPage());

      return tabPageList;
    }

    protected virtual TabViewUC.TabPage CreateTabPageCustomTemplateDetail()
    {
      // Returns null by default; subclasses override this to supply a template tab.
      return null;
    }

    private void DoRefreshViews(object sender, EventArgs e)
    {
      // Adapts RefreshViews to the EventHandler signature so it can be attached to events.
      RefreshViews();
    }
    #endregion
  }
}
