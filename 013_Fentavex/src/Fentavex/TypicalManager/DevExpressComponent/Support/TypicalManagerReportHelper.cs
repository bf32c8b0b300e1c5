/*
 * Keeps a process-wide map from attribute definition id to name and turns reports into layout
 * definition strings and back. CreateTypicalManagerReport writes the string to a rewound stream,
 * and SaveReportToDefinitionString reads the layout back as text.
 */
using System.Collections.Generic;
using System.IO;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    public class TypicalManagerReportHelper
    {
        public TypicalManagerReportHelper()
        {
        }

        /// <summary>
        /// Static, so every helper instance and every report share one map.
        /// </summary>
        public static IDictionary<string, string> AttributeDefinitions { get; } =
            new Dictionary<string, string>();

        internal void AddAttributeDefinition(string definitionId, string name)
        {
            // Adding an existing id replaces its name, so the last name wins.
            if (AttributeDefinitions.ContainsKey(definitionId))
                AttributeDefinitions[definitionId] = name;
            else
                AttributeDefinitions.Add(definitionId, name);
        }

        internal string GetAttributeName(string definitionId)
        {
            // An unknown id is returned as its own name.
            return !AttributeDefinitions.ContainsKey(definitionId) ? definitionId : AttributeDefinitions[definitionId];
        }

        internal string GetDisplayName(ArticleSettingFields field)
        {
            // An enum member named Item_Code, for example, becomes "Item Code".
            return field.ToString().Replace('_', ' ');
        }

        internal TypicalManagerReport CreateTypicalManagerReport(Report report)
        {
            // A null report passes a null definition on.
            return CreateTypicalManagerReport(report?.ReportDefinition);
        }

        public TypicalManagerReport CreateTypicalManagerReport(string reportDefinition)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (StreamWriter sw = new StreamWriter(memoryStream))
                {
                    sw.Write(reportDefinition);
                    sw.Flush();
                    memoryStream.Position = 0;
                    // The stream is rewound after writing, so LoadLayout reads it from the
                    // beginning. The report is constructed while the stream is still
                    // open.
                    return new TypicalManagerReport(true, memoryStream);
                }
            }
        }

        internal string SaveReportToDefinitionString(TypicalManagerReport report)
        {
            using (var stream = new MemoryStream())
            {
                // The layout is written, rewound and read back as text, which reverses
                // CreateTypicalManagerReport.
                report.SaveLayout(stream);
                stream.Position = 0;
                using (var sr = new StreamReader(stream))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
