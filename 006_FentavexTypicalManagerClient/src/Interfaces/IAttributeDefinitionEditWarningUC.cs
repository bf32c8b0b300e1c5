using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Warning shown in the attribute definition form when an attribute in use is edited.
    /// </summary>
    public interface IAttributeDefinitionEditWarningUC : IUserControl
    {
    }
}
