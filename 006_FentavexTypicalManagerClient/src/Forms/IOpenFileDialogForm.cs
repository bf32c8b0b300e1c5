/*
 * A disposable open-file dialog with a settable filter, shown modally, exposing either one file
 * name or several.
 */
using System;

namespace Fentavex.TypicalManager.Client.Forms;

public interface IOpenFileDialogForm : IDisposable
{
    string[] FileNames { get; }

    string Filter { get; set; }

    string FileName { get; }

    bool ShowDialogIsOk();
}
