/*
 * Declares internal formatting of a filter value for an IFilterable. A variant takes a useDefault
 * flag.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services;

internal interface IFilterFormatter
{
    string FormatFilterValue(IFilterable filterable, object value);
    string FormatFilterValueOrDefault(IFilterable filterable, object value, bool useDefault);
}
