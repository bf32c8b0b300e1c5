/*
 * Holds the current drawing and typical. Replacing the drawing, or disposing the context, disposes
 * the drawing held until then.
 */
using Fentavex.TypicalManager.Api.Electrical;
using System;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Support
{
    internal class CurrentSynchronizationContext : IDisposable
    {
        /// <summary>
        /// Starts as an empty-path drawing, so SetDrawing always has one to dispose.
        /// </summary>
        public TmAutoCadDrawing Drawing { get; private set; } = new TmAutoCadDrawing(string.Empty);
        public ElectricalTypical ElectricalTypical { get; set; }

        public void SetDrawing(TmAutoCadDrawing drawing)
        {
            Drawing.Dispose();
            Drawing = drawing;
        }

        public void Dispose()
        {
            Drawing.Dispose();
        }
    }
}
