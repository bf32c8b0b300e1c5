using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.DevExpressComponent.Service;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace AppBootstrap
{
    internal partial class ReportModel : ReportServiceBase
    {
        private readonly InternalService _moduleDataService;
        private readonly ReportDataService _reportDataService;

        public ICompanyStandard CompanyStandard => CompanyStandard2;

        public IEnumerable<object> LoadReportData(List<string> fieldNames, ReportDataSet dataSet, IEnumerable<Guid> ids, Dictionary<string, string> parameters)
        {
            throw new NotImplementedException();
        }

        public void RenderReport(List<string> fieldNames, ReportDataSet dataSet, IEnumerable<Guid> ids, Dictionary<string, string> parameters)
        {
            throw new NotImplementedException();
        }
    }
}
