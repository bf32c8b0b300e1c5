/*
 * Keeps the value set viewer controller's column information by string key, its view and its two
 * services. The dictionary reference is readonly, but its entries can still change.
 */
namespace Fentavex.TypicalManager.Client.Controllers;

using System.Collections.Generic;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.Client.Interfaces;

internal partial class ValueSetViewerController
{
    private readonly Dictionary<string, ValueSetAttributeColumnInformation> fColumnInformationDictionary;

    private IValueSetAttributeValuesUC fValueSetUC;

    private IValueSetService ValueSetService { get; }

    private IValueSetDataSourceProvider ValueSetDataSourceProvider { get; }
}
