/*
 * Builds dotted property paths from nameof, so renaming a property on LibraryProduct or Product
 * changes these strings with it. For instance, ProductName comes out as "ProductDefinition.Name".
 */
namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Property paths of a library product's definition, for grids that list library products.
    /// </summary>
    public static class LibraryProductProperties
    {
        public const string ProductId = nameof(LibraryProduct.ProductDefinition) + "." + nameof(Product.Id);
        public const string ProductName = nameof(LibraryProduct.ProductDefinition) + "." + nameof(Product.Name);
        public const string ProductGroup = nameof(LibraryProduct.ProductDefinition) + "." + nameof(Product.Group);
        public const string ProductSubGroup = nameof(LibraryProduct.ProductDefinition) + "." + nameof(Product.SubGroup);
        /// <summary>
        /// SequenceNumber sits on the library product itself, so its path has no ProductDefinition
        /// prefix.
        /// </summary>
        public const string SequenceNumber = nameof(LibraryProduct.SequenceNumber);
        public const string ProductEnabled = nameof(LibraryProduct.ProductDefinition) + "." + nameof(Product.Enabled);
    }
}
