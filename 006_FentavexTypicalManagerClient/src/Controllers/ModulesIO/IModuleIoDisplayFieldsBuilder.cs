/*
 * Builds the grid field lists for module IO views: electrical module IO, the IO module library, IO
 * links, IO properties, and project IO panels, units, stations and positions. It also builds
 * single GridFields for IO type, allowed signal type, signal type, symbolic and text columns.
 * Several methods take a read-only flag and a data source for the editor.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.Controllers.Modules;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers.ModulesIO;

public interface IModuleIoDisplayFieldsBuilder : IModuleDisplayFieldsBuilder
{
    #region Modules Electrical

    /// <summary>
    /// Receives an existing field list as well as the function and an import flag, and returns a
    /// list.
    /// </summary>
    List<GridField> GetDisplayFieldsModuleIo(List<GridField> gridFields, TmFunctions tmFunction, bool isImport);

    #endregion Modules Electrical

    #region IoModuleLibrary

    /// <summary>
    /// The flag separates the library detail view from other IO module library views.
    /// </summary>
    List<GridField> GetDisplayFieldsIoModuleLibrary(bool isLibraryDetailView);

    #endregion IoModuleLibrary

    #region IO Link

    List<GridField> GetDisplayFieldsIoModuleIoLink();

    #endregion IO Link

    #region IO Properties

    List<GridField> GetDisplayFieldsIoModuleProperties(bool readOnly, TmFunctions function);
    /// <summary>
    /// Overload that also receives the IO symbolics to offer.
    /// </summary>
    List<GridField> GetDisplayFieldsIoModuleProperties(bool readOnly, TmFunctions function, IEnumerable<IIoSymbolic> ioSymbolics);

    List<GridField> GetProjectIoPanelDisplayFields();

    /// <summary>
    /// The config columns are passed in as extra GridFields.
    /// </summary>
    List<GridField> GetProjectIoUnitDisplayFields(IEnumerable<GridField> configColumns);

    List<GridField> GetProjectIoStationDisplayFields(IEnumerable<GridField> configColumns);
    List<GridField> GetDisplayFieldsIoPositions();

    /// <summary>
    /// The TmFunctions value goes into the IO type field, next to the read-only flag and the data
    /// source.
    /// </summary>
    GridField GetIoTypeGridField(bool readOnly, object dataSource, TmFunctions tmFunction);


    GridField GetAllowedIoSignalTypeGridField(bool readOnly, object dataSource);

    GridField GetIoSignalTypeGridField(bool readOnly, object dataSource);

    /// <summary>
    /// Built from the given IO symbolics, with no read-only flag.
    /// </summary>
    GridField GetIoSymbolicGridField(IEnumerable<IIoSymbolic> ioSymbolics);

    GridField GetIoTextGridField(bool readOnly, object dataSource);

    #endregion IO Properties
}
