/*
 * Builds a window title from the form kind given at construction. Only the import and export IO
 * panel forms are handled, and any other value throws.
 */
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal class TypicalManagerTitleBuilder
    {
        private readonly TmForms fTmForm;

        private const string ImportFormName = "Import";

        private const string ExportFormName = "Export";

        /// <summary>
        /// Initializes a new instance of the <see cref="TypicalManagerTitleBuilder"/> class.
        /// </summary>
        /// <param name="tmForm">TM form.</param>
        public TypicalManagerTitleBuilder(TmForms tmForm)
        {
            fTmForm = tmForm;
        }

        internal string GetTitle()
        {
            // Only the panel name is translated; the Import and Export prefixes are literal. For
            // example, ImportIoPanel gives "Import " followed by the translation of
            // Menu_Project_IoPanel. Any other TmForms value raises FunctionalException.
            switch (fTmForm)
            {
                case TmForms.ImportIoPanel:
                    return $"{ImportFormName} {"Menu_Project_IoPanel".TranslateMenu()}";
                case TmForms.ExportIoPanel:
                    return $"{ExportFormName} {"Menu_Project_IoPanel".TranslateMenu()}";
                default:
                    throw new FunctionalException($"Unknown TM Form {fTmForm}");
            }
        }
    }
}
