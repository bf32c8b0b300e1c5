/*
 * Holds the state of one project structure import over a DataTable. ImportBase receives the
 * progress controller, table and flag. This class keeps the import type, row validator and
 * panel-creation handler it is given, along with lists for imported tag structures, project
 * structures and rows, and for created and updated products. The constructor creates every list
 * and the dictionary empty, so callers can add to them without checking for null.
 */
namespace Fentavex.TypicalManager.Services
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;

	using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
	using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
	using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
	using Fentavex.TypicalManager.Utils.Events;

	internal class ProjectStructureImport : ImportBase, IProjectStructureImportSession, IImportSession, IDisposable
	{
		private readonly List<ProjectProduct> createdProducts;
		private readonly List<ProjectProduct> updatedProducts;

		internal ProjectStructureImport(
			ProgressController progressController,
			DataTable table,
			bool flag,
			ImportProjectStructureType importType,
			ImportController.ImportRowValidator afterProjectStructureValidation,
			PanelCreationHandler createNotExistingPanels)
			: base(progressController, table, flag, null)
		{
			createdProducts = new List<ProjectProduct>();
			updatedProducts = new List<ProjectProduct>();
			ImportedTagStructure = new List<ImportTagStructure>();
			ImportedProjectStructure = new List<ImportProjectStructure>();
			ImportedProjectStructureRows = new List<ImportRowProjectStructure>();
			// Keys are compared case-insensitively under the current culture, so panel names that
			// differ only in letter case share one list of ImportElementPanel.
			NotExistingPanelsDictionary = new Dictionary<string, List<ImportElementPanel>>(StringComparer.CurrentCultureIgnoreCase);
			ImportType = importType;
			CreateNotExistingPanelsEvenHandler = createNotExistingPanels;
			AfterProjectStructureValidation = afterProjectStructureValidation;
		}

		public ImportController.ImportRowValidator AfterProjectStructureValidation { get; }

		public List<ImportTagStructure> ImportedTagStructure { get; }

		public List<ImportProjectStructure> ImportedProjectStructure { get; }

		public List<ImportRowProjectStructure> ImportedProjectStructureRows { get; private set; }

		internal Dictionary<string, List<ImportElementPanel>> NotExistingPanelsDictionary { get; }

		internal PanelCreationHandler CreateNotExistingPanelsEvenHandler { get; }

		/// <summary>
		/// Starts null, because the constructor never sets it.
		/// </summary>
		internal DecisionType? SavedDecisionCreateNewPanels { get; set; }

		/// <summary>
		/// Tag structures take priority: when both lists have items, only the flattened tags are
		/// counted, and the project structure is counted only when no tags were imported; if both
		/// are empty, the count is 0.
		/// </summary>
		internal int ImportedItemCount
		{
			get
			{
				if (ImportedTagStructure.Any())
				{
					return TreeHelpers.Flatten(ImportedTagStructure).Count();
				}
				if (ImportedProjectStructure.Any())
				{
					return TreeHelpers.Flatten(ImportedProjectStructure).Count();
				}
				return 0;
			}
		}

		public ImportProjectStructureType ImportType { get; }

		internal Project Project { get; set; }

		IProject IProjectStructureImportSession.Project2
			=> Project;

		/// <summary>
		/// Exposed as IEnumerable, so callers can read the lists but cannot add to them through
		/// this property without a cast.
		/// </summary>
		internal IEnumerable<ProjectProduct> CreatedProducts
			=> createdProducts;

		internal IEnumerable<ProjectProduct> UpdatedProducts
			=> updatedProducts;
	}
}
