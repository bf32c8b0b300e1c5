using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// Grid of the attribute values of a value set.
    /// </summary>
    public interface IValueSetAttributeValuesUC : IBaseGridUC
    {
    }
}
