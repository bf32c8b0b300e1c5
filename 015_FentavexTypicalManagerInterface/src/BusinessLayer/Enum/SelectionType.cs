/*
 * Selection scope; Product follows ExcludeChildren and so takes 2.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum SelectionType
    {
        IncludeChildren = 0,
        ExcludeChildren = 1,
        Product,
    }
}
