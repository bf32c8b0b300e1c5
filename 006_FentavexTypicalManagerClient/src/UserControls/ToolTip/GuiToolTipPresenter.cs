/*
 * Builds HTML-formatted tooltips for attribute rows in grids, tree lists and pivot grids, and
 * hooks them onto those controls' tooltip controllers. ExtendUserControl picks the controls by
 * user-control type and attaches handlers bound to a new presenter for each control. When a
 * controller asks for tooltip info, the handler hit-tests the mouse position, finds the attribute
 * under it and passes it to GetToolTipControlInfo. That call clears the presenter's single
 * StringBuilder and appends labelled sections in a fixed order, separated by blank lines.
 * Lookup-list item tooltips raised by editor controllers are delegated to
 * LookUpItemValueToolTipExtender.GetToolTip.
 */
namespace Fentavex.TypicalManager.Client.UserControls.ToolTip
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Text;

    using DevExpress.Utils;
    using DevExpress.XtraEditors.Container;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraPivotGrid;
    using DevExpress.XtraPivotGrid.Data;

    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Components.Treelist;
    using Fentavex.TypicalManager.Client.Components.FentavexPivotGrid;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Events;
    using Fentavex.TypicalManager.Common.UI.Extensions;
    using Fentavex.TypicalManager.Common.UI.Interfaces;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
    using GuiLanguage = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// Holds one reusable text buffer, so an instance builds one tooltip at a time. The internal
    /// GetToolTipControlInfo and GetAttributeValueAsObjectToolTip methods can also be called
    /// directly to get the text without hooking any control.
    /// </summary>
    internal class GuiToolTipPresenter
    {
        #region Fields

        /// <summary>
        /// Cleared at the start of every public build call and read back at its end; the Append
        /// methods test its length to decide whether a separating blank line is needed.
        /// </summary>
        private readonly StringBuilder fToolTipBuilder = new StringBuilder();

        #endregion

        #region Methods

        /// <summary>
        /// Attaches tooltip handlers to the controls of a known user control and leaves any other
        /// IBaseUC type unchanged. With expressionToolTip false, only the editor controller's
        /// lookup-value popup handler is added, and for AttributeRelationUC the pivot grid only
        /// gets its duration set.
        /// </summary>
        internal void ExtendUserControl(
            IBaseUC uc,
            bool expressionToolTip = false)
        {
            switch (uc)
            {
                case BaseGridUC baseGridUC:
                    ExtendController(baseGridUC.GridControl.ToolTipController, baseGridUC.GridController, expressionToolTip);
                    break;
                case BaseTreeViewUC baseTreeViewUC:
                    ExtendController(
                        baseTreeViewUC.GridControl.ToolTipController,
                        baseTreeViewUC.GridController,
                        expressionToolTip);
                    break;
                case AttributeRelationUC attributeRelationUC:
                    ExtendController(
                        attributeRelationUC.TreeList.DbTreeList.ToolTipController,
                        attributeRelationUC.TreeList.TreeController,
                        expressionToolTip);
                    ExtendPivotGrid(
                        attributeRelationUC.PivotGrid.FentavexPivotGrid.ToolTipController,
                        expressionToolTip);
                    break;
            }
        }

        private void ExtendController(ToolTipController controller, IEditorController editorController, bool expressionToolTip)
        {
            controller.SetToolTipDuration(15);
            // A fresh presenter for each controller gives every hooked control its own buffer, so
            // handlers of different controls never share one builder; the handlers are bound to
            // it, not to this instance.
            var factory = new GuiToolTipPresenter();

            if (expressionToolTip)
            {
                controller.GetActiveObjectInfo += factory.DoToolTipControllerGetActiveObjectInfo;
            }

            // Subscribed whatever expressionToolTip is, so lookup item descriptions still show in
            // editor popups when attribute tooltips are off.
            editorController.OnShowToolTipPopUpValue += factory.DoOnShowToolTipAttributeLookUpItemValue;
        }

        /// <summary>
        /// Pivot grids have no editor controller here, so only the optional attribute tooltip
        /// handler is attached.
        /// </summary>
        private void ExtendPivotGrid(ToolTipController controller, bool expressionToolTip)
        {
            controller.SetToolTipDuration(15);
            var factory = new GuiToolTipPresenter();

            if (expressionToolTip)
            {
                controller.GetActiveObjectInfo += factory.DoToolTipControllerGetActiveObjectInfo;
            }
        }

        private void DoOnShowToolTipAttributeLookUpItemValue(object sender, ComponentEditorToolTipEventArgs e)
        {
            // A record that is not an ILookUpListItem becomes null, which GetToolTip maps to an
            // empty header and context.
            var (toolTipHeader, toolTipContext) = LookUpItemValueToolTipExtender.GetToolTip(e.DataRecord as ILookUpListItem);
            e.ToolTipHeader = toolTipHeader;
            e.ToolTipContext = toolTipContext;
        }

        /// <summary>
        /// Routes the request by the control under the mouse; a control of any other type leaves
        /// e.Info unset, so this handler supplies no tooltip for it.
        /// </summary>
        private void DoToolTipControllerGetActiveObjectInfo(
            object sender,
            ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            switch (e.SelectedControl)
            {
                case GridControl gridControl:
                    GetGridControlActiveObjectInfo(e, gridControl);
                    break;
                case FentavexTreeList fentavexTreeList:
                    GetFentavexTreeListActiveObjectInfo(e, fentavexTreeList);
                    break;
                case FentavexPivotGrid fentavexPivotGrid:
                    GetFentavexPivotGridActiveObjectInfo(e, fentavexPivotGrid);
                    break;
            }
        }

        /// <summary>
        /// Only data cells of a GridView get a tooltip; other hit areas and views that are not
        /// GridViews return early.
        /// </summary>
        private void GetGridControlActiveObjectInfo(
            ToolTipControllerGetActiveObjectInfoEventArgs e,
            GridControl gridControl)
        {
            if (!(gridControl.GetViewAt(e.ControlMousePosition) is GridView gridView))
            {
                return;
            }

            var hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.HitTest != GridHitTest.RowCell)
            {
                return;
            }

            // Row handle plus field name gives each cell its own identifier, e.g. handle 3 in the
            // ValueAsObject column gives "3ValueAsObject".
            var toolTipIdentifier = hitInfo.RowHandle + hitInfo.Column.FieldName;

            ToolTipControlInfo toolTipControlInfo = null;
            // Every branch returns from inside try, and the finally block copies the result to
            // e.Info only when one was built, so a cell with no tooltip text leaves the event
            // untouched.
            try
            {
                // In the text-value column the tooltip describes the relation source attribute
                // rather than the row itself, but only when that source has an expression;
                // otherwise the checks below still run.
                if (hitInfo.Column == gridView.Columns[nameof(IAttributeValue.ValueAsText)])
                {
                    var attribute = gridView.GetRow(hitInfo.RowHandle) as ISelectionProductInterfaceAttribute;
                    if (attribute?.AttributeRelationSourceAttribute != null && !string.IsNullOrEmpty(attribute.AttributeRelationSourceAttribute.Expression))
                    {
                        var anchorAttribute = attribute.AttributeRelationSourceAttribute;
                        toolTipControlInfo = this.GetToolTipControlInfo(toolTipIdentifier, anchorAttribute);
                        return;
                    }
                }

                if (hitInfo.Column == gridView.Columns[nameof(IAttributeValue.ValueAsObject)])
                {
                    if (gridView.GetRow(hitInfo.RowHandle) is IAttributeBase attribute)
                    {
                        toolTipControlInfo = this.GetToolTipControlInfo(toolTipIdentifier, attribute);
                        return;
                    }
                }

                // This column is found by its localized caption, not by a field name, and applies
                // only to AttributeCount rows.
                if (hitInfo.Column == gridView.Columns.FirstOrDefault(c => c.Caption == GuiLanguage.Gridheader_AttributeType))
                {
                    if (gridView.GetRow(hitInfo.RowHandle) is AttributeCount attribute)
                    {
                        toolTipControlInfo = this.GetToolTipControlInfo(toolTipIdentifier, attribute);
                        return;
                    }
                }
            }
            finally
            {
                if (toolTipControlInfo != null)
                {
                    e.Info = toolTipControlInfo;
                }
            }
        }

        /// <summary>
        /// Only cells in the column keyed by the localized Name header are handled, and only when
        /// the node's record is an IAttributeBase.
        /// </summary>
        private void GetFentavexTreeListActiveObjectInfo(
            ToolTipControllerGetActiveObjectInfoEventArgs e,
            FentavexTreeList treeList)
        {
            var info = treeList.CalcHitInfo(e.ControlMousePosition);
            if (info.Column == null)
            {
                return;
            }

            if (info.Column == treeList.Columns[GuiLanguage.Gridheader_Name])
            {
                if (!(treeList.GetDataRecordByNode(info.Node) is IAttributeBase attribute))
                {
                    return;
                }

                // The node id is concatenated with the field name to form the identifier.
                var toolTipIdentifier = info.Node.Id + info.Column.FieldName;
                var toolTipControlInfo = this.GetToolTipControlInfo(toolTipIdentifier, attribute);
                if (toolTipControlInfo != null)
                {
                    e.Info = toolTipControlInfo;
                }
            }
        }

        /// <summary>
        /// Maps the hovered pivot cell back to a source object: the first row of the cell's
        /// drill-down data gives ListSourceRowIndex, which indexes the grid's DataSource list. A
        /// cell that aggregates several rows therefore shows the tooltip of its first row only.
        /// </summary>
        private void GetFentavexPivotGridActiveObjectInfo(
            ToolTipControllerGetActiveObjectInfoEventArgs e,
            FentavexPivotGrid pivotGrid)
        {
            var info = pivotGrid.CalcHitInfo(e.ControlMousePosition);

            var cellInfo = info.CellInfo;
            if (cellInfo == null)
            {
                return;
            }

            if (!(pivotGrid.DataSource is IList list))
            {
                return;
            }

            var drillDown = cellInfo.CreateDrillDownDataSource();

            if (drillDown[0]?.ListSourceRowIndex == null)
            {
                return;
            }

            // A list entry that is not an IAttributeBase becomes null, which yields empty text and
            // so no tooltip.
            var attribute = list[drillDown[0].ListSourceRowIndex] as IAttributeBase;

            // Row and column index of the cell, e.g. row 2, column 5 gives "2, 5".
            var toolTipIdentifier = $"{info.CellInfo.RowIndex}, {info.CellInfo.ColumnIndex}";
            var toolTipControlInfo = this.GetToolTipControlInfo(toolTipIdentifier, attribute);
            if (toolTipControlInfo != null)
            {
                e.Info = toolTipControlInfo;
            }
        }

        /// <summary>
        /// Returns null for empty text so callers can skip setting e.Info; HTML is enabled because
        /// the section headers use &lt;b&gt; tags.
        /// </summary>
        internal ToolTipControlInfo GetToolTipControlInfo(string toolTipIdentifier, IAttributeBase attribute)
        {
            var toolTip = this.GetAttributeValueAsObjectToolTip(attribute);

            if (String.IsNullOrEmpty(toolTip))
            {
                return null;
            }

            return new ToolTipControlInfo(toolTipIdentifier, toolTip) { AllowHtmlText = DefaultBoolean.True };
        }

        internal string GetAttributeValueAsObjectToolTip(IAttributeBase attribute)
        {
            this.fToolTipBuilder.Clear();
            this.GetAttributeValueAsObjectToolTip(attribute, attribute);

            return this.fToolTipBuilder.ToString();
        }
        
        /// <summary>
        /// Descriptive sections come from the configuration attribute's Definition, while the
        /// lookup-item description comes from the configuration attribute itself; a null argument
        /// or a null Definition gives an empty string.
        /// </summary>
        internal string GetAttributeValueAsObjectToolTip(IProductConfigurationAttributeBase configAttribute)
        {
            this.fToolTipBuilder.Clear();
            this.GetAttributeValueAsObjectToolTip(configAttribute?.Definition, (IAttributeBase)configAttribute);

            return this.fToolTipBuilder.ToString();
        }

        /// <summary>
        /// The call order sets the layout: original and current values first, then description,
        /// selected list item description, filter, expression, and at most one not-allowed warning.
        /// A null baseAttribute produces nothing.
        /// </summary>
        private void GetAttributeValueAsObjectToolTip(IAttributeBase baseAttribute, IAttributeBase valueAttribute)
        {
            if (baseAttribute == null)
            {
                return;
            }

            this.AppendExpressionOriginalValueTooltip(baseAttribute);
            this.AppendDescriptionTooltip(baseAttribute);
            this.AppendLookUpListDescription(valueAttribute);
            this.AppendFilterTooltip(baseAttribute);
            this.AppendExpressionTooltip(baseAttribute);
            this.AppendNotAllowedValue(baseAttribute);
        }

        private void AppendDescriptionTooltip(IAttributeBase attribute)
        {
            if (String.IsNullOrEmpty(attribute.Description))
            {
                return;
            }

            this.AppendEmptyLineWhenNotEmpty();

            fToolTipBuilder.AppendLine($"<b>{GuiLanguage.Gridheader_Attribute} {GuiLanguage.Gridheader_Description.ToLower()}</b>");
            fToolTipBuilder.AppendLine(attribute.Description);
        }

        /// <summary>
        /// Only lookup attributes whose current value object is a list item add a section; any
        /// other value, or a non-lookup attribute, adds nothing.
        /// </summary>
        private void AppendLookUpListDescription(IAttributeBase attribute)
        {
            if (!(attribute is IAttributeLookUp attributeLookUp))
            {
                return;
            }

            this.AppendLookUpListDescription(attributeLookUp.ValueAsObject as ILookUpListItem);
        }

        private void AppendLookUpListDescription(ILookUpListItemBase lookUpListItem)
        {
            if (lookUpListItem == null || String.IsNullOrEmpty(lookUpListItem.Description))
            {
                return;
            }

            this.AppendEmptyLineWhenNotEmpty();

            fToolTipBuilder.AppendLine($"<b>{GuiLanguage.Menu_Library_SelectionList} {GuiLanguage.Gridheader_Description.ToLower()}</b>");
            fToolTipBuilder.AppendLine(lookUpListItem.Description);
        }

        /// <summary>
        /// Appears only when the raw FilterString is non-empty, but shows the
        /// UserFriendlyFilterString form.
        /// </summary>
        private void AppendFilterTooltip(IAttributeBase attribute)
        {
            if (!(attribute is IFilterable filterable) || String.IsNullOrEmpty(filterable.FilterString))
            {
                return;
            }

            this.AppendEmptyLineWhenNotEmpty();
            fToolTipBuilder.AppendLine($"<b>{GuiLanguage.Caption_FilterString}</b>");
            fToolTipBuilder.AppendLine(filterable.UserFriendlyFilterString);
        }

        /// <summary>
        /// For attributes driven by an expression, shows the stored original value beside the
        /// current value.
        /// </summary>
        private void AppendExpressionOriginalValueTooltip(IAttributeBase attribute)
        {
            if (String.IsNullOrEmpty(attribute.Expression))
            {
                return;
            }

            this.AppendEmptyLineWhenNotEmpty();
            fToolTipBuilder.AppendLine($"<b>Original value:</b> {attribute.ValueOriginal}");
            fToolTipBuilder.AppendLine($"<b>Value:</b> {attribute.ValueAsObject}");
        }

        private void AppendExpressionTooltip(IAttributeBase attribute)
        {
            if (String.IsNullOrEmpty(attribute.Expression))
            {
                return;
            }

            this.AppendEmptyLineWhenNotEmpty();
            fToolTipBuilder.AppendLine("<b>Expression</b>");
            fToolTipBuilder.AppendLine(attribute.Expression);
        }

        /// <summary>
        /// The lookup checks use the relation's value attribute when one exists, else the attribute
        /// itself, while the warning text quotes the outer attribute's ValueAsText. The checks run
        /// in the order expression, relation, value set, and the first match ends the method, so at
        /// most one warning is added.
        /// </summary>
        private void AppendNotAllowedValue(IAttributeBase attribute)
        {
            var valueAttribute = attribute?.AttributeRelationValueAttribute ?? attribute;
            if (!(valueAttribute is IAttributeLookUp attributeLookUp))
            {
                return;
            }

            if (this.IsNotAllowedExpressionToolTip(attribute, attributeLookUp))
            {
                this.AppendEmptyLineWhenNotEmpty();
                fToolTipBuilder.AppendLine($"<b>Value from Expression</b>");
                fToolTipBuilder.AppendLine(GuiLanguage.Warning_ValueFromExpressionNotAllowed(attribute.ValueAsText));
                return;
            }

            if (this.IsNotAllowedRelationToolTip(attribute, attributeLookUp))
            {
                this.AppendEmptyLineWhenNotEmpty();
                fToolTipBuilder.AppendLine($"<b>Value from Attribute relation</b>");
                fToolTipBuilder.AppendLine(GuiLanguage.Warning_ValueFromAttributeRelationNotAllowed(attribute.ValueAsText));
                return;
            }

            if (this.IsNotAllowedValueSetToolTip(attribute, attributeLookUp))
            {
                this.AppendEmptyLineWhenNotEmpty();
                fToolTipBuilder.AppendLine($"<b>Value from Value set</b>");
                fToolTipBuilder.AppendLine(GuiLanguage.Warning_ValueFromValueSetNotAllowed(attribute.ValueAsText));
            }
        }

        /// <summary>
        /// True when an expression is set and it produced display text (or the empty-value rule
        /// below applies), yet no list item object was resolved. Example: Expression set,
        /// ValueAsText "X" and ValueAsObject null gives true; the same with ValueAsObject set gives
        /// false.
        /// </summary>
        private bool IsNotAllowedExpressionToolTip(IAttributeBase attribute, IAttributeLookUp attributeLookUp)
        {

            if (!String.IsNullOrEmpty(attribute.Expression))
            {
                if (!String.IsNullOrEmpty(attribute.ValueAsText) || this.ContainsNotAllowedEmptyValue(attributeLookUp))
                {
                    return attribute.ValueAsObject == null;
                }
            }

            return false;
        }
        /// <summary>
        /// Flags a value that comes from a relation not of value type and is not among the
        /// currently allowed list items.
        /// </summary>
        private bool IsNotAllowedRelationToolTip(IAttributeBase attribute, IAttributeLookUp attributeLookUp)
        {
            return attribute.HasRelation
                   && !attribute.IsValueRelationType()
                   && !attributeLookUp.AllowedLookUpListItems.Contains(attributeLookUp.ValueAsObject);
        }
        /// <summary>
        /// The same membership test as for relations, applied to attributes that have a value set
        /// of the checked type.
        /// </summary>
        private bool IsNotAllowedValueSetToolTip(IAttributeBase attribute, IAttributeLookUp attributeLookUp)
        {
            return attribute.HasValueSet()
                   && attribute.HasValueSetType()
                   && !attributeLookUp.AllowedLookUpListItems.Contains(attributeLookUp.ValueAsObject);
        }

        /// <summary>
        /// Covers an expression that is exactly the empty-string literal '': true when the list
        /// holds an empty value but no allowed item has empty text, so an empty result counts as
        /// not allowed even though ValueAsText is empty.
        /// </summary>
        private bool ContainsNotAllowedEmptyValue(IAttributeLookUp alu)
        {
            if (alu.Expression == "''" && alu.LookUpList.ListValues.Contains(String.Empty))
            {
                return !alu.AllowedLookUpListItems.Select(x => x.Text).Contains(String.Empty);
            }
            return false;
        }

        /// <summary>
        /// Puts a blank line between sections but never before the first one.
        /// </summary>
        private void AppendEmptyLineWhenNotEmpty()
        {
            if (this.fToolTipBuilder.Length > 0)
            {
                this.fToolTipBuilder.AppendLine();
            }
        }
        #endregion
    }
}
