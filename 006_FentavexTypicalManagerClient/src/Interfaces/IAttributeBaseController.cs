/*
 * Contract for attribute grid controllers: supplying field lists, refreshing value cells and
 * deciding whether attributes may be deleted. It extends IDisposable, so whoever creates an
 * implementation must dispose it.
 */
using System;
using System.Collections.Generic;
using DevExpress.DashboardCommon;
using DevExpress.DashboardWin.Commands;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeBaseController
        : IDisposable
    {
        /// <summary>
        /// A settable delegate property rather than an event, so assigning it replaces any earlier
        /// handler instead of adding one.
        /// </summary>
        DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler OnAttributeValueChanged {
            get; set;
        }

        void RefreshAllValueAsObjectCells(IBaseGridUC gridUC);
        List<GridField> GetDisplayFieldsAttributeWithValues(bool allButValueReadonly);
        List<GridField> GetDisplayFieldsAttributeWithValues(bool allButValueReadonly, bool withDerivedFromVariable);
        List<GridField> GetDisplayFieldsAttributeDetailTabs();
        /// <summary>
        /// The out flag tells the caller whether to ask the user before deleting.
        /// </summary>
        bool DoAllowDelete(List<IAttributeBase> entities, bool isValidated, out bool showDeleteQuestion);
        bool DoAllowDelete(List<IAttributeBase> entities, bool isValidated);
    }
}
