/*
 * Status codes, numbered by default from OK as 0 to Paused as 5.
 */
namespace Fentavex.TypicalManager.Api.Service;

public enum Status
{
    OK,
    WrongValue,
    ChangedValue,
    UnChangedValue,
    Unknown,
    Paused
}
