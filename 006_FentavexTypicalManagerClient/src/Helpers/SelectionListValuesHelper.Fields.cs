/*
 * Holds the attribute lookup service lazily, so the service is created only when Value is first
 * read.
 */
using System;
using API = Fentavex.TypicalManager;

namespace Fentavex.TypicalManager.Client.Helpers
{
    public sealed partial class SelectionListValuesHelper
    {
        private readonly Lazy<API.IAttributeLookUpService> fAttributeLookupService;
    }
}
