/*
 * Declares two report contracts: one maps a row view and field name to a row type, and the other
 * exposes a company standard and either loads or renders report data for the given field names,
 * data set, ids and string parameters.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace AppBootstrap
{
    public interface IReportRowClassifier
    {
        Fentavex.TypicalManager.DevExpressComponent.Support.ReportAttributeField.DataRowType ClassifyRow(System.Data.DataRowView row, string fieldName);
    }
    public interface IReportDataProvider
    {
        ICompanyStandard CompanyStandard {get;}
        /// <summary>
        /// Takes the same arguments as RenderReport but returns the loaded data as objects instead
        /// of rendering it.
        /// </summary>
        IEnumerable<object> LoadReportData(System.Collections.Generic.List<string> fieldNames, Fentavex.TypicalManager.DevExpressComponent.Support.ReportDataSet dataSet, System.Collections.Generic.IEnumerable<System.Guid> ids, System.Collections.Generic.Dictionary<string, string> parameters);
        void RenderReport(System.Collections.Generic.List<string> fieldNames, Fentavex.TypicalManager.DevExpressComponent.Support.ReportDataSet dataSet, System.Collections.Generic.IEnumerable<System.Guid> ids, System.Collections.Generic.Dictionary<string, string> parameters);
    }
}
