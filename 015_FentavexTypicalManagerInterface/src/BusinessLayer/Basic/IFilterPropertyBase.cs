/*
 * Gives a caption, a field name and a current value read from a given parent object, as a string.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IFilterPropertyBase
    {
        string Caption { get; }
        string FieldName { get; }
        string GetCurrentValue(object parent);
        string CurrentValueFieldName { get; }
    }
}
