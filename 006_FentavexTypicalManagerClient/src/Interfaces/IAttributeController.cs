/*
 * Contract that combines the attribute base controller duties with form building, and adds the
 * wiring of attribute views. It raises a lookup-ellipsis enabling event and provides a method to
 * set up attribute view delegates for grid or tree view user controls.
 */
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Common.UI.Appearance;
using Fentavex.TypicalManager.Client.Constants;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Forms;
using Fentavex.TypicalManager.Common.UI;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraGrid.Views.Layout;
using Castle.Core.Internal;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using DevExpress.DashboardCommon;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Implementers must also provide all of IAttributeBaseController, including Dispose, and
    /// BuildForm from IFormPresenter.
    /// </summary>
    public interface IAttributeController
        : IAttributeBaseController,
        IFormPresenter
    {
        /// <summary>
        /// The event has the same name as its delegate type, EnableLookUpEllipsisEventHandler.
        /// </summary>
        event EnableLookUpEllipsisEventHandler EnableLookUpEllipsisEventHandler;

        /// <summary>
        /// Each grid overload adds one more flag: article drag and drop, then value set context
        /// menu items, then the edit filter menu item.
        /// </summary>
        void SetAttributeViewDelegates(IBaseGridUC uc);
        void SetAttributeViewDelegates(IBaseGridUC uc, bool allowArticleDragDrop);
        void SetAttributeViewDelegates(IBaseGridUC uc, bool allowArticleDragDrop, bool showValueSetContextMenuItems);
        void SetAttributeViewDelegates(IBaseGridUC uc, bool allowArticleDragDrop, bool showValueSetContextMenuItems, bool showEditFilterMenuItem);
        /// <summary>
        /// This overload takes a BaseTreeViewUC instead of a grid user control.
        /// </summary>
        void SetAttributeViewDelegates(Client.UserControls.Base.BaseTreeViewUC uc);
    }
}
