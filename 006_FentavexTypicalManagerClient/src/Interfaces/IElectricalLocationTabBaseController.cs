using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using TabPage = Fentavex.TypicalManager.Client.UserControls.TabViewUC.TabPage;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// A tab of the electrical location screen: the location tree of one drawing tool, with the
    /// typicals and templates its detail panels show.
    /// </summary>
    public interface IElectricalLocationTabBaseController
    {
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

        void SetNodeCellData(string columnName, double value);
    }
}
