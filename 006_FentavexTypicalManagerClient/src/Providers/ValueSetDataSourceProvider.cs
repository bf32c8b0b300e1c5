using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ninject;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Providers
{
    /// <summary>
    /// Builds a DataTable that holds only columns (no rows) for a value set's configured
    /// attributes. Each column carries a ValueSetAttributeColumnInformation in its
    /// ExtendedProperties.
    /// </summary>
    internal class ValueSetDataSourceProvider : IValueSetDataSourceProvider
    {
        public ValueSetDataSourceProvider()
        {
        }

        /// <summary>
        /// The captions come from the same schema that GetAttributeDataOfValueSet builds. Caption
        /// is never set, so DataColumn returns ColumnName, giving entries such as "Colour" or
        /// "Colour_North".
        /// </summary>
        List<string> IValueSetDataSourceProvider.GetValueSetViewerColumns(IValueSet valueSet)
        {
            return GetAttributeDataOfValueSet(valueSet).Columns
                                                       .OfType<DataColumn>()
                                                       .Select(x => x.Caption)
                                                       .ToList();
        }

        DataTable IValueSetDataSourceProvider.GetAttributeDataOfValueSet(IValueSet valueSet) => GetAttributeDataOfValueSet(valueSet);

        private DataTable GetAttributeDataOfValueSet(IValueSet valueSet)
        {
            DataTable configColumns = new DataTable("ValueSetAttributes");

            // A null value set yields a table with no columns instead of throwing.
            if (valueSet == null)
                return configColumns;

            // Columns are appended in the order of the config attributes. DataColumnCollection
            // throws DuplicateNameException if a column name repeats, for example when the same
            // attribute and manufacturer are configured twice.
            foreach (IValueSetConfigAttribute configAttribute in valueSet.Config.ValueSetConfigAttributes)
                configColumns.Columns.AddRange(CreateColumnsBasedOnConfigAttribute(configAttribute)
                    .ToArray());

            return configColumns;
        }

        private static List<DataColumn> CreateColumnsBasedOnConfigAttribute(IValueSetConfigAttribute configAttribute)
        {
            List<DataColumn> columns = new List<DataColumn>();

            // Batch and lot attributes give one column each, branch attachment field text gives
            // one column per manufacturer group link, and any other config type gives none.
            switch (configAttribute.ConfigType)
            {
                case ValueSetConfigType.BatchAttribute:
                    columns.Add(CreateColumn(configAttribute.Attribute, ValueSetConfigType.BatchAttribute));
                    break;

                case ValueSetConfigType.LotAttribute:
                    columns.Add(CreateColumn(configAttribute.Attribute, ValueSetConfigType.LotAttribute));
                    break;

                case ValueSetConfigType.BranchAttachmentFieldText:
                    // Without a manufacturer group, this config attribute contributes no columns.
                    if (configAttribute.ManufacturerGroup != null)
                        columns.AddRange(configAttribute.ManufacturerGroup.ManufacturerGroupLinks
                                                        .Select(manufacturerGroupLink =>
                                                            CreateColumn(configAttribute.Attribute,
                                                                         manufacturerGroupLink,
                                                                         ValueSetConfigType.BranchAttachmentFieldText)));
                    break;
            }

            return columns;
        }

        /// <summary>
        /// Passing a null link leaves both names empty, so the column keeps the plain attribute
        /// name and stores empty manufacturer details.
        /// </summary>
        private static DataColumn CreateColumn(IAttributeBase attribute, ValueSetConfigType valueSetConfigType)
        {
            return CreateColumn(attribute, null, valueSetConfigType);
        }

        private static DataColumn CreateColumn(IAttributeBase attribute,
                                               IManufacturerGroupLink manufacturerGroupLink,
                                               ValueSetConfigType valueSetConfigType)
        {
            string manufacturerName = string.Empty;
            string manufacturerGroupName = string.Empty;

            if (manufacturerGroupLink != null)
            {
                // A link whose manufacturer or group is null, or has a null name, falls back to an
                // empty string.
                manufacturerName = manufacturerGroupLink.Manufacturer?.Name ?? string.Empty;
                manufacturerGroupName = manufacturerGroupLink.ManufacturerGroup?.Name ?? string.Empty;
            }

            // A null attribute returns null rather than a column. Otherwise the manufacturer
            // suffix is added only when a name is known: attribute Colour with manufacturer North
            // becomes Colour_North, and without one it stays Colour.
            if (attribute == null)
                return null;

            //Column was extend with _ManufacturerName
            DataColumn column = new DataColumn
            {
                ColumnName = string.IsNullOrEmpty(manufacturerName) ?
                    attribute.Name : attribute.Name + "_" + manufacturerName
            };

            // The metadata keeps the attribute, config type and both names, so a consumer can
            // recover them from the column.
            ValueSetAttributeColumnInformation valueSetAttributeColumnInformation = new ValueSetAttributeColumnInformation(attribute,
                                                                                                                          valueSetConfigType,
                                                                                                                          manufacturerGroupName,
                                                                                                                          manufacturerName);
            // The key is the column's own name, so the metadata can be looked up through
            // ColumnName.
            column.ExtendedProperties.Add(column.ColumnName, valueSetAttributeColumnInformation);

            return column;
        }
    }
}
