/*
 * One merged import cell: its text, optional Oid, status, status message and display field.
 */
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.ImportExport
{
	public interface IImportCellMergeResult
	{
		string Value { get; }

		int? Oid { get; }

		ImportValueStatus Status { get; }

		string StatusMessage { get; }

		string DisplayField { get; }
	}
}
