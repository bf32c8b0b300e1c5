using System;
using System.Collections.Generic;
using Ninject;
using Fentavex.TypicalManager.DevExpressComponent.Service;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace AppBootstrap
{
    internal partial class ReportModel : IReportDataProvider
    {
        // ReSharper disable once NotNullMemberIsNotInitialized
        public ReportModel()
        {
            // Both services are created here, so CompanyStandard can be read as soon as the model
            // exists.
            _moduleDataService = new InternalService();
            _reportDataService = new ReportDataService();
        }

        private IEnumerable<Guid> AttributeDefinitions { get; set; }
        private Dictionary<string, string> FilterDictionary { get; set; }

        /// <summary>
        /// Protected, unlike the filter members, so derived report models can set the table names.
        /// </summary>
        protected List<string> TableNames { get; set; }

        /// <summary>
        /// Reads through the module data service's context on every access, so it returns whatever
        /// company standard that context holds at the time of the call rather than a value captured
        /// at construction.
        /// </summary>
        public ICompanyStandard CompanyStandard => _moduleDataService.Context.CompanyStandard;
    }
}
