/*
 * Carries a data record to a tooltip handler, which fills in header and body text; HasContext is
 * true only when the body text is non-null and non-empty.
 */
using System;


namespace Fentavex.TypicalManager.Common.UI.Events
{
    public class ComponentEditorToolTipEventArgs : EventArgs
    {
        public ComponentEditorToolTipEventArgs(object dataRecord)
            => DataRecord = dataRecord;

        public object DataRecord { get; private set; }
        public string ToolTipHeader { get; set; }
        public string ToolTipContext { get; set; }

        public bool HasContext => !string.IsNullOrEmpty(ToolTipContext);
    }
}
