/*
 * Nests two delegate types: one shows or hides empty columns in a grid user control, and one
 * returns filter text for an import value status.
 */
using System;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.UserControls.Base;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public class ValidateImportByUserDelegate
    {
        public delegate void ShowEmptyColumns(BaseGridUC view, Boolean visible);
        public delegate String GetFilterText(ImportValueStatus status);
    }
}
