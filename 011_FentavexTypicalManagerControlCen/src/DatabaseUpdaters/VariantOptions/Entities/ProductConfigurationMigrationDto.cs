/*
 * In-memory graph of the variant option migration. VariantOptionMigrationDto holds one list per
 * row kind (options, variants, variant options, option values, selected variants and selected
 * options), and every entity keeps a reference to it, resolving its links by matching integer
 * foreign keys against the Oid of rows in those lists. Each navigation property runs its query on
 * first read and caches the result, so the lists have to be filled before any link is read.
 * ProductConfigurationMigrationDto is a separate holder that maps migrated entities to the
 * attribute selects, variant values and product configuration elements built for them.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Xpo.DB;
    using Interfaces;
    using TypicalManager.Interface.BusinessLayer.BusinessObject;
    using TypicalManager.Interface.BusinessLayer.ProductConfiguration;
    using TypicalManager.Interface.BusinessLayer.Basic;
    using TypicalManager.Interface.BusinessLayer.Attribute;

    /// <summary>
    /// Its dictionaries are keyed by migration entities, so lookups rely on the GlobalId-and-type
    /// equality of MigrationEntityBase.
    /// </summary>
    internal class ProductConfigurationMigrationDto : IProductConfigurationMigrationDto
    {
        internal ProductConfigurationMigrationDto(ICompanyStandard companyStandard,
          IEnumerable<ILibraryProduct> libraryProducts)
        {
            AttributeSelects = new Dictionary<OptionME, IAttributeSelect>();
            VariantValues = new Dictionary<VariantME, string>();
            ProductConfigurationElements = new Dictionary<IVariantBaseME, IProductConfigurationElement>();
            this.VerifyParameter(() => companyStandard);
            this.VerifyParameter(() => libraryProducts);

            CompanyStandard = companyStandard;
            LibraryProducts = libraryProducts;
        }

        internal ICompanyStandard CompanyStandard { get; }

        internal IEnumerable<ILibraryProduct> LibraryProducts { get; }

        internal IAttributeGroup AttributeGroup { get; set; }

        internal IAttributeLookUp AttributeLookUp { get; set; }

        internal Dictionary<OptionME, IAttributeSelect> AttributeSelects { get; }

        internal Dictionary<VariantME, string> VariantValues { get; }

        /// <summary>
        /// Keyed by IVariantBaseME, so one dictionary can hold variants and variant options side by
        /// side.
        /// </summary>
        public Dictionary<IVariantBaseME, IProductConfigurationElement> ProductConfigurationElements { get; }
    }
   
    /// <summary>
    /// A selected variant row; SelectedVariantId points at a VariantME Oid, and its own Oid is what
    /// SelectedVariantOptionME.SelectedVariant refers to.
    /// </summary>
    internal class SelectedVariantME : MigrationEntityBase
    {
        private VariantME fVariantME;
        private IReadOnlyCollection<SelectedVariantOptionME> fSelectedVariantOptions;

        public SelectedVariantME(VariantOptionMigrationDto dto, SelectStatementResultRow rowData, List<string> selectPropertiesList) 
            : base(dto, rowData, selectPropertiesList)
        {
            InstanceProduct = GetData<Guid>(rowData, selectPropertiesList, nameof(InstanceProduct));
            SelectedVariantId  = GetData<int>(rowData, selectPropertiesList, nameof(SelectedVariantId));
        }

        internal Guid InstanceProduct { get; }

        internal int SelectedVariantId { get; }

        /// <summary>
        /// FirstOrDefault gives null when no variant has that Oid, and since null is not cached the
        /// search runs again on every read.
        /// </summary>
        internal VariantME VariantME => fVariantME ?? (fVariantME = MigrationDto.Variants.FirstOrDefault(x => x.Oid == SelectedVariantId));

        /// <summary>
        /// All selected options whose SelectedVariant equals this Oid, cached as a list after the
        /// first read.
        /// </summary>
        internal IReadOnlyCollection<SelectedVariantOptionME> SelectedVariantOptionMEs => fSelectedVariantOptions ?? (fSelectedVariantOptions = MigrationDto.SelectedOptions.Where(x => x.SelectedVariant == Oid).ToList());
    }

    /// <summary>
    /// A selected option row linking a SelectedVariantME through SelectedVariant and a
    /// VariantOptionME through SelectedVariantOptionId.
    /// </summary>
    internal class SelectedVariantOptionME : MigrationEntityBase
    {
        private VariantOptionME fVariantOptionME;
        private SelectedVariantME fSelectedVariantME;

        public SelectedVariantOptionME(VariantOptionMigrationDto dto, SelectStatementResultRow rowData, List<string> selectPropertiesList)
         : base(dto, rowData, selectPropertiesList)
        {
            SelectedVariant = GetData<int>(rowData, selectPropertiesList, nameof(SelectedVariant));
            SelectedVariantOptionId = GetData<int>(rowData, selectPropertiesList, nameof(SelectedVariantOptionId));
        }

        internal int SelectedVariant { get; }

        internal int SelectedVariantOptionId { get; }

        /// <summary>
        /// Resolved against VariantOptions by Oid; like the other single lookups it stays null and
        /// is searched again when nothing matches.
        /// </summary>
        internal VariantOptionME VariantOptionME => fVariantOptionME ?? (fVariantOptionME = MigrationDto.VariantOptions.FirstOrDefault(x => x.Oid == SelectedVariantOptionId));

        internal SelectedVariantME SelectedVariantME => fSelectedVariantME ?? (fSelectedVariantME = MigrationDto.SelectedVariants.FirstOrDefault(x => x.Oid == SelectedVariant));
    }

    /// <summary>
    /// Shared columns of variants and variant options, including the option values attached to them
    /// through VariantBase.
    /// </summary>
    public abstract class VariantBaseME : MigrationEntityBase, IVariantBaseME
    {
        private List<IVariantOptionValueME> fVariantOptionValues;

         public VariantBaseME(VariantOptionMigrationDto dto, SelectStatementResultRow rowData, List<string> selectPropertiesList) : base(dto, rowData, selectPropertiesList)
        {
            Selected = GetData<bool>(rowData, selectPropertiesList, nameof(Selected));
            IsRoot = GetData<bool>(rowData, selectPropertiesList, nameof(IsRoot));
            SequenceNumber = GetData<int>(rowData, selectPropertiesList, nameof(SequenceNumber));
            Description  = GetData<string>(rowData, selectPropertiesList, nameof(Description));

        }

        internal bool Selected { get; }

        internal bool IsRoot { get; }

        internal int SequenceNumber { get; }

        internal string Description { get; }

        /// <summary>
        /// Matches VariantBase against this Oid; the one value list serves variants and variant
        /// options alike.
        /// </summary>
        internal IReadOnlyCollection<IVariantOptionValueME> VariantOptionValuesMEs => fVariantOptionValues ?? (fVariantOptionValues = MigrationDto.VariantOptionValues.Where(x => x.VariantBase == Oid).ToList());
    }

    /// <summary>
    /// A variant row tied to a library product by its LibraryProduct Oid.
    /// </summary>
    public class VariantME : VariantBaseME
    {
        private List<VariantOptionME> fVariantOptions;
        private List<SelectedVariantME> fSelectedVariant;
        
        public VariantME(VariantOptionMigrationDto dto, SelectStatementResultRow rowData, List<string> selectPropertiesList)
         : base(dto,rowData,selectPropertiesList)
        {
            Name = GetData<string>(rowData, selectPropertiesList, nameof(Name));
            LibraryProduct = GetData<int>(rowData, selectPropertiesList, nameof(LibraryProduct));
        }

        internal string Name { get; }

        internal int LibraryProduct { get; }

        /// <summary>
        /// Variant options whose Variant column equals this Oid, listed in the order they sit in
        /// MigrationDto.VariantOptions.
        /// </summary>
        internal IReadOnlyCollection<VariantOptionME> VariantOptionMEs => fVariantOptions ?? (fVariantOptions = MigrationDto.VariantOptions.Where(x => x.Variant == Oid).ToList());

        /// <summary>
        /// Collects the selections made of this variant, matched on SelectedVariantId.
        /// </summary>
        internal IReadOnlyCollection<SelectedVariantME> SelectedVariantMEs => fSelectedVariant ?? (fSelectedVariant = MigrationDto.SelectedVariants.Where(x => x.SelectedVariantId == Oid).ToList());
    }

    /// <summary>
    /// A variant option row linking an OptionME through Option and a VariantME through Variant.
    /// </summary>
    public class VariantOptionME : VariantBaseME
    {
        private OptionME fOptionME;
        private VariantME fVariantME;
        private List<SelectedVariantOptionME> fSelectedVariantOptions;

        public VariantOptionME(VariantOptionMigrationDto dto, SelectStatementResultRow rowData, List<string> selectPropertiesList) 
                                : base(dto, rowData, selectPropertiesList)
        {
            Option = GetData<int>(rowData, selectPropertiesList, nameof(Option));
            Variant = GetData<int>(rowData, selectPropertiesList, nameof(Variant));
        }

        internal int Option { get; }

        internal int Variant { get; }

        internal OptionME OptionME => fOptionME ?? (fOptionME = MigrationDto.Options.FirstOrDefault(x => x.Oid == Option));
        
        internal VariantME VariantME => fVariantME ?? (fVariantME = MigrationDto.Variants.FirstOrDefault(x => x.Oid == Variant));

        /// <summary>
        /// Selections of this variant option are found through SelectedVariantOptionId, not through
        /// SelectedVariant, which names the parent selection.
        /// </summary>
        internal IReadOnlyCollection<SelectedVariantOptionME> SelectedVariantOptionMEs => fSelectedVariantOptions 
            ?? (fSelectedVariantOptions = MigrationDto.SelectedOptions.Where(x => x.SelectedVariantOptionId == Oid).ToList());
    }
  
    /// <summary>
    /// Holds the loaded rows; the lists start empty and are only filled through their getters,
    /// after which the lazy lookups here and in the entities can be read.
    /// </summary>
    public class VariantOptionMigrationDto : IVariantOptionMigrationDto
    {
        private Dictionary<int, VariantBaseME> fVariantBaseDictionary;

        internal VariantOptionMigrationDto(ICompanyStandard companyStandard,
         IEnumerable<ILibraryProduct> libraryProducts)
        {
            Options = new List<OptionME>();
            VariantOptions = new List<VariantOptionME>();
            ProductsWithVariantOptionConfiguration = new Dictionary<Guid, bool>();
            Variants = new List<VariantME>();
            VariantOptionValues = new List<IVariantOptionValueME>();
            SelectedVariants = new List<SelectedVariantME>();
            SelectedOptions = new List<SelectedVariantOptionME>();
            ExistingAttributeNames = new List<string>();
            ExistingAttributeCadFieldNames = new List<string>();
            this.VerifyParameter(() => companyStandard);
            this.VerifyParameter(() => libraryProducts);

            CompanyStandard = companyStandard;
            LibraryProducts = libraryProducts;
        }

        public ICompanyStandard CompanyStandard { get; }

        public IEnumerable<ILibraryProduct> LibraryProducts { get; }

        internal List<OptionME> Options { get; }

        /// <summary>
        /// Explicit interface members hand the lists to code that sees only
        /// IVariantOptionMigrationDto as plain IEnumerable sequences.
        /// </summary>
        IEnumerable<VariantOptionME> IVariantOptionMigrationDto.VariantOptions => VariantOptions;

        public List<VariantOptionME> VariantOptions { get; }

        IEnumerable<VariantME> IVariantOptionMigrationDto.Variants => Variants;

        public Dictionary<Guid, bool> ProductsWithVariantOptionConfiguration { get; }

        public List<VariantME> Variants { get; }

        /// <summary>
        /// Merges variants and variant options into one lookup by Oid, built once on first read;
        /// ToDictionary throws ArgumentException if a variant and a variant option share an Oid,
        /// and rows added after the first read are missing. E.g. variants 3 and 4 with variant
        /// option 9 give keys 3, 4 and 9.
        /// </summary>
        internal Dictionary<int, VariantBaseME> VariantBases => fVariantBaseDictionary 
                                ?? (fVariantBaseDictionary = Variants.Cast<VariantBaseME>().Concat(VariantOptions).ToDictionary(x=>x.Oid, x=>x));

        public List<IVariantOptionValueME> VariantOptionValues { get; }

        internal List<SelectedVariantME> SelectedVariants { get; }

        internal List<SelectedVariantOptionME> SelectedOptions { get; }

        internal List<string> ExistingAttributeNames { get; }

        internal List<string> ExistingAttributeCadFieldNames { get; }
    }

    public class VariantOptionValueME : MigrationEntityBase, IVariantOptionValueME, IMigrationEntityBase
    {
        private IVariantBaseME fVariantBase;

        public VariantOptionValueME(VariantOptionMigrationDto dto, SelectStatementResultRow rowData, List<string> selectPropertiesList) : base(dto, rowData, selectPropertiesList)
        {
            ItemGuid = GetData<Guid>(rowData, selectPropertiesList, nameof(ItemGuid));
            // ItemType is normalised on load, so code reading it never sees the ATTRVAROPT
            // spelling.
            ItemType = UpdateItemType(GetData<string>(rowData, selectPropertiesList, nameof(ItemType)));
            VariantBase = GetData<int>(rowData, selectPropertiesList, nameof(VariantBase));
            ItemOid = GetData<int>(rowData, selectPropertiesList, nameof(ItemOid));
        }

        public Guid ItemGuid { get; }

        public string ItemType { get; }

        public int VariantBase { get; }

        public int ItemOid { get; }

        /// <summary>
        /// Indexes VariantBases directly, so a VariantBase Oid matching no loaded variant or
        /// variant option throws KeyNotFoundException instead of returning null.
        /// </summary>
        public IVariantBaseME VariantBaseME => fVariantBase ?? (fVariantBase = MigrationDto.VariantBases[VariantBase]);

        /// <summary>
        /// Only the exact ATTRVAROPT string is rewritten to ATTTOPROD; any other value, null
        /// included, passes through unchanged.
        /// </summary>
        private string UpdateItemType(string itemType) => itemType == "ATTRVAROPT" ? "ATTTOPROD" : itemType;
    }
}
