/*
 * Builds an IoSignalType repository item from a module IO and a DevExpress RepositoryItem.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Client.Controllers.Io;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IDataTransferObjectsBuilder
	{
		IIoSignalTypeRepositoryItem BuildNewIoSignalTypeRepositoryItem(IModuleIo moduleIo, RepositoryItem repositoryItem);
	}
}
