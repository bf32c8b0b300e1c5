/*
 * Turns import data, rules and column name-index mappings into a validated grid of merged cells.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.Interface.ImportExport
{
	public interface IImportMergeValidator<T> where T : IImportMergeGuiPresentation
	{
		T ValidateMerge(ImportingDataSourceAndRulesDto dataSourceAndRules, List<INameIndexMapping> columnMapping);
	}
}
