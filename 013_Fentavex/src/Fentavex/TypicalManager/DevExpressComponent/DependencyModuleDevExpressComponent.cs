/*
 * Ninject module that binds the report, Excel and document interfaces to their implementations.
 */
using AppBootstrap;
using Fentavex.TypicalManager.DevExpressComponent.Service;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Services;
using Ninject.Modules;

namespace Fentavex.TypicalManager.DevExpressComponent
{
    /// <summary>
    /// Reports, Excel reports and rich-text documents, each under the interface its callers resolve.
    /// </summary>
    public class DependencyModuleDevExpressComponent : NinjectModule
    {
        public override void Load()
        {
            Bind<IReportService>().To<TmReportService>();
            Bind<IReportUpgrader>().To<ReportUpgrader>();
            Bind<IExcelReportService>().To<ExcelReportService>();
            // This is the only singleton: every resolve of IReportRowClassifier shares one
            // TableTypeSet. The other bindings are transient, so IDocumentRepository and
            // IDocumentService each get their own DocumentService instance.
            Bind<IReportRowClassifier>().To<TableTypeSet>().InSingletonScope();
            Bind<IReportDataProvider>().To<ReportModel>();
            Bind<IDocumentRepository>().To<DocumentService>();
            Bind<IDocumentService>().To<DocumentService>();
            Bind<IDocumentLinkService>().To<DocumentLocationService>();
            Bind<IBookmarkService>().To<DocumentUtilService>();
            Bind<IPageBreakService>().To<DocumentPageBreakService>();
        }
    }
}
