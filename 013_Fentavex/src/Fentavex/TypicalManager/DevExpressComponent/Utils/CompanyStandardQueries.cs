/*
 * Reads a company standard's contents by kind through extension methods that cast the interface to
 * the concrete CompanyStandard and filter one of its collections by concrete class. Templates come
 * from Modules, template types from TemplateTypes and typicals from TypicalBases. Each result is
 * an OfType query, evaluated only when enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.DevExpressComponent.Utils
{
    /// <summary>
    /// The company standard's library content by kind: its modules and templates (the library's modules), typicals and
    /// template types.
    /// </summary>
    internal static class CompanyStandardQueries
    {
        /// <summary>
        /// This is a direct cast, so an ICompanyStandard of any other class makes every method
        /// below throw InvalidCastException; a null one yields null.
        /// </summary>
        private static CompanyStandard Standard(ICompanyStandard companyStandard) => (CompanyStandard)companyStandard;

        public static FentavexBase ToFentavexBase(this ICompanyStandard companyStandard) => Standard(companyStandard);

        /// <summary>
        /// T is unconstrained, so asking for a type that no module has just gives an empty
        /// sequence.
        /// </summary>
        public static IEnumerable<T> Children<T>(this ICompanyStandard companyStandard) => Standard(companyStandard).Modules.OfType<T>();

        /// <summary>
        /// Filters by concrete class, not by interface, so only TemplateTypeElectrical instances
        /// and subclasses are returned; the logical and SCADA variants work the same way.
        /// </summary>
        public static IEnumerable<ITemplateTypeElectrical> GetAllElectricalTemplateTypes(this ICompanyStandard companyStandard) => Standard(companyStandard).TemplateTypes.OfType<TemplateTypeElectrical>();

        public static IEnumerable<ITemplateTypeLogical> GetAllLogicalTemplateTypes(this ICompanyStandard companyStandard) => Standard(companyStandard).TemplateTypes.OfType<TemplateTypeLogical>();

        public static IEnumerable<ITemplateTypeScada> GetAllScadaTemplateTypes(this ICompanyStandard companyStandard) => Standard(companyStandard).TemplateTypes.OfType<TemplateTypeScada>();

        public static IEnumerable<ITemplateElectrical> GetElectricalTemplates(this ICompanyStandard companyStandard) => companyStandard.Children<TemplateElectrical>();

        public static IEnumerable<ITemplateLogical> GetLogicalTemplates(this ICompanyStandard companyStandard) => companyStandard.Children<TemplateLogical>();

        public static IEnumerable<ITemplateScada> GetScadaTemplates(this ICompanyStandard companyStandard) => companyStandard.Children<TemplateScada>();

        public static IEnumerable<ITemplateDocument> GetTemplateDocuments(this ICompanyStandard companyStandard) => companyStandard.Children<TemplateDocument>();

        /// <summary>
        /// Typicals come from TypicalBases rather than Modules, each kind filtered by its concrete
        /// class.
        /// </summary>
        public static IEnumerable<ITypicalElectrical> GetTypicalElectricals(this ICompanyStandard companyStandard) => Standard(companyStandard).TypicalBases.OfType<TypicalElectrical>();

        public static IEnumerable<ITypicalSoftware> GetTypicalSoftwares(this ICompanyStandard companyStandard) => Standard(companyStandard).TypicalBases.OfType<TypicalSoftware>();

        /// <summary>
        /// The SCADA typicals are returned typed as ITypicalSoftware.
        /// </summary>
        public static IEnumerable<ITypicalSoftware> GetScadaTypicalSoftwares(this ICompanyStandard companyStandard) => Standard(companyStandard).TypicalBases.OfType<TypicalScada>();
    }
}
