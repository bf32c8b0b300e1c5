/*
 * Contract for adding an edit-warning user control to a table panel, given the attribute being
 * edited and its kind of AttributeMutation.
 */
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionEditWarningController
    {
        void AddAttributeDefinitionEditWarningUC(IFentavexTablePanel baseTablePanel, IAttributeBase attribute, AttributeMutation attributeMutation);
    }
}
