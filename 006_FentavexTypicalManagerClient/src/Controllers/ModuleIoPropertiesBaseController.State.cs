/*
 * Declares the state of the module I/O properties controller: injected helpers, the I/O and signal
 * types read from the company standard, and caches of grid repository items. It also declares
 * three abstract hooks that each subclass implements for a grid cell.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.DataSource;
using Fentavex.TypicalManager.Client.Controllers.Io;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal abstract partial class ModuleIoPropertiesBaseController
    {
        /// <summary>
        /// Protected, so subclasses use the same builder and provider instances.
        /// </summary>
        protected readonly IModuleIoDisplayFieldsBuilder fModuleIoDisplayFieldsBuilder;
        protected readonly IModuleIoProvider fIoService;
        private readonly IComponentCreator fComponentCreator;
        private readonly IDataTransferObjectsBuilder fDataTransferObjectsBuilder;
        private readonly ICompanyStandardService fCompanyStandardService;
        private readonly IGridViewHelper fGridViewHelper;

        /// <summary>
        /// The I/O and signal types of the current company standard, read when the delegates are set.
        /// </summary>
        private IEnumerable<IoType> fIoTypes;
        private IEnumerable<IoSignalType> fIoSignalTypes;
        /// <summary>
        /// Caches a single repository item. The dictionaries below hold at most one item per key:
        /// per module for signal types, and per Guid for I/O types and addresses.
        /// </summary>
        private RepositoryItem fCachedRepositoryItemIoSymbolic;

        protected IModuleIoControllerRepositoryItemHelper ModuleIoControllerRepositoryItemHelper { get; }

        protected RepositoryItemTextEdit TextRepositoryItem { get; private set; }

        /// <summary>
        /// With private setters, only this class can replace a whole cache.
        /// </summary>
        private Dictionary<IModuleIo, IIoSignalTypeRepositoryItem> CachedRepositoryAllowedIoSignalTypes { get; set; }

        private Dictionary<IModuleIo, IIoSignalTypeRepositoryItem> CachedRepositoryIoSignalTypes { get; set; }

        private Dictionary<System.Guid, RepositoryItem> CachedRepositoryIoTypes { get; set; }

        private Dictionary<System.Guid, RepositoryItem> CachedRepositoryIoAddress { get; set; }

        /// <summary>
        /// Each hook gets the cell as a GridSource plus the isKeyColumn flag, and the edit hook
        /// also gets the context session.
        /// </summary>
        public abstract void SetColumnReadOnly(GridSource source, bool isKeyColumn);

        public abstract bool SetModuleIoRowCellStyle(GridSource source, bool isKeyColumn);

        public abstract bool DoModuleIoCustomRowCellEdit(GridSource source, IContextSession contextSession, bool isKeyColumn);
    }
}
