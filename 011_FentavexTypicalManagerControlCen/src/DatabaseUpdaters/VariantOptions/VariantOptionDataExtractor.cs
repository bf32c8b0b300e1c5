/*
 * Loads the variant and option data for one company standard from the database into a single
 * VariantOptionMigrationDto. Each Get method builds a SQL SELECT as text, runs it through the
 * query executor on the shared UnitOfWork, and turns each result row into an entity that is added
 * to a list on the DTO. The steps must run in the fixed order of GetDataFromDataStore. The later
 * queries filter on the Oids of variants and variant options that the earlier steps have already
 * put into the DTO. Options and attribute names are filtered directly by the company standard's
 * Oid.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions;

internal sealed class VariantOptionDataExtractor : IVariantOptionDataExtractor
{
        /// <summary>
        /// Both dependencies are checked for null before they are stored, so every later query can
        /// use them without further checks.
        /// </summary>
        public VariantOptionDataExtractor( UnitOfWork session,
                                           IQueryExecutor queryExecutor )
        {
            this.Guard().Against.Null( session, nameof( UnitOfWork ) );
            this.Guard().Against.Null( queryExecutor, nameof( IQueryExecutor ) );

            this.UnitOfWork   = session;
            this.QueryExecutor = queryExecutor;
        }

        private UnitOfWork UnitOfWork { get; }
        private IQueryExecutor QueryExecutor { get; }

        /// <summary>
        /// Only companyStandard is null-checked here; libraryProducts goes straight to the DTO and
        /// is not used by any query in this class.
        /// </summary>
        VariantOptionMigrationDto IVariantOptionDataExtractor.GetDataFromDataStore( ICompanyStandard                  companyStandard,
                                                                                    IEnumerable<ILibraryProduct> libraryProducts  )
        {
            this.Guard().Against.Null( companyStandard, nameof( ICompanyStandard ) );

            VariantOptionMigrationDto variantOptionMigrationDto = new( companyStandard, libraryProducts );
                                      // Order matters: GetVariantOptionValues reads dto.Variants
                                      // and dto.VariantOptions, GetSelectedVariants reads
                                      // dto.Variants, and GetSelectedOptions reads
                                      // dto.VariantOptions, so moving a call earlier would make
                                      // its IN list miss rows.
                                      GetOptions( variantOptionMigrationDto );
                                      GetVariants( variantOptionMigrationDto );
                                      GetVariantOptions( variantOptionMigrationDto );
                                      GetVariantOptionValues( variantOptionMigrationDto );
                                      GetSelectedVariants( variantOptionMigrationDto );
                                      GetSelectedOptions( variantOptionMigrationDto );
                                      GetAttributeNames( variantOptionMigrationDto );

            return variantOptionMigrationDto;
        }

        private void GetOptions(VariantOptionMigrationDto dto)
        {
            // The names serve both as column names and, in the same order, as the layout that
            // OptionME receives for reading each row's values.
            var propsToSelect = new List<string>() { "Oid", "GlobalId", nameof(OptionME.CompanyStandard), "OwnerDefinitionId", "Name", "Description"};

            var selectPropsString = SelectPropertiesListToString( propsToSelect );

            var query = selectPropsString + $" FROM [dbo].[Option] WHERE [{nameof( OptionME.CompanyStandard )}] = {dto.CompanyStandard.Oid}";

            var selectedData = QueryExecutor.ExecuteQuery(UnitOfWork, query);

            // Only the first result set is read; the rows are in the column order of
            // propsToSelect.
            var opts = selectedData.ResultSet[0].Rows;

            foreach ( var r in opts )
            { 
                dto.Options.Add(  new OptionME( dto, r, propsToSelect ) );
            }

        }

        private void GetVariantOptions(VariantOptionMigrationDto dto)
        {
            const string variantOptionAlias = "variantOption";
            const string variantBaseAlias = "variantBase";
            #region query
            // Each tuple is (table alias, column). The Oid, Option and Variant columns come from
            // VariantOption, and the rest come from the shared VariantBase row with the same OID.
            var propsToSelect = new List<(string, string)>() {
                                                                 ( variantOptionAlias, "Oid" ), ( variantOptionAlias, nameof(VariantOptionME.Option) ), ( variantOptionAlias, nameof(VariantOptionME.Variant) ),
                                                                 ( variantBaseAlias, nameof(VariantOptionME.Selected) ), ( variantBaseAlias, "IsRoot" ), ( variantBaseAlias, nameof(VariantBaseME.SequenceNumber) ), ( variantBaseAlias, nameof(OptionME.Description) ), ( variantBaseAlias, "GlobalId" )
            };
            // ReSharper disable StringLiteralTypo
            var selectPropsString = SelectPropertiesListToString( propsToSelect );

            // The join to Option is only there for the filter: the unqualified CompanyStandard
            // column is the one the Option table carries (see GetOptions), so variant options are
            // selected through their option's company standard.
            var query = selectPropsString + $" FROM [dbo].[VariantOption] {variantOptionAlias}" +
                        $" INNER JOIN [dbo].[VariantBase] {variantBaseAlias} ON " + variantBaseAlias + ".OID =  " + variantOptionAlias + $".OID" +
                        $" INNER JOIN [dbo].[Option] defOption ON defOption.OID =  " + variantOptionAlias + $".[{nameof(VariantOptionME.Option)}]" +
                        $" WHERE [{nameof( OptionME.CompanyStandard )}] = {dto.CompanyStandard.Oid}";
            // ReSharper restore StringLiteralTypo
            #endregion

            var selectedData = QueryExecutor.ExecuteQuery( UnitOfWork, query );

            // The aliases are dropped and only column names are kept, in SELECT order, because the
            // entity constructor matches values by position.
            var allPropertyNames = propsToSelect.Select( x => x.Item2 ).ToList();

            var variants = selectedData.ResultSet[0].Rows;

            foreach ( var r in variants )
            {
                dto.VariantOptions.Add( new VariantOptionME( dto, r, allPropertyNames ) );
            }
        }

        private void GetVariants(VariantOptionMigrationDto dto)
        {
            const string variantAlias = "variant";
            const string variantBaseAlias = "variantBase";
            #region query
            // Variants take Oid and LibraryProduct from the Variant table and the remaining
            // columns from VariantBase.
            var propsToSelect = new List<(string, string)>() {
                                                                 ( variantAlias, "Oid" ), ( variantAlias, nameof(VariantME.LibraryProduct) ),
                                                                 ( variantBaseAlias, nameof(VariantME.Name) ), ( variantBaseAlias, nameof(VariantME.Selected) ), ( variantBaseAlias, "IsRoot" ), ( variantBaseAlias, nameof(VariantBaseME.SequenceNumber) ), ( variantBaseAlias, nameof(OptionME.Description) ), ( variantBaseAlias, "GlobalId" )
            };
            // ReSharper disable StringLiteralTypo
            var selectPropsString = SelectPropertiesListToString( propsToSelect );

            // Variant has no company standard column, so the chain goes Variant to LibraryProduct
            // to the Library row whose GlobalId equals the product's RootLibraryId, and that
            // Library row's OID must be the company standard's Oid.
            var query = selectPropsString + $" FROM [dbo].[Variant] {variantAlias}" +
                        $" INNER JOIN [dbo].[VariantBase] {variantBaseAlias} ON " + variantBaseAlias + ".OID =  " + variantAlias + $".OID" +
                        $" INNER JOIN [dbo].[LibraryProduct] libProduct on " + variantAlias + ".LibraryProduct" + " = " + "libProduct.OID"+
                        $" INNER JOIN [dbo].[Library] companyStandard on companyStandard.GlobalId" + " = " + "libProduct.RootLibraryId" +
                        $" WHERE companyStandard.[OID] = {dto.CompanyStandard.Oid}";
            // ReSharper restore StringLiteralTypo
            #endregion

            var selectedData = QueryExecutor.ExecuteQuery(UnitOfWork, query);

            var allPropertyNames = propsToSelect.Select(x => x.Item2).ToList();

            var variants = selectedData.ResultSet[0].Rows;

            foreach (var r in variants)
            {
                dto.Variants.Add(new VariantME(dto, r, allPropertyNames));
            }
        }

        private void GetVariantOptionValues( VariantOptionMigrationDto dto )
        {
            var allPropertyNames = new List<string>() { "Oid", "GlobalId", nameof(VariantOptionValueME.VariantBase), nameof(VariantOptionValueME.ItemGuid), nameof(VariantOptionValueME.ItemType), nameof(VariantOptionValueME.ItemOid) };

            // Variant and variant option Oids are combined because both kinds are VariantBase rows
            // that can own values. For example, variants 5 and 7 plus option 9 give the list 5, 7,
            // 9, which is then split by ToBatch into groups, with one query per group.
            foreach ( var idsToSelectValuesOf in dto.Variants.Select(x=> x.Oid).Concat(dto.VariantOptions.Select( x=> x.Oid )).ToList().ToBatch() )
            {
                var selectPropsString = SelectPropertiesListToString( allPropertyNames );

                // Each group is written inline as a comma-separated list, for example "IN (5, 7,
                // 9)".
                var query = selectPropsString + $" FROM [dbo].[VariantOptionValue] WHERE [{nameof(VariantOptionValueME.VariantBase)}] IN ({string.Join(", ", idsToSelectValuesOf)})";

                var selectedData = QueryExecutor.ExecuteQuery( UnitOfWork, query );

                var rows = selectedData.ResultSet[0].Rows;

                foreach ( var r in rows )
                {
                    dto.VariantOptionValues.Add( new VariantOptionValueME( dto, r, allPropertyNames ) );
                }
            }
        }

        private void GetSelectedVariants( VariantOptionMigrationDto dto )
        {
            var allPropertyNames = new List<string>() { "Oid", "GlobalId", nameof(SelectedVariantME.SelectedVariantId), nameof(SelectedVariantME.InstanceProduct) };

            // Only variant Oids are used here, so this step depends on GetVariants having filled
            // dto.Variants.
            foreach ( var idsToSelectValuesOf in dto.Variants.Select(x=> x.Oid).ToList().ToBatch() )
            {
                var selectPropsString = SelectPropertiesListToString( allPropertyNames );

                // A SelectedVariant row is kept when its SelectedVariantId is one of the loaded
                // variant Oids.
                var query = selectPropsString + $" FROM [dbo].[SelectedVariant] WHERE [{nameof(SelectedVariantME.SelectedVariantId)}] IN ({string.Join(", ", idsToSelectValuesOf)})";

                var selectedData = QueryExecutor.ExecuteQuery( UnitOfWork, query );

                var rows = selectedData.ResultSet[0].Rows;

                foreach ( var r in rows )
                {
                    dto.SelectedVariants.Add( new SelectedVariantME( dto, r, allPropertyNames ) );
                }
            }
        }

        private void GetSelectedOptions( VariantOptionMigrationDto dto )
        {
            var allPropertyNames = new List<string>() { "Oid", "GlobalId", nameof(SelectedVariantOptionME.SelectedVariantOptionId), nameof(SelectedVariantOptionME.SelectedVariant) };

            // Only variant option Oids are used, taken from the list GetVariantOptions filled.
            foreach ( var idsToSelectValuesOf in dto.VariantOptions.Select(x=> x.Oid).ToList().ToBatch() )
            {
                var selectPropsString = SelectPropertiesListToString( allPropertyNames );

                var query = selectPropsString + $" FROM [dbo].[SelectedVariantOption] WHERE [{nameof(SelectedVariantOptionME.SelectedVariantOptionId)}] IN ({string.Join(", ", idsToSelectValuesOf)})";

                var selectedData = QueryExecutor.ExecuteQuery( UnitOfWork, query );

                var rows = selectedData.ResultSet[0].Rows;

                foreach ( var r in rows )
                {
                    dto.SelectedOptions.Add( new SelectedVariantOptionME( dto, r, allPropertyNames ) );
                }
            }
        }

        private void GetAttributeNames( VariantOptionMigrationDto dto )
        {
            // Only root attributes of this company standard are read, and only their Name and
            // CadFieldName columns.
            var query = $"SELECT [Name], [CadFieldName] FROM [dbo].[AttributeBase] WHERE CompanyStandard = {dto.CompanyStandard.Oid} AND IsRoot = 1 ";

            var selectedData = QueryExecutor.ExecuteQuery(UnitOfWork, query);

            var rows = selectedData.ResultSet[0].Rows;

            foreach (var r in rows)
            {
                // Values[0] and Values[1] follow the SELECT order, Name then CadFieldName, so the
                // two lists stay index-aligned row by row.
                dto.ExistingAttributeNames.Add(r.Values[0].SafeCastToString());
                dto.ExistingAttributeCadFieldNames.Add( r.Values[1].SafeCastToString() );
            }
        }

        /// <summary>
        /// Wraps each column name in square brackets and joins them. For example, ["Oid", "Name"]
        /// becomes "SELECT [Oid], [Name]". The caller appends the FROM and WHERE parts.
        /// </summary>
        private string SelectPropertiesListToString(List<string> propertiesToSelect)
        {
            // A new list is assigned to the parameter, so the caller's list keeps its unbracketed
            // names, which GetOptions later passes to OptionME.
            propertiesToSelect = propertiesToSelect.Select(x => "[" + x + "]").ToList();

            var propString = $"SELECT {string.Join(", ", propertiesToSelect)}";

            return propString;
        }

        /// <summary>
        /// The overload for aliased columns prefixes each bracketed column with its alias. For
        /// example, ("variant", "Oid") becomes "variant.[Oid]", giving "SELECT variant.[Oid], …".
        /// </summary>
        private string SelectPropertiesListToString(List<(string,string)> propertiesToSelect)
        {
            var propertiesToSelectWithAlias = propertiesToSelect.Select(x => x.Item1 + ".[" + x.Item2 + "]" ).ToList();

            var propString = $"SELECT {string.Join(", ", propertiesToSelectWithAlias)}";

            return propString;
        }
}
