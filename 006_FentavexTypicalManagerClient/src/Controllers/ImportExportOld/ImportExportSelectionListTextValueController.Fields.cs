/*
 * Keeps the language service, created on first Value access, plus a text look-up item list and a
 * list of text look-up values; both of these can be reassigned after construction.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    partial class ImportExportSelectionListTextValueController
    {
        private readonly Lazy<ILanguageService> fLanguageService;

        private AttributeLookUpItemListText fAttributeLookUpItemListText;

        private List<ITextAttributeLookUpItemValue> fTextAttributeLookUpItemValueList;
    }
}
