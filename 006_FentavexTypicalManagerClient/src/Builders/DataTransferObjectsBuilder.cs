/*
 * Creates IoSignalTypeRepositoryItem wrappers for the interface, pairing a module I/O with an
 * editor repository item.
 */
namespace Fentavex.TypicalManager.Client.Builders
{
    using DataTransferObjects;
    using Fentavex.TypicalManager.Client.Controllers.Io;
    using DevExpress.XtraEditors.Repository;
    using Interfaces;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    public sealed class DataTransferObjectsBuilder : IDataTransferObjectsBuilder
    {
        /// <summary>
        /// A new wrapper is built on every call and the arguments are passed through unchecked.
        /// </summary>
        IIoSignalTypeRepositoryItem IDataTransferObjectsBuilder.BuildNewIoSignalTypeRepositoryItem(IModuleIo moduleIo, RepositoryItem repositoryItem)
        {
            return new IoSignalTypeRepositoryItem(moduleIo, repositoryItem);
        }
    }
}
