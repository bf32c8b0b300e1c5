/*
 * Exports the additional values of a set of I/O channel configurations as a table and imports an
 * edited table back through the import service. The column list is built once by GetDisplayFields
 * and cached. The same localized header strings name both the export columns and the mandatory
 * columns checked on import. Export writes one row per configuration. Import first requires the
 * four key columns, then passes the table to ImportAdditionalValues with empty values allowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld {
	internal class ImportExportAdditionalValuesController : ImportExportController {
		/// <summary>
		/// Header texts are read from Resources once, in the static constructor, so they follow the
		/// UI culture active when the type is first used and do not change afterwards.
		/// </summary>
		private static readonly string fColumnNameIoUnit;
		private static readonly string fColumnNameIoChannel;
		private static readonly string fColumnNameIoType;
		private static readonly string fColumnNameIoSignalType;
		private static readonly string fColumnNameIoTerminal;
		private static readonly string fColumnNameIsPreference;
		private static readonly string fColumnNameAddValue;
		private static readonly string fColumnNameAddValue1;
		private static readonly string fColumnNameAddValue2;
		private static readonly string fColumnNameAddValue3;
		private static readonly string fColumnNameAddValue4;
		private static readonly string fColumnNameAddValue5;
		private static readonly string fColumnNameAddValue6;
		private static readonly string fColumnNameAddValue7;
		private static readonly string fColumnNameAddValue8;
		private static readonly string fColumnNameAddValue9;
		private static readonly string fColumnNameAddValue10;

		/// <summary>
		/// Enumerated again on every export, so the rows reflect the sequence's contents at that
		/// moment.
		/// </summary>
		private readonly IEnumerable<IoChannelConfiguration> fIoChannelConfigurations;

		/// <summary>
		/// Filled lazily on the first read of GridFields and reused after that.
		/// </summary>
		private List<GridField> fGridFields;

		public ImportExportAdditionalValuesController(IEnumerable<IoChannelConfiguration> ioChannelConfigurations, string caption)
			: base(TmForms.ImportAdditionalValuesForm, true) {
			FormTitle = caption;
			fIoChannelConfigurations = ioChannelConfigurations;
		}

		static ImportExportAdditionalValuesController() {
			fColumnNameIoUnit = Resources.Gridheader_IoUnitName;
			fColumnNameIoChannel = Resources.Gridheader_IoChannel;
			fColumnNameIoType = Resources.Gridheader_IoType;
			fColumnNameIoSignalType = Resources.Gridheader_IoSignalType;
			fColumnNameIoTerminal = Resources.Gridheader_IoTerminal;
			fColumnNameIsPreference = Resources.Gridheader_IOPreferenceChannel;
			fColumnNameAddValue = Resources.Gridheader_IoAdditionalValue;
			// For a header text H, the ten numbered columns are "H 1" through "H 10", each
			// separated from its number by one space.
			fColumnNameAddValue1 = fColumnNameAddValue + " 1";
			fColumnNameAddValue2 = fColumnNameAddValue + " 2";
			fColumnNameAddValue3 = fColumnNameAddValue + " 3";
			fColumnNameAddValue4 = fColumnNameAddValue + " 4";
			fColumnNameAddValue5 = fColumnNameAddValue + " 5";
			fColumnNameAddValue6 = fColumnNameAddValue + " 6";
			fColumnNameAddValue7 = fColumnNameAddValue + " 7";
			fColumnNameAddValue8 = fColumnNameAddValue + " 8";
			fColumnNameAddValue9 = fColumnNameAddValue + " 9";
			fColumnNameAddValue10 = fColumnNameAddValue + " 10";
		}

		/// <summary>
		/// Builds a new list on every access. Terminal, preference and the additional values are
		/// optional, so a file without them still passes validation.
		/// </summary>
		private List<string> MandatoryKeys => new List< string> {
			fColumnNameIoUnit,
			fColumnNameIoChannel,
			fColumnNameIoType,
			fColumnNameIoSignalType,
		};

		protected override List<GridField> GridFields => fGridFields ?? (fGridFields = GetDisplayFields());

		protected override bool AllowImportEmptyValues => true;

		protected override ValidationResultDto ValidateMandatoryKeys(DataTable data) {
			// Captions are trimmed, so " Channel " still matches, but the match is otherwise exact
			// and case-sensitive against the localized headers.
			var columnsNames = data.Columns.Cast<DataColumn>().Select(column => column.Caption.Trim()).ToList();
			// Collects every missing key, not just the first. A file with only the unit and
			// channel columns reports the type and signal type headers together, joined by ", ".
			var keys = MandatoryKeys.Where(x => !columnsNames.Exists(y => y == x)).ToList();
			if(keys.Any())
				return new ValidationResultDto(Resources.Error_ImportFile_DoesntHaveColumn.Fill(string.Join(", ", keys)));
			// Null signals that the columns passed.
			return null;
		}

		protected override ImportMandatoryRulesDto GetMandatoryRules() {
			// A single set holding all four keys, so every one of them is required at once.
			var importSet = new MandatoryColumnSetDto();
			importSet.ColumnsNames.AddRange(MandatoryKeys);
			return new ImportMandatoryRulesDto{
				Sets = { importSet }
			};
		}

		protected override object GetDataObjectForExport() {
			var table = CreateTableFromGridFields();

			foreach (var c in fIoChannelConfigurations) {
				var row = table.NewRow();
				// Values are listed in the same order as the fields in GetDisplayFields, so a
				// change to either list needs the same change in the other. Only the signal type
				// is null-guarded; a missing signal type gives an empty cell instead of an
				// exception.
				row.ItemArray = new object[] {
					c.IoChannel.IoUnit.Name,
					c.IoChannel.Channel,
					c.IoType.Name,
					c.IoSignalType?.Name,
					c.IoTerminal,
					c.IsPreference,
					c.AdditionalValue01,
					c.AdditionalValue02,
					c.AdditionalValue03,
					c.AdditionalValue04,
					c.AdditionalValue05,
					c.AdditionalValue06,
					c.AdditionalValue07,
					c.AdditionalValue08,
					c.AdditionalValue09,
					c.AdditionalValue10 };
				table.Rows.Add(row);
			}

			return table;
		}

		protected internal override string GetExportFileName() {
			return Resources.Export_AdditionalValues;
		}

		protected override void DoImport(DataTable table, bool importEmptyValues) {
			// The status-overview flag is passed straight through. The service decides whether to
			// show a summary before applying the rows.
			ImportService.ImportAdditionalValues(table, ShowStatusOverviewBeforeImport, importEmptyValues);
		}

		/// <summary>
		/// Export never asks to cancel.
		/// </summary>
		protected override bool CancelBeforeExport() {
			return false;
		}

		/// <summary>
		/// Import never asks to cancel either.
		/// </summary>
		protected override bool CancelBeforeImport() {
			return false;
		}

		private List<GridField> GetDisplayFields() {
			var result = new List<GridField>();
			// The final flag is true for exactly the four columns in MandatoryKeys and false for
			// the rest. Type and caption must stay consistent with the values written in
			// GetDataObjectForExport.
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.IoChannel.IoUnit.Name)), fColumnNameIoUnit, true));
			result.Add(new GridField(typeof(int), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, int>>)(x => x.IoChannel.Channel)), fColumnNameIoChannel, true));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.IoType.Name)), fColumnNameIoType, true));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.IoSignalType.Name)), fColumnNameIoSignalType, true));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.IoTerminal)), fColumnNameIoTerminal, false));
			result.Add(new GridField(typeof(bool), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, bool>>)(x => x.IsPreference)), fColumnNameIsPreference, false));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.AdditionalValue01)), fColumnNameAddValue1, false));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.AdditionalValue02)), fColumnNameAddValue2, false));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.AdditionalValue03)), fColumnNameAddValue3, false));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.AdditionalValue04)), fColumnNameAddValue4, false));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.AdditionalValue05)), fColumnNameAddValue5, false));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.AdditionalValue06)), fColumnNameAddValue6, false));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.AdditionalValue07)), fColumnNameAddValue7, false));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.AdditionalValue08)), fColumnNameAddValue8, false));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.AdditionalValue09)), fColumnNameAddValue9, false));
			result.Add(new GridField(typeof(string), Reflection.GetMemberName((Expression<Func<IoChannelConfiguration, string>>)(x => x.AdditionalValue10)), fColumnNameAddValue10, false));
			return result;
		}

		protected override string EventName() {
			// A fixed English name, unlike the column headers, which come from resources.
			return "I/O Unit Additional Values";
		}

	}
}
