/*
 * Provides the logical and SCADA location levels and a project's locations per level, filters
 * selection typicals, and saves or deletes typicals as base objects. The logical and SCADA methods
 * come in mirrored pairs.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
public interface ILocationLevelProvider
	{
	/// <summary>
	/// Besides the filtered sequence, this hands a text message back through the out parameter and
	/// is given a TypicalCountCallback.
	/// </summary>
	IEnumerable<ISelectionTypicalLogical> FilterLogicalTypicals(List<ISelectionTypicalLogical> logicalTypicals,out string message,TypicalCountCallback typicalCountCallback);
	IEnumerable<ISelectionTypicalScada> FilterScadaTypicals(List<ISelectionTypicalScada> scadaTypicals,out string message,TypicalCountCallback typicalCountCallback);
	IEnumerable<LocationLevelLogical> GetLogicalLevels();
	IEnumerable<LocationLevelScada> GetScadaLevels();
	IEnumerable<ILogicalLocation> GetLogicalLocations(IProject project,string locationLevel);
	IEnumerable<IScadaLocation> GetScadaLocations(IProject project,string locationLevel);
	void SaveBasics(List<IFentavexBase> typicals);
	void DeleteBasics(List<IFentavexBase> typicals);
	}
}
