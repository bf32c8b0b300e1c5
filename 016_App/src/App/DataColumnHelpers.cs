/*
 * Provides a singleton whose method turns a DataColumn into text taken from its caption, plus a
 * static Func field that stays null until something assigns it.
 */
using System;
using System.Data;

namespace App
{
    public static class DataColumnHelpers
    {
        [Serializable]
        private sealed class ColumnCaptionSelector
        {
            public static readonly ColumnCaptionSelector instance = new ColumnCaptionSelector();
            public static Func<DataColumn, string> selector;
            internal string GetCaption(DataColumn column) {
                // Passes the column caption through StringSplitter.CutSearchText.
                return StringSplitter.CutSearchText(column.Caption);
            }
        }
    }
}
