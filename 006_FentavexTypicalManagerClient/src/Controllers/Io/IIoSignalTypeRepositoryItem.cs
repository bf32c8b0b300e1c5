/*
 * Wraps a DevExpress editor repository item together with a check on whether it suits a given
 * module IO and field name.
 */
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers.Io;

public interface IIoSignalTypeRepositoryItem
{
    RepositoryItem RepositoryItem { get; }
    bool IsCorrectState(IModuleIo moduleIo, string fieldName);
}
