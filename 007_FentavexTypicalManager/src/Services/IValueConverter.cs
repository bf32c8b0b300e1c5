/*
 * Declares two-way conversion between stored and displayed values, both typed as object.
 */
namespace Fentavex.TypicalManager.Services;

public interface IValueConverter
{
    object ToDisplayValue(object value);
    object ToStoredValue(object value);
}
