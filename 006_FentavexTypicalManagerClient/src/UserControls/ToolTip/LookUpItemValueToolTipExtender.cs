/*
 * Adds description tooltips to the Description column of a lookup item grid, and supplies the
 * GetToolTip mapping that GuiToolTipPresenter also uses for editor popups. ExtendLookUpItemToolTip
 * subscribes DoTooltip to the grid's tooltip controller. DoTooltip hit-tests the mouse position,
 * unwraps the row and uses only the description part of GetToolTip as the tooltip text.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Extensions;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using GuiLanguage = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ToolTip
{
    internal class LookUpItemValueToolTipExtender : ILookUpItemValueToolTipExtender
    {
        public LookUpItemValueToolTipExtender()
        {
        }
        
        void ILookUpItemValueToolTipExtender.ExtendLookUpItemToolTip(IBaseGridUC baseGridUC)
        {
            ToolTipController toolTipController = baseGridUC.GridControl.ToolTipController;
            toolTipController.SetToolTipDuration(15);
            
            toolTipController.GetActiveObjectInfo += this.DoTooltip;
        }

        /// <summary>
        /// The finally block sets e.Info only when a tooltip was built, so every early return
        /// leaves the event unchanged.
        /// </summary>
        private void DoTooltip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!(e.SelectedControl is GridControl grid))
            {
                return;
            }
            ToolTipControlInfo toolTip = null;

            try
            {
                if (!(grid.GetViewAt(e.ControlMousePosition) is GridView view))
                {
                    return;
                }

                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
                // Only data cells of the column keyed by the localized Description header qualify.
                if (hitInfo.HitTest != GridHitTest.RowCell || hitInfo.Column != view.Columns[GuiLanguage.Gridheader_Description])
                {
                    return;
                }

                var toolTipTilteText = String.Empty;
                // Config DTO rows wrap the real list item, so their LookUpListItem is passed on;
                // rows of any other type get no tooltip.
                switch (view.GetRow(hitInfo.RowHandle))
                {
                    case AttributeLookUpItemValueText text:
                        // Item2 is the description; the header in Item1 is not used here.
                        toolTipTilteText = GetToolTip(text).Item2;
                        break;
                    case AttributeLookUpItemValueNumeric numeric:
                        toolTipTilteText = GetToolTip(numeric).Item2;
                        break;
                    case AttributeLookupListItemConfigDto numeric:
                        toolTipTilteText = GetToolTip(numeric.LookUpListItem).Item2;
                        break;
                    default:
                        return;
                }

                // The identifier is row handle plus field name, e.g. handle 4 and field name F
                // give "4F".
                toolTip = new ToolTipControlInfo(
                    hitInfo.RowHandle + hitInfo.Column.FieldName,
                    toolTipTilteText);
            }
            finally
            {
                if (toolTip != null)
                {
                    e.Info = toolTip;
                }
            }
        }

        /// <summary>
        /// Returns a (header, text) pair for a list item. Text and numeric items give the localized
        /// Description header with their own description, and a config DTO is unwrapped and mapped
        /// again. Anything else, including null, gives two empty strings.
        /// </summary>
        internal static (string, string) GetToolTip(ILookUpListItem item)
        {
            switch (item)
            {
                case ITextAttributeLookUpItemValue text:
                    return (GuiLanguage.Gridheader_Description, text.Description);
                case INumericAttributeLookUpItemValue numeric:
                    return (GuiLanguage.Gridheader_Description, numeric.Description);
                case AttributeLookupListItemConfigDto listItem:
                    return GetToolTip(listItem.LookUpListItem);
                default:
                    return (String.Empty, String.Empty);
            }
        }
        
    }
}
