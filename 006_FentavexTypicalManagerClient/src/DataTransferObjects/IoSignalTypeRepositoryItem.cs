/*
 * Pairs an editor repository item with a snapshot of the module I/O it was built for: the spare
 * flag, whether a signal type is set, the I/O type, and the count of allowed signal types.
 * IsCorrectState compares a module I/O with that snapshot to decide whether the repository item
 * still fits for a given column.
 */
using System.Linq;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
{
    public class IoSignalTypeRepositoryItem : Controllers.Io.IIoSignalTypeRepositoryItem
    {
        internal IoSignalTypeRepositoryItem(IModuleIo moduleIo, RepositoryItem repositoryItem)
        {
            IsSpare = moduleIo.IsSpare;
            IsIoSignalTypeSet = moduleIo.IoSignalType != null;
            IoType = moduleIo.IoType;
            RepositoryItem = repositoryItem;
            AllowedCount = moduleIo.AllowedIoSignalTypes.Count();
            OneAllowedIoSignalType = AllowedCount == 1;
        }

        public RepositoryItem RepositoryItem { get; }

        private bool IsSpare { get; }

        private bool IsIoSignalTypeSet { get; }

        private bool OneAllowedIoSignalType { get; }

        private int AllowedCount { get; }

        private IIoType IoType { get; }

        /// <summary>
        /// A mismatch in spare flag, signal-type-set state or I/O type gives false. After that, the
        /// allowed-types column needs only the "exactly one allowed" state to match, while the
        /// signal-types column needs the exact count, e.g. a snapshot with 2 fails against 3. Any
        /// other field name gives true.
        /// </summary>
        public bool IsCorrectState(IModuleIo moduleIo, string fieldName)
        {
            switch (fieldName)
            {
                case "AllowedIoSignalTypesAsString":
                    if (moduleIo.IsSpare == IsSpare &&
                        IsIoSignalTypeSet == (moduleIo.IoSignalType != null) &&
                        moduleIo.IoType == IoType)
                        return OneAllowedIoSignalType == (moduleIo.AllowedIoSignalTypes.Count() == 1);
                    break;
                case "IoSignalTypesAsString":
                    if (moduleIo.IsSpare != IsSpare ||
                        IsIoSignalTypeSet != (moduleIo.IoSignalType != null) ||
                        moduleIo.IoType != IoType) return false;
                    return AllowedCount == moduleIo.AllowedIoSignalTypes.Count();
                default:
                    return true;
            }

            return false;
        }
    }
}
