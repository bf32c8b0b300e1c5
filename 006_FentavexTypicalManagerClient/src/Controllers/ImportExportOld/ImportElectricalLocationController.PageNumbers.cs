using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    internal partial class ImportElectricalLocationController
    {
        /// <summary>
        /// A template's page number must be filled in; the message says what is wrong otherwise.
        /// </summary>
        private static bool IsCorrectPageNumber(string pageNumber, out string message)
        {
            message = string.IsNullOrWhiteSpace(pageNumber) ? Resources.Input_RequiredField : null;
            return message == null;
        }
    }
}
