/*
 * Base for the report services. It holds the shared sheet and column name constants, the data set
 * and header fields that subclasses fill, and InternalService. InternalService reads the company
 * standard from the login cache and the active project from the project service each time a
 * property is read. Nothing is cached, so the values always follow the current login and the
 * current active project.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
    /// <summary>
    /// Sheet and column names of the Excel reports, the report's data set and the active project.
    /// </summary>
    internal abstract class ReportServiceBase
    {
        protected const string STR_REPORT_DATA_SET = "Report";
        protected const string STR_PROJECT_STRUCTURE_DETAIL_REPORT_NAME = "Project structure";
        protected const string STR_ARTICLE_OVERVIEW_REPORT_NAME = "Article overview";
        protected const string STR_ARTICLE_DETAIL_REPORT = "Article details";
        protected const string STR_STRUCTURE_CODE = "Structure code";
        protected const string STR_SEQUENCE = "Sequence";
        protected const string STR_STRUCTURE_ID = "Structure Id";
        protected const string STR_PRODUCT = "Product";
        protected const string STR_PANEL = "Panel";
        protected const string STR_IO_STATION = "IO station";
        protected const string STR_IO_STATION_POSITION = "IO station position";
        protected const string STR_IO_UNIT = "IO unit";
        protected const string STR_IO_UNIT_POSITION = "IO unit position";
        protected const string STR_IO_POSITION = "IO position";
        protected const string STR_IO_TERMINAL = "IO terminal";
        /// <summary>
        /// The trailing space is part of the value.
        /// </summary>
        protected const string STR_IO_ADDITIONAL_VALUE = "IO additional value ";
        protected const string STR_IO_CHANNEL = "IO channel";
        protected const string STR_IO_TYPE = "IO type";
        protected const string STR_IO_SYMBOLIC = "IO symbolic";
        protected const string STR_IO_TEXT = "IO text";
        protected const string STR_IO_FUNCTION = "IO function";

        /// <summary>
        /// These fields are shared by all subclasses, which fill and read them.
        /// </summary>
        protected InternalService fInternalService;
        protected DataSet fReportDataSet;
        protected string[] fProjectStructureDetailReportHeaders;

        protected class InternalService
        {
            /// <summary>
            /// Option and Context both return this same instance, so a chained call such as
            /// Context.Option reaches the same members.
            /// </summary>
            public InternalService Option => this;

            public InternalService Context => this;

            /// <summary>
            /// Read from the login cache on every access. It can differ from the company standard
            /// reached through ActiveProject.
            /// </summary>
            public ICompanyStandard CompanyStandard => AppBootstrap.AppSettings<AppBootstrap.LinkingModule>.Current.LoginCache.CompanyStandard;

            /// <summary>
            /// Resolved through the ServiceLocator each time, so the project service is never held
            /// here.
            /// </summary>
            private IProjectService ProjectService => ServiceLocator.Get<IProjectService>();

            public IProject ActiveProject => ProjectService.ActiveProject;

            public IProject Project => ActiveProject;

            /// <summary>
            /// Returns the first article setting of the active project's standard. It is null when
            /// there is no active project, no standard, no settings, or an empty settings list.
            /// </summary>
            public IArticleSetting SelectedArticleSetting => ActiveProject?.CompanyStandard?.ArticleSettings?.FirstOrDefault();

            public IEnumerable<IProductStructureBase> GetAllProductStructureBasesFromProject(IProject project)
            {
                return ProjectService.GetAllProductStructureBasesFromProject(project);
            }
        }
    }
}
