/*
 * Computes grid row heights and tree node heights for columns that show configuration tokens. A
 * cell holds comma-separated token keys. These are resolved to display names through the
 * composition provider, and the measured widths plus fixed padding are summed. The row gets double
 * height when the sum exceeds the column's visible width, and single height otherwise. Both event
 * paths funnel into one width-based overload. Text is measured on a Graphics built once from a 1x1
 * bitmap.
 */
using Castle.Core.Internal;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Client.Helpers
{
    public sealed partial class RowHeightCalculator : IRowHeightCalculator
    {
        /// <summary>
        /// Each token adds its text width plus 17, and 14 is added once per row. Two tokens
        /// measuring 40 and 60 give 14 + 57 + 77 = 148, which exceeds a 120-wide column and so
        /// doubles the height.
        /// </summary>
        private const int TOKEN_GROWING_WIDTH = 17;
        private const int TOKEN_STATIC_WIDTH = 14;
        private const char TOKEN_SEPARATOR = ',';

        private readonly int fTokenSingleRowHeight;
        /// <summary>
        /// Both heights equal the default font height plus 5. fRowHeight is the fallback used when
        /// no matching column is visible.
        /// </summary>
        private readonly int fRowHeight;
        private readonly Graphics fGraphics;

        public RowHeightCalculator(IProductConfigurationCompositionProvider compositionProvider)
        {
            fTokenSingleRowHeight = AppearanceObject.DefaultFont.Height + 5; //GridView requires a bit more height for caption renderings;
            fRowHeight = AppearanceObject.DefaultFont.Height + 5; //GridView requires a bit more height for caption renderings;
            fGraphics = Graphics.FromImage(new Bitmap(1, 1));

            compositionProvider.ArgumentNotNull(nameof(IProductConfigurationCompositionProvider));
            fCompositionProvider = compositionProvider;
        }

        /// <summary>
        /// Only visible columns whose FieldName equals fieldName count. If several match, the loop
        /// overwrites rowHeight each time, so the last column's height wins.
        /// </summary>
        void IRowHeightCalculator.CalculateRowHeight(
            object sender,
            RowHeightEventArgs e,
            IProductConfiguration productConfiguration,
            string fieldName)
        {
            // When the sender is not a FentavexGridView, this returns before setting e.RowHeight,
            // so the event keeps the height it came with.
            var rowHeight = fRowHeight;

            if (!(sender is FentavexGridView fentavexGridView))
            {
                return;
            }

            foreach (var column in fentavexGridView.Columns.Where(c => c.FieldName == fieldName && c.Visible))
            {
                var editValue = fentavexGridView.GetRowCellValue(e.RowHandle, column)?.ToString();

                rowHeight = GetNodeHeightOfColumn(editValue, column, productConfiguration);
            }

            e.RowHeight = rowHeight;
        }

        /// <summary>
        /// Same approach for a TreeList, but with the field name fixed to "ConfigurationTokens". A
        /// sender that is not a TreeList leaves e.NodeHeight unchanged.
        /// </summary>
        void IRowHeightCalculator.CalculateNodeHeight(
            object sender,
            CalcNodeHeightEventArgs e,
            IProductConfiguration productConfiguration)
        {
            var nodeHeight = fRowHeight;

            if (!(sender is TreeList treeList))
            {
                return;
            }

            foreach (var column in treeList.Columns.Where(c => c.FieldName == "ConfigurationTokens" && c.Visible))
            {
                nodeHeight = GetNodeHeightOfColumn(e, column, productConfiguration);
            }

            e.NodeHeight = nodeHeight;
        }

        private int GetNodeHeightOfColumn(
            string editValue,
            GridColumn column,
            IProductConfiguration productConfiguration)
            => GetNodeHeightOfColumn(editValue, productConfiguration, column.VisibleWidth);

        private int GetNodeHeightOfColumn(CalcNodeHeightEventArgs e,
            TreeListColumn column,
            IProductConfiguration productConfiguration)
            => GetNodeHeightOfColumn(e.Node.GetValue(column.FieldName)?.ToString() ?? string.Empty, productConfiguration, column.VisibleWidth);

        /// <summary>
        /// Falls back to single height in three cases: the cell is blank, the provider yields no
        /// names, or none of the cell's keys are known.
        /// </summary>
        private int GetNodeHeightOfColumn(string editValue, IProductConfiguration productConfiguration, int visibleColumnWidth)
        {
            if (string.IsNullOrWhiteSpace(editValue))
            {
                return fTokenSingleRowHeight;
            }

            var tokenNames = fCompositionProvider.GetAllCompositionNames(productConfiguration);
            if (tokenNames.IsNullOrEmpty())
            {
                return fTokenSingleRowHeight;
            }

            var nodeTokenNames = GetNodeTokenNames(tokenNames, editValue);
            if (nodeTokenNames.IsNullOrEmpty())
            {
                return fTokenSingleRowHeight;
            }

            double rowWidth = TOKEN_STATIC_WIDTH;

            foreach (var name in nodeTokenNames)
            {
                var stringSize = fGraphics.MeasureString(name, AppearanceObject.DefaultFont);

                rowWidth += stringSize.Width;
                rowWidth += TOKEN_GROWING_WIDTH;
            }

            // Only two outcomes exist, so a row never grows past double height, however far the
            // tokens overflow.
            return rowWidth > visibleColumnWidth ? fTokenSingleRowHeight * 2 : fTokenSingleRowHeight;
        }

        /// <summary>
        /// Example: the value "A, B,X" with {A: Alpha, B: Beta} yields [Alpha, Beta]. Unknown keys
        /// are dropped and repeated keys are kept.
        /// </summary>
        private string[] GetNodeTokenNames(IDictionary<string, string> allTokens, string nodeValues)
        {
            if (string.IsNullOrWhiteSpace(nodeValues) || allTokens.IsNullOrEmpty())
            {
                return Array.Empty<string>();
            }
            
            return nodeValues
                .Split(TOKEN_SEPARATOR)
                .Select(x => x.Trim())
                .Where(allTokens.ContainsKey)
                .Select(x => allTokens[x])
                .ToArray();
        }
    }
}
