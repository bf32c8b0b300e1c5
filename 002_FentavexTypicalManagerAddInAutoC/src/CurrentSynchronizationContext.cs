using System;
using Fentavex.TypicalManager.Api.Electrical;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Controllers.Support
{
    /// <summary>
    /// Синхронизатор контекста: активный документ, корневой типовой элемент.
    /// </summary>
    internal class CurrentSynchronizationContext : IDisposable
    {
        /// <summary>
        /// Starts with an empty-path drawing so SetDrawing and Dispose can always release the
        /// current one without a null check.
        /// </summary>
        public TmAutoCadDrawing Drawing { get; private set; } = new(string.Empty);

        /// <summary>Корневой типовой объект.</summary>
        public ElectricalTypical ElectricalTypical { get; set; } = null!;

        /// <summary>Заменить активный чертёж.</summary>
        public void SetDrawing(TmAutoCadDrawing drawing)
        {
            // The previous drawing is released before being replaced; the caller passes ownership
            // of the new one to this context.
            Drawing.Dispose();
            Drawing = drawing;
        }

        public void Dispose()
        {
            Drawing.Dispose();
        }
    }
}
