/*
 * Holds a lazily created language service, built on first Value access.
 */
using System;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Builders
{
    public partial class SelectionListDisplayFieldsBuilder
    {
        private readonly Lazy<ILanguageService> fLanguageService;
    }
}
