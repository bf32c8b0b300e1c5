/*
 * Wraps one import merge cell and exposes its value, display field and status to API callers. Each
 * property reads from the wrapped cell on every access instead of storing a copy.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Api.Service;

public class StatusObject
{
    private readonly IImportCellMergeResult fCell;

    internal StatusObject(IImportCellMergeResult cell)
    {
        fCell = cell;
    }

    public string Value
    {
        get { return fCell.Value; }
    }

    public Status Status
    {
        get { return GetStatus(fCell.Status); }
    }

    public string DisplayField
    {
        get { return fCell.DisplayField; }
    }

    /// <summary>
    /// Maps the import status onto the API Status enum of the same names. Any ImportValueStatus not
    /// listed here becomes UnChangedValue.
    /// </summary>
    private static Status GetStatus(ImportValueStatus status)
    {
        switch (status)
        {
            case ImportValueStatus.OK:
                return Status.OK;
            case ImportValueStatus.WrongValue:
                return Status.WrongValue;
            case ImportValueStatus.ChangedValue:
                return Status.ChangedValue;
            case ImportValueStatus.Unknown:
                return Status.Unknown;
            default:
                return Status.UnChangedValue;
        }
    }
}
