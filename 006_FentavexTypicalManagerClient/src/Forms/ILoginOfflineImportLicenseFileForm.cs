/*
 * A form, based on IFormBase and not IBaseTMForm, that raises OnImportFile and shows the license
 * file path and the license status.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Forms;

public interface ILoginOfflineImportLicenseFileForm : IFormBase
{
    event EventHandler OnImportFile;
    void SetLicenseStatusResult(string status);
    void SetLicenseFilePathValue(string value);
}
