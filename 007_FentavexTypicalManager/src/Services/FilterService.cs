/*
 * Builds the filter choices for a count attribute: it finds the count's main type, loads the
 * modules of that type from their provider, and for each of four module fields collects the
 * distinct non-empty values, sorted. A count with no known main type yields no choices at all.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The fields a count's filter can test on the modules it counts, each with the values the active standard's modules of that kind hold.
    /// </summary>
    internal class FilterService : IFilterService
    {
        /// <summary>
        /// Property names read by reflection from IModuleBase; each must name a string property, or
        /// the cast in GetFilterItems fails.
        /// </summary>
        private static readonly string[] Fields = { nameof(IModuleBase.Group), nameof(IModuleBase.SubGroup), nameof(IModuleBase.Name), nameof(IModuleBase.Function) };

        public IEnumerable<IFilterProperty> GetFilterItems(IFilterable filterable)
        {
            // The main type comes from an IAttributeCount, else from the DTO's subtype; when
            // neither applies GetModules gets null and returns null.
            var modules = GetModules((filterable as IAttributeCount)?.MainType ?? (filterable as AttributeDefinitionCountTypeDto)?.SubtypeDto?.CountType)?.ToList();
            if (modules == null)
                return Enumerable.Empty<IFilterProperty>();
            // Modules are listed once, but the values per field are lazy, so the reflection runs
            // each time a caller enumerates them. For example groups B, A, A and an empty one give
            // A, B.
            return Fields.Select(field => new FilterProperty(field, field, modules.Select(module => (string)typeof(IModuleBase).GetProperty(field).GetValue(module))
                .Where(value => !string.IsNullOrEmpty(value)).Distinct().OrderBy(value => value).Select(value => new FilterValue(value))));
        }

        /// <summary>
        /// Main types without a case, and null, give null.
        /// </summary>
        private static IEnumerable<IModuleBase> GetModules(AttributeCountMainType? mainType) => mainType switch
        {
            AttributeCountMainType.ModuleIo => ServiceLocator.Resolve<IModuleProvider<IModuleIo>>().GetModules(false),
            AttributeCountMainType.ModuleDocument => ServiceLocator.Resolve<IModuleProvider<IModuleDocument>>().GetModules(false),
            AttributeCountMainType.ModuleLogical => ServiceLocator.Resolve<IModuleProvider<IModuleLogical>>().GetModules(false),
            AttributeCountMainType.ModuleScada => ServiceLocator.Resolve<IModuleProvider<IModuleScada>>().GetModules(false),
            AttributeCountMainType.ModuleElectrical => ServiceLocator.Resolve<IModuleProvider<IModuleElectrical>>().GetModules(false),
            _ => null,
        };
    }
}
