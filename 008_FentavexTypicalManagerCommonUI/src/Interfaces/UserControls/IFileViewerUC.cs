/*
 * Contract for a persistent viewer control that shows data of a given DataType with an optional
 * file path, highlights text by variable name, and clears all data or one type.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    public interface IFileViewerUC : IPersistentUC, IBaseUC, IDisposable
    {
        bool IsDisposed { get; }
        void HighlightText(string variableName);

        void SetData(object data, string itemName, DataType dataType, string filePath = null);

        void ClearData();
        void ClearData(DataType dataType);
    }
}
