/*
 * Declares one factory method that returns a DevExpress RepositoryItemTextEdit.
 */
using DevExpress.XtraEditors.Repository;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils
{
    public interface IComponentCreator
    {
        RepositoryItemTextEdit CreateTextEditControl();
    }
}
