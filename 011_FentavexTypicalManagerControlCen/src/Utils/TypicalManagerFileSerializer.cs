/*
 * Saves control center settings to the named file by handing them to a new JsonProcessor's
 * WriteFile.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;

namespace Fentavex.TypicalManager.Utils
{
    public static class TypicalManagerFileSerializer
    {
        public static void SaveControlCenterSettings(string fileName, TypicalManagerControlCenterSettings settings)
        {
            new JsonProcessor().WriteFile(fileName, settings);
        }
    }
}
