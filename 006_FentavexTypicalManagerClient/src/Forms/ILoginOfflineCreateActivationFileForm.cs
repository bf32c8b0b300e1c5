/*
 * A form step that raises OnCreateFile to create a license activation file and exposes Next.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Client.Events;

namespace Fentavex.TypicalManager.Client.Forms;

public interface ILoginOfflineCreateActivationFileForm : IBaseTMForm
{
    event CreateLicenseFileHandler OnCreateFile;
    void Next();
}
