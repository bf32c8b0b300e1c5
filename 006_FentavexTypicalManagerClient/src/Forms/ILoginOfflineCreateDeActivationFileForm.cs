using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Forms;

/// <summary>
/// Offline deactivation steps: subscribers handle both creating the file and finishing.
/// </summary>
public interface ILoginOfflineCreateDeActivationFileForm: IBaseTMForm
{
    /// <summary>
    /// This event is used to let the domain controller create the license file
    /// </summary>
    event EventHandler OnCreateDeactivationFile;

    /// <summary>
    /// This event is used to finish
    /// </summary>
    event EventHandler OnFinish;
}
