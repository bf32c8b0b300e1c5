/*
 * Parses dashboard XML and removes each DataSource element whose Type attribute contains the
 * business-layer dashboards namespace, returning the edited XDocument.
 */
using System.Linq;
using System.Xml.Linq;

namespace Fentavex.TypicalManager.Client.Utils.Devexpress {
    internal static class DashboardHelper
    {
        internal static XDocument RemoveAssemblyInfo(string xml)
        {
            XDocument xmlDocument = XDocument.Parse(xml);

            // ToList snapshots the matches so that Remove does not disturb the live enumeration.
            foreach (var element in xmlDocument.Descendants("DataSource").ToList())
            {
                XAttribute typeName = element.Attributes("Type").FirstOrDefault();
                if (typeName != null && typeName.Value.Contains("Fentavex.TypicalManager.BusinessLayer.Dashboards."))
                {
                    element.Remove();
                }
            }
            return xmlDocument;
        }
    }
}
