/*
 * Chooses DevExpress repository items, meaning cell editors, for a module IO row in a grid view.
 * Separate methods cover IO type, IO signal type and allowed IO signal type, and another wraps an
 * existing editor as an IIoSignalTypeRepositoryItem.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.Io;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers.ModulesIO;

internal interface IModuleIoControllerRepositoryItemHelper
{
    RepositoryItem GetRepositoryItemForIoSignalType(GridView gridView, IModuleIo moduleIo);
    IIoSignalTypeRepositoryItem BuildIoSignalTypeRepositoryItem(IModuleIo moduleIo, RepositoryItem repositoryItem);

    /// <summary>
    /// The IO type choices and the TmFunctions value come from the caller.
    /// </summary>
    RepositoryItem GetRepositoryItemForIoType(GridView gridView, IModuleIo moduleIo, IEnumerable<IoType> ioTypes,
        TmFunctions tmFunction);

    RepositoryItem GetRepositoryItemForAllowedIoSignalType(GridView gridView, IModuleIo moduleIo);
}
