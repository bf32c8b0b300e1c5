using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions
{
    internal abstract partial class VariantOptionUpdaterBase
    {
        /// <summary>Name of the attribute group that takes the migrated attributes.</summary>
        protected const string DESCRIPTION = "Variant options";

        /// <summary>Name of the selection list attribute made from the variants.</summary>
        protected const string VARIANT = "Variant";

        /// <summary>
        /// Marks the links of the variant attribute ({1}, class {0}) of type {2} in root library {3} to be taken over.
        /// </summary>
        protected const string SQL_QUERY_UPDATE_TAKE_OVER_VARIANT =
            "UPDATE l SET l.[TakeOver] = 1 FROM [LinkedItem] l INNER JOIN [AttributeBase] a ON a.[GlobalId] = l.[Item] " +
            "WHERE a.[ObjectType] = '{0}' AND a.[DefinitionId] = '{1}' AND l.[ItemType] = '{2}' AND l.[RootLibrary] = {3}";

        /// <summary>
        /// Marks the links of the option attributes (class {0}) of type {1} in root library {2} to be taken over.
        /// </summary>
        protected const string SQL_QUERY_UPDATE_TAKE_OVER_OPTION =
            "UPDATE l SET l.[TakeOver] = 1 FROM [LinkedItem] l INNER JOIN [AttributeBase] a ON a.[GlobalId] = l.[Item] " +
            "WHERE a.[ObjectType] = '{0}' AND l.[ItemType] = '{1}' AND l.[RootLibrary] = {2}";

        protected enum AttributeClass
        {
            LookUp,
            SelectBoolean
        }

        protected IVariantOptionMigrationService MigrationService { get; }

        protected IDataService DataService { get; set; }

        protected IVariantOptionDataExtractor DataExtractor { get; set; }

        protected IVariantOptionAttributeCreator AttributeCreator { get; set; }

        protected IVariantOptionConfigurationCreator ConfigurationCreator { get; set; }

        protected IVariantOptionDefaultValueSetter DefaultValueSetter { get; set; }

        protected IProductConfigurationOptimizer ProductConfigurationOptimizer { get; set; }
    }
}
