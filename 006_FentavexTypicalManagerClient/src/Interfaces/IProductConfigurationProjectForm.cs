/*
 * Empty subtype of IProductConfigurationBaseForm from the common UI forms namespace.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IProductConfigurationProjectForm : IProductConfigurationBaseForm
    {
    }
}
