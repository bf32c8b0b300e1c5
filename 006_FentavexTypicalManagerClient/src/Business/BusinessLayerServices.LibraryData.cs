/*
 * Builds the rows the library data screen shows for each module and template kind of the active
 * company standard, and says whether an attribute belongs to the selected filter. Each property of
 * BusinessLayerServices hands out a new list that keeps only the services reference. Every query
 * reads ActiveStandard again when it runs, so results follow whichever standard is active at that
 * moment. The extension methods give each closed list type its own name and all route to
 * GetDisplayBases. The selected filter is found through a user setting that holds the filter's
 * GlobalId as text.
 */
namespace Fentavex.TypicalManager.Client.Business
{
    using System;
    using System.Linq;
    using DevExpress.Xpo;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

    /// <summary>
    /// The modules of each kind and the attribute filters of the active standard, as the library data screen lists them.
    /// </summary>
    public partial class BusinessLayerServices
    {
        /// <summary>
        /// A new list is built on every read of these properties; it holds no data of its own, so
        /// keeping one does not fix the standard it queries.
        /// </summary>
        public LibraryModuleList<Product> Product => new LibraryModuleList<Product>(this);
        public LibraryModuleList<ModuleIo> ModuleIo => new LibraryModuleList<ModuleIo>(this);
        public LibraryModuleList<ModuleLogical> ModuleLogical => new LibraryModuleList<ModuleLogical>(this);
        public LibraryModuleList<ModuleScada> ModuleScada => new LibraryModuleList<ModuleScada>(this);
        public LibraryModuleList<ModuleElectrical> ModuleElectrical => new LibraryModuleList<ModuleElectrical>(this);
        public LibraryModuleList<ModuleDocument> ModuleDocument => new LibraryModuleList<ModuleDocument>(this);
        public LibraryModuleList<TemplateLogical> TemplateLogical => new LibraryModuleList<TemplateLogical>(this);
        public LibraryModuleList<TemplateScada> TemplateScada => new LibraryModuleList<TemplateScada>(this);
        public LibraryModuleList<TemplateElectrical> TemplateElectrical => new LibraryModuleList<TemplateElectrical>(this);
        public LibraryModuleList<TemplateDocument> TemplateDocument => new LibraryModuleList<TemplateDocument>(this);
        public LibraryAttributeFilters AttributeFilter => new LibraryAttributeFilters(this);

        /// <summary>
        /// The active company object must be a CompanyStandard: any other type makes the cast throw
        /// InvalidCastException, while null passes through and fails when Modules or
        /// AttributeFilters is read.
        /// </summary>
        internal CompanyStandard ActiveStandard => (CompanyStandard)CompanyStandard.ActiveCompany;
    }

    /// <summary>
    /// The active standard's modules of one class.
    /// </summary>
    public sealed class LibraryModuleList<T> where T : ModuleBase
    {
        private readonly BusinessLayerServices fServices;

        internal LibraryModuleList(BusinessLayerServices services) { fServices = services; }

        /// <summary>
        /// All modules with showAllRows; else those holding an attribute the filter links (none without a filter).
        /// </summary>
        public XPCollection GetDisplayBases(AttributeFilter attributeFilter, bool showAllRows, Func<T, bool> include = null)
        {
            var standard = fServices.ActiveStandard;
            // Collects the attribute names the filter links, with null for a link that has no
            // attribute. Without a filter the list stays null, so only showAllRows can let rows
            // through.
            var names = attributeFilter?.AttributeFilterLinks.Select(l => l.Attribute?.Name).ToList();
            // include applies in both modes. Matching goes by Name, not by object: with links to A
            // and B, a module with attributes B and C is kept, and one with only C is dropped
            // unless showAllRows is set.
            var modules = standard.Modules.OfType<T>().Where(m => (include == null || include(m))
                && (showAllRows || names != null && m.Attributes.Any(a => names.Contains(a.Name))));
            // ToList runs the query once, at this call; the collection is tied to the standard's
            // session and declared for type T.
            return new XPCollection(standard.Session, typeof(T), modules.ToList());
        }
    }

    /// <summary>
    /// The attribute filters of the active standard.
    /// </summary>
    public sealed class LibraryAttributeFilters
    {
        private readonly BusinessLayerServices fServices;

        internal LibraryAttributeFilters(BusinessLayerServices services) { fServices = services; }

        /// <summary>
        /// Returns every filter of the active standard, with no further selection.
        /// </summary>
        public XPCollection<AttributeFilter> GetAllEngineeringAttributeFilters() => fServices.ActiveStandard.AttributeFilters;

        /// <summary>
        /// The filter selected last (user setting "SelectedAttributeFilter") links an attribute of that name.
        /// </summary>
        public bool HasColumnForCurrentFilter(IAttributeBase attribute)
        {
            // The stored text is compared with each filter's GlobalId.ToString(), so it must have
            // been saved in that text form. With no match, or no setting, the result is false. The
            // attribute is compared by Name and must not be null.
            var selected = fServices.UserSetting.GetSetting("SelectedAttributeFilter");
            return fServices.ActiveStandard.AttributeFilters.Where(f => f.GlobalId.ToString() == selected)
                .Any(f => f.AttributeFilterLinks.Any(l => l.Attribute?.Name == attribute.Name));
        }
    }

    /// <summary>
    /// The names under which the library data screen asks for each kind's rows.
    /// </summary>
    public static class LibraryModuleListExtensions
    {
        /// <summary>
        /// Only the products placed in the library's product structure.
        /// </summary>
        public static XPCollection GetAttachedProductBases(this LibraryModuleList<Product> list, AttributeFilter filter, bool showAllRows)
            => list.GetDisplayBases(filter, showAllRows, p => p.ProductStructureBase != null);
        /// <summary>
        /// These pass no include predicate, so they differ only in the module type they list.
        /// </summary>
        public static XPCollection GetModuleIoDisplayBases(this LibraryModuleList<ModuleIo> list, AttributeFilter filter, bool showAllRows) => list.GetDisplayBases(filter, showAllRows);
        public static XPCollection GetModuleLogicalDisplayBases(this LibraryModuleList<ModuleLogical> list, AttributeFilter filter, bool showAllRows) => list.GetDisplayBases(filter, showAllRows);
        public static XPCollection GetModuleScadaDisplayBases(this LibraryModuleList<ModuleScada> list, AttributeFilter filter, bool showAllRows) => list.GetDisplayBases(filter, showAllRows);
        public static XPCollection GetModuleElectricalDisplayBases(this LibraryModuleList<ModuleElectrical> list, AttributeFilter filter, bool showAllRows) => list.GetDisplayBases(filter, showAllRows);
        public static XPCollection GetModuleDocumentDisplayBases(this LibraryModuleList<ModuleDocument> list, AttributeFilter filter, bool showAllRows) => list.GetDisplayBases(filter, showAllRows);
        public static XPCollection GetTemplateLogicalDisplayBases(this LibraryModuleList<TemplateLogical> list, AttributeFilter filter, bool showAllRows) => list.GetDisplayBases(filter, showAllRows);
        public static XPCollection GetTemplateScadaDisplayBases(this LibraryModuleList<TemplateScada> list, AttributeFilter filter, bool showAllRows) => list.GetDisplayBases(filter, showAllRows);
        public static XPCollection GetTemplateElectricalDisplayBases(this LibraryModuleList<TemplateElectrical> list, AttributeFilter filter, bool showAllRows) => list.GetDisplayBases(filter, showAllRows);
        public static XPCollection GetTemplateDocumentDisplayBases(this LibraryModuleList<TemplateDocument> list, AttributeFilter filter, bool showAllRows) => list.GetDisplayBases(filter, showAllRows);
    }
}
