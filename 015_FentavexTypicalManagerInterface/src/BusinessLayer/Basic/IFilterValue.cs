/*
 * A filter value is only a caption paired with a field name.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IFilterValue
    {
        string Caption { get; }
        string FieldName { get; }
    }
}
