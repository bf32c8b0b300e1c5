/*
 * Keeps one report data set in a static slot; disposing it clears its tables, drops the reference
 * and also clears the shared attribute lookup caches.
 */
namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    internal static class ReportDataCache
    {
        internal static ReportDataSet ReportDataSet { get; set; }

        internal static void DisposeReportDataSet()
        {
            if (ReportDataSet != null)
            {
                ReportDataSet.Clear();
                ReportDataSet.Dispose();
                ReportDataSet = null;
            }

            AttributeFieldHelper.ClearAttributeFieldHelper();
        }
    }
}
