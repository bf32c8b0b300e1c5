/*
 * Pairs a grid user control with a cell-value-changed event whose delegate type,
 * UpdateValueAfterChange, is nested in LibraryManufacturerController.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Controllers;

public interface ILibraryManufacturerController
{
    IBaseGridUC BaseGridUC { get; }
    event LibraryManufacturerController.UpdateValueAfterChange OnCellValueChanged;
}
