/*
 * Nests a delegate type for parameterless actions that return a Boolean result.
 */
using System;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public class ImportDelegate
    {
        public delegate Boolean ActionHandler();
    }

}
