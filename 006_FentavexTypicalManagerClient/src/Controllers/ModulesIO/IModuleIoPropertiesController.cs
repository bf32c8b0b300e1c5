/*
 * Controls the module IO properties grid. It wires the grid delegates onto an IBaseGridUC and
 * decides read-only state, cell style and editability for a GridSource, depending on whether the
 * column is a key column. It also supplies unbound column data, display text and IO type and
 * signal type tooltips, clears cached repository items, and builds the properties user control per
 * TmFunctions value.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.Controllers.DataSource;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers.ModulesIO;

internal interface IModuleIoPropertiesController : IModulePropertiesController<IModuleIo>
{
    void SetModuleIoDelegates(IBaseGridUC baseGridUC);
    /// <summary>
    /// The base variant also receives the TmFunctions value.
    /// </summary>
    void SetModuleIoBaseDelegates(IBaseGridUC baseGridUC, TmFunctions tmFunction);
    void SetColumnReadOnly(GridSource source, bool isKeyColumn);
    bool SetModuleIoRowCellStyle(GridSource source, bool isKeyColumn);
    /// <summary>
    /// Receives the module IO and the DevExpress unbound-column arguments, and returns a bool.
    /// </summary>
    bool SetCustomUnboundColumnData(IModuleIo moduleIo, CustomColumnDataEventArgs e);
    void ShowToolTipIoTypeAndSignalType(ComponentEditorToolTipEventArgs e);
    void SetDisplayText(CustomDisplayTextEventArgs e);
    bool RowCellEdit(GridSource source, bool isKeyColumn);
    /// <summary>
    /// Clears repository items held in a cache.
    /// </summary>
    void ClearRepositoryItemsInCache();

    IBaseGridUC GetPropertiesUC(TmFunctions tmFunction);
    /// <summary>
    /// Overload that also takes a context session.
    /// </summary>
    IBaseGridUC GetPropertiesUC(IContextSession contextSession, TmFunctions tmFunction);
}
