/*
 * Option row of the variant option migration, holding its company standard, owner definition, name
 * and description as read from the row.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Xpo.DB;

    internal class OptionME : MigrationEntityBase
    {
        private List<VariantOptionME> fVariantOptions;

        internal OptionME(VariantOptionMigrationDto dto, SelectStatementResultRow rowData, List<string> selectPropertiesList)
                                : base(dto, rowData, selectPropertiesList)
        {
            CompanyStandard  = GetData<int>(rowData, selectPropertiesList, nameof(CompanyStandard));
            OwnerDefinitionId = GetData<Guid>(rowData, selectPropertiesList, nameof(OwnerDefinitionId));
            Name = GetData<string>(rowData, selectPropertiesList, nameof(Name));
            Description  = GetData<string>(rowData, selectPropertiesList, nameof(Description));
        }

        internal int CompanyStandard { get; }

        internal Guid OwnerDefinitionId { get; }

        internal string Name { get; }

        internal string Description { get; }

        /// <summary>
        /// Built on first read from the variant options already in MigrationDto whose Option equals
        /// this Oid, then cached, so options added to that list later are not seen; e.g. Oid 12
        /// picks every VariantOptionME with Option 12.
        /// </summary>
        internal IReadOnlyCollection<VariantOptionME> VariantOptionMEs => fVariantOptions ?? (fVariantOptions = MigrationDto.VariantOptions.Where(x => x.Option == Oid).ToList());
    }
}
