/*
 * Adds five obsolete-item actions (keep, keep all, delete, delete all, replace by) to the context
 * menu of an import grid, and reports the chosen action through two events instead of changing
 * rows itself. ExtendUC must run first, because it stores the grid and import type that the enable
 * checks and handlers read later. Actions on the selection raise
 * OnChangingImportElementActionStatus with the selected rows. The "all" actions read every row of
 * the grid's data source, keep those with an obsolete element and raise
 * OnChangingAllImportElementActionStatus. In both cases the sender is the grid control, not this
 * extender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using ControlResources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
	internal class ObsoleteItemContextMenuExtender : IObsoleteItemContextMenuExtender
	{
		private readonly IContextMenuHelper fContextMenuHelper;
		private IBaseGridUC fUserControl;
		/// <summary>
		/// Decides which import id ContainsReplacementForItems checks; ByRefId also hides and
		/// disables Replace by.
		/// </summary>
		private ImportProjectStructureType fImportType;
		
		public delegate void ChangeImportElementActionStatusEvent(object sender, List<ImportRowProjectStructure> rows, ActionToObsolete selectedAction);

		public event ChangeImportElementActionStatusEvent OnChangingImportElementActionStatus;
		public event ChangeImportElementActionStatusEvent OnChangingAllImportElementActionStatus;

		public ObsoleteItemContextMenuExtender(IContextMenuHelper contextMenuHelper)
		{
			if (contextMenuHelper is null)
			{
				throw new ArgumentNullException(nameof(contextMenuHelper));
			}

			fContextMenuHelper = contextMenuHelper;
		}

		/// <summary>
		/// Calling this again overwrites the stored grid and import type, so every registered entry
		/// then works against the grid attached last.
		/// </summary>
		public void ExtendUC(IBaseGridUC baseGridUC, ImportProjectStructureType importType)
		{
			fUserControl = baseGridUC;
			fImportType = importType;

			fContextMenuHelper.AddContextMenuItem(baseGridUC, ControlResources.ObsoleteItemKeep,
				KeepSelectedObsoleteItems, CanExecuteKeep, IsVisible);
			
			fContextMenuHelper.AddContextMenuItem(baseGridUC, ControlResources.ObsoleteItemKeepAll,
				KeepAllObsoleteItems, CanExecuteAll, IsVisible);
			
			fContextMenuHelper.AddContextMenuItem(baseGridUC, ControlResources.ObsoleteItemDelete,
				DeleteSelectedObsoleteItems, CanExecuteDelete, IsVisible);
			
			fContextMenuHelper.AddContextMenuItem(baseGridUC, ControlResources.ObsoleteItemDeleteAll,
				DeleteAllObsoleteItems, CanExecuteAll, IsVisible);
			
			fContextMenuHelper.AddContextMenuItem(baseGridUC, ControlResources.ObsoleteItemReplaceBy,
				ReplaceSelectedObsoleteItems, CanExecuteReplaceBy, IsReplaceByVisible);
		}

		private bool IsVisible(IEnumerable<object> items)
		{
			return true;
		}

		private bool IsReplaceByVisible(IEnumerable<object> items)
		{
			return fImportType != ImportProjectStructureType.ByRefId;
		}

		private bool CanExecuteKeep(IEnumerable<object> items)
		{
			// All returns true for an empty selection, so Keep is enabled with nothing selected
			// and then raises the event with an empty list.
			return items.All(IsValidRow);
		}

		private bool CanExecuteDelete(IEnumerable<object> items)
		{
			// IsValidRow runs first, so the cast only reaches ImportRowProjectStructure rows that
			// have an obsolete element; every selected row must also allow deletion.
			return items.All(item => IsValidRow(item) && ((ImportRowProjectStructure)item).ImportElementObsolete.AllowDelete);
		}

		private bool CanExecuteAll(IEnumerable<object> items)
		{
			// Looks at the whole grid, not the selection: the "all" actions are enabled when at
			// least one row has an obsolete element without ReplacementFor.
			return GetAllRows().Any(IsValidRow);
		}

		/// <summary>
		/// Replace by needs exactly one valid selected row plus some row in the grid that could
		/// replace it. The Count check comes before Single, so Single is never reached with another
		/// selection size.
		/// </summary>
		private bool CanExecuteReplaceBy(IEnumerable<object> items)
		{
			// Order matters: the StructureOnly check short-circuits before
			// ContainsReplacementForItems, whose switch throws for that type. Exactly one item must
			// be selected.
			return fImportType != ImportProjectStructureType.ByRefId 
			       && items.Count() == 1 && IsValidRow(items.Single()) 
			       && ContainsReplacementForItems();
		}

		private void DeleteSelectedObsoleteItems(IEnumerable<object> items)
		{
			ChangeActionStatus(items.OfType<ImportRowProjectStructure>().ToList(), ActionToObsolete.Delete);
		}
		
		private void DeleteAllObsoleteItems(IEnumerable<object> items)
		{
			// The list passed on can also hold obsolete rows that IsValidRow rejects, namely those
			// whose obsolete element has a ReplacementFor.
			ChangeAllActionStatus(FilterObsoleteRows(GetAllRows()), ActionToObsolete.Delete);
		}

		private void KeepSelectedObsoleteItems(IEnumerable<object> items)
		{
			ChangeActionStatus(items.OfType<ImportRowProjectStructure>().ToList(), ActionToObsolete.Keep);
		}

		private void KeepAllObsoleteItems(IEnumerable<object> items)
		{
			ChangeAllActionStatus(FilterObsoleteRows(GetAllRows()), ActionToObsolete.Keep);
		}

		private void ReplaceSelectedObsoleteItems(IEnumerable<object> items)
		{
			// Single cannot fail here only because CanExecuteReplaceBy allowed exactly one valid
			// row.
			ChangeActionStatus(new List<ImportRowProjectStructure> { items.OfType<ImportRowProjectStructure>().Single() }, ActionToObsolete.ReplaceBy);
		}

		private void ChangeActionStatus(List<ImportRowProjectStructure> rows, ActionToObsolete action)
		{
			OnChangingImportElementActionStatus?.Invoke(fUserControl, rows, action);
		}
		
		private void ChangeAllActionStatus(List<ImportRowProjectStructure> rows, ActionToObsolete action)
		{
			OnChangingAllImportElementActionStatus?.Invoke(fUserControl, rows, action);
		}

		private List<ImportRowProjectStructure> GetAllRows()
		{
			// The cast requires the grid's DataSource to be a sequence of
			// ImportRowProjectStructure; ToList takes a snapshot of it.
			return ((IEnumerable<ImportRowProjectStructure>)fUserControl.GridView.DataSource).ToList();
		}

		private List<ImportRowProjectStructure> FilterObsoleteRows(List<ImportRowProjectStructure> allRows)
		{
			return allRows.FindAll(row => row.ImportElementObsolete != null);
		}
		
		private bool ContainsReplacementForItems()
		{
			// A candidate is any row whose id for the current mode has status OK and no
			// ProjectProduct yet. For example, under ByTagId one row with ImportTagId.Status OK
			// and ProjectProduct null makes this true. ByRefId and any other type reach the
			// default and throw.
			switch (fImportType)
			{
				case ImportProjectStructureType.ByTagId:
					return GetAllRows().Any(row => row.ImportTagId?.Status == ImportValueStatus.OK && row.ProjectProduct == null);

				case ImportProjectStructureType.ByStructureId:
					return GetAllRows().Any(row => row.ImportStructureId?.Status == ImportValueStatus.OK && row.ProjectProduct == null);

				case ImportProjectStructureType.ByExternalRefId:
					return GetAllRows().Any(row => row.ImportExternalRefId?.Status == ImportValueStatus.OK && row.ProjectProduct == null);

				default:
					throw new NotSupportedException(fImportType.GetType().ToString());
			}
		}

		private bool IsValidRow(object item)
		{
			var row = item as ImportRowProjectStructure;
			// A row qualifies when it is an ImportRowProjectStructure, has an obsolete element,
			// and that element has no ReplacementFor set.
			return row != null && row.ImportElementObsolete != null && row.ImportElementObsolete.ReplacementFor == null;
		}
	}
}
