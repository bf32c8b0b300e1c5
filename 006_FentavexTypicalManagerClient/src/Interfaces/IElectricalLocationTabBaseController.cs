/*
 * Internal, disposable controller for one electrical location tab: it builds its TabPage for a
 * project, supplies detail data sources for project typicals and library electrical templates,
 * reloads from a tree view collection with a save-state type, and exposes the focused tree object.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.UserControls;
using TabPage = Fentavex.TypicalManager.Client.UserControls.TabViewUC.TabPage;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	internal interface IElectricalLocationTabBaseController : IDisposable
	{
		/// <summary>
		/// Paired before and after events around unlinking tree objects, so listeners can prepare
		/// and then react.
		/// </summary>
		event EventHandler BeforeUnlinkTreeObjects;
		event EventHandler AfterUnlinkTreeObjects;
		event FocusedNodeChanged TreeListFocusedNodeChanged;
		event EventHandler AfterLinkSources;
		event AfterTreeSetCellValueEventHandler OnAfterTreeSetCellValue;

		string TabName { get; }
		string TabTag { get; }
		TreeViewTypes TreeViewTypes { get; }

		TabPage GetTabPage(IProject project);
		IEnumerable<ISelectionTypicalElectrical> GetProjectTypicalsDetailDataSource();
		IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplateDetailDataSource();
		void AddTypicalToTheAddedTypicalCollection(IEnumerable<IFentavexBase> collection);
		void Reload(ITreeViewCollection treeCollection, TreeListSaveStateType treeListSaveType);
		object GetFocusedTreeListObject();
		/// <summary>
		/// Sets a numeric value in a tree node cell for the named column.
		/// </summary>
		void SetNodeCellData(string columnName, double value);
	}
}
