/*
 * Contract for the module IO part of a grid. It supplies unbound column values and attaches base
 * delegates to a grid control for a given function. It also decides custom cell editors, cell
 * styles and read-only columns from a grid source and a key-column flag, and handles lookup and
 * text edits on a row's data object.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Client.Controllers.DataSource;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.PresentationLayer;


namespace Fentavex.TypicalManager.Client.Interfaces.Engineering
{
  public interface IEngineeringModuleIoPropertiesController
  {
    bool SetCustomUnboundColumnData(IModuleIo moduleIo, CustomColumnDataEventArgs e);

    void SetModuleIoBaseDelegates(IBaseGridUC baseGridUC, TmFunctions tmFunction);

    bool DoModuleIoCustomRowCellEdit(GridSource source, IContextSession contextSession, bool isKeyColumn);

    bool SetModuleIoRowCellStyle(GridSource source, bool isKeyColumn);

    void SetColumnReadOnly(GridSource source, bool isKeyColumn);

    /// <summary>
    /// Gets the DevExpress ChangingEventArgs, whose Cancel flag can stop a lookup value change
    /// before it is applied.
    /// </summary>
    bool DoOnLookupValueDtoChanging(IDtoDataSource dto, ChangingEventArgs e, GridView gridView);

    bool DoOnTextValueChanged(IDtoDataSource dto, object editValue, GridView gridView);

  }
}
