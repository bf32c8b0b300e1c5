/*
 * Extends the detail controller with attribute events: library attribute property changes, node
 * reordering, removal checks, notice before nodes are deleted, and a vetoable selection-list
 * management check. It also adds RefreshViews.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;

public interface IProductConfigurationDetailsAttributeController : IProductConfigurationDetailsBaseController
{
    event EventHandler LibraryAttributePropertyChanged;
    event EventHandler AfterReorderTreeListNodes;
    event CheckCanRemoveFromConfigurationEventHandler CanRemoveElementFromConfiguration;
    /// <summary>
    /// Delivers the IType items that are about to be deleted.
    /// </summary>
    event ItemsEventHandler<IType> BeforeDeleteNodes;
    /// <summary>
    /// Uses the standard CancelEventArgs, so a subscriber can set Cancel.
    /// </summary>
    event CancelEventHandler CanManageSelectionLists;
    void RefreshViews();
}
