/*
 * Declares two read contracts. One returns a product configuration's values as a string-to-string
 * dictionary, a library product's names keyed by Guid and a base value worked out from a
 * configuration and an object; the other, internal one resolves the value of a typical variable
 * for a selection typical.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public interface IProductConfigurationReader
    {
        Dictionary<string, string> GetConfigurationValues(Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration.IProductConfiguration productConfiguration);
        /// <summary>
        /// Keys the names by Guid, so several names can be returned for one library product.
        /// </summary>
        IDictionary<System.Guid, string> GetLibraryProductNames(Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ILibraryProduct libraryProduct);
        string GetBaseValue(Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration.IProductConfiguration productConfiguration, Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase fentavexBase);
    }

    internal interface ITypicalValueResolver
    {
        /// <summary>
        /// Returns the value as a string for one variable of one selection typical; the interface
        /// is internal to the assembly.
        /// </summary>
        string ResolveVariableValue(ISelectionTypicalBase selectionTypical, Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ITypicalVariable typicalVariable);
    }
}
