/*
 * Extensions on a company standard in the XPO session model. AddLibraryProduct inserts a new root
 * library product at a position, renumbers the roots behind it, and creates the product's tag,
 * configuration and product record in the standard's session. GetSandBoxModule filters the
 * standard's modules by kind and wraps them in an XPCollection typed with that kind's class;
 * ClassOf and KindOf map between ModuleType values and module classes in opposite directions.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class CompanyStandardExtensions
    {
        #region Public Methods

        /// <summary>
        /// True only when the article source is the catalog.
        /// </summary>
        public static bool IsStandardArticleSource( this ICompanyStandard companyStandard ) => companyStandard.ArticleSource == ArticleSource.Catalog;

        /// <summary>
        /// Adds a new root product with its own product definition, tag and configuration at the given position; the root
        /// products from there on move one down.
        /// </summary>
        public static LibraryProduct AddLibraryProduct(this ICompanyStandard companyStandard, int index)
        {
            // Requires the concrete CompanyStandard; any other ICompanyStandard implementation
            // makes this cast throw.
            var standard = (CompanyStandard)companyStandard;
            // ToList takes a snapshot before renumbering. With roots at 0, 1 and 2 and index 1,
            // they become 0, 2 and 3, and the new product takes 1; products that aren't roots keep
            // their numbers.
            foreach (var root in standard.LibraryProducts.Where(p => p.IsRoot && p.SequenceNumber >= index).ToList())
                root.SetSequenceNumber(root.SequenceNumber + 1);
            var libraryProduct = new LibraryProduct(standard.Session);
            libraryProduct.SetSequenceNumber(index);
            libraryProduct.Tag = new Tag(standard.Session, libraryProduct);
            // The configuration and the product are only constructed with the new library product
            // and the standard; this method keeps no reference to them.
            new ProductConfigurationDE(standard.Session, Guid.NewGuid(), libraryProduct);
            new Product(standard.Session) { Library = standard }.ProductStructureBase = libraryProduct;
            standard.LibraryProducts.Add(libraryProduct);
            return libraryProduct;
        }

        /// <summary>
        /// The modules of that kind the standard holds, as a collection of the kind's class in the standard's session (a
        /// row a grid adds to it is a new module of that class).
        /// </summary>
        public static XPCollection GetSandBoxModule( this CompanyStandard companyStandard, ModuleType type )
            => new XPCollection(companyStandard.Session, ClassOf(type), companyStandard.Modules.Where(m => KindOf(m) == type).ToList());

        /// <summary>
        /// Types missing from the switch, including Unknown, fall back to ModuleBase.
        /// </summary>
        private static Type ClassOf( ModuleType type ) => type switch
        {
            ModuleType.Product => typeof(Product),
            ModuleType.ModuleIo => typeof(ModuleIo),
            ModuleType.ModuleLogical => typeof(ModuleLogical),
            ModuleType.ModuleScada => typeof(ModuleScada),
            ModuleType.ModuleElectrical => typeof(ModuleElectrical),
            ModuleType.ModuleDocument => typeof(ModuleDocument),
            ModuleType.TemplateElectrical => typeof(TemplateElectrical),
            ModuleType.TemplateLogical => typeof(TemplateLogical),
            ModuleType.TemplateScada => typeof(TemplateScada),
            ModuleType.TemplateDocument => typeof(TemplateDocument),
            _ => typeof(ModuleBase)
        };

        /// <summary>
        /// Arms are tested in order, so a module matching more than one class gets the first listed
        /// kind; anything else is Unknown.
        /// </summary>
        private static ModuleType KindOf( ModuleBase module ) => module switch
        {
            Product _ => ModuleType.Product,
            ModuleIo _ => ModuleType.ModuleIo,
            ModuleLogical _ => ModuleType.ModuleLogical,
            ModuleScada _ => ModuleType.ModuleScada,
            ModuleElectrical _ => ModuleType.ModuleElectrical,
            ModuleDocument _ => ModuleType.ModuleDocument,
            TemplateElectrical _ => ModuleType.TemplateElectrical,
            TemplateLogical _ => ModuleType.TemplateLogical,
            TemplateScada _ => ModuleType.TemplateScada,
            TemplateDocument _ => ModuleType.TemplateDocument,
            _ => ModuleType.Unknown
        };

        #endregion
    }
}
