using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

#pragma warning disable CS0618 // Type or member is obsolete
namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract for attribute rows.
  /// </summary>
  internal interface IAttributeRowProvider
  {
    /// <summary>
    /// Gets attribute rows for <see cref="IModuleBase"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForModules(IEnumerable<IModuleBase> dtList, IEnumerable<IAttributeBase> attributeList);

    /// <summary>
    /// Gets attribute rows for <see cref="IModuleBase"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForModuleValues(IEnumerable<IModuleBase> dtList, IEnumerable<IAttributeBase> attributeList);

    /// <summary>
    /// Gets attribute rows for <see cref="IModuleBase"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForModuleSettings(IEnumerable<IModuleBase> dtList, IEnumerable<IAttributeBase> attributeList);

    /// <summary>
    /// Gets attribute rows for <see cref="IModuleBase"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForModuleLinks(IEnumerable<IModuleBase> dtList, IEnumerable<IAttributeBase> attributeList);

    /// <summary>
    /// Gets attribute rows for <see cref="IProductName"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForProductNames(IEnumerable<IProductName> dtList, IEnumerable<IAttributeBase> attribute);

    /// <summary>
    /// Gets attribute rows for <see cref="IProduct"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForProducts(IEnumerable<IProduct> dtList, IEnumerable<IAttributeBase> attribute);

    /// <summary>
    /// Gets attribute rows for <see cref="IIoSymbolic"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForIoSymbols(IEnumerable<IIoSymbolic> dtList, IEnumerable<IAttributeBase> attributeList);

    /// <summary>
    /// Gets attribute rows for <see cref="IIoSignalType"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForSignalTypes(IEnumerable<IIoSignalType> dtList, IEnumerable<IAttributeBase> attributeList);

    /// <summary>
    /// Gets attribute rows for <see cref="IIoSymbolic"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForIoSymbolValues(IEnumerable<IIoSymbolic> dtList, IEnumerable<IAttributeBase> attributeList);

    /// <summary>
    /// Gets attribute rows for <see cref="IIoType"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForIoTypes(IEnumerable<IIoType> dtList, IEnumerable<IAttributeBase> attributeList);

    /// <summary>
    /// Gets attribute rows for <see cref="IIoStation"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForIoStations(IList<IIoStation> dtList, IEnumerable<IAttributeBase> attribute);

    /// <summary>
    /// Gets attribute rows for <see cref="IIoStation"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForIoStationValues(IList<IIoStation> dtList, IEnumerable<IAttributeBase> attribute);

    /// <summary>
    /// Gets attribute rows for <see cref="IIoUnitBase"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForIoUnits(IList<IIoUnitBase> dtList, IEnumerable<IAttributeBase> attribute);

    /// <summary>
    /// Gets attribute rows for <see cref="IIoUnitBase"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForIoUnitValues(IList<IIoUnitBase> dtList, IEnumerable<IAttributeBase> attribute);

    /// <summary>
    /// Gets attribute rows for <see cref="IAttributeBase"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForAttributes(IEnumerable<IAttributeBase> attributeBaseEnumerable);

    /// <summary>
    /// Gets attribute rows for <see cref="IAttributeBase"/>.
    /// </summary>
    IEnumerable<FilterValue> RowsForAttributeValues(IEnumerable<IAttributeBase> attributeBaseEnumerable);

    /// <summary>
    /// Gets a reader for the attribute rows of the specified attributes.
    /// </summary>
    FilterProperty GetAttributeRowReader(IReadOnlyCollection<IAttributeBase> attributes, string name);
  }
}
