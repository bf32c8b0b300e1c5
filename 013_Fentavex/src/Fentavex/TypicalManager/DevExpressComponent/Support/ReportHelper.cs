/*
 * Splits a dot-separated data-member path at the point where data-set table and relation names end
 * and field names begin. It returns a table name taken from before that point and the rest of the
 * path as the property name. The two public methods differ only in how far back they look for the
 * table.
 */
using System.Linq;
using System;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    class ReportHelper
    {
        public string GetTableName(DataSetReporting dataSet, string relationString)
        {
            return GetParentTableAndPropertyName(dataSet, relationString, 0).TableName;
        }

        public (string TableName, string PropertyName) GetParentTableAndPropertyName(DataSetReporting dataSet, string relationString)
        {
            return GetParentTableAndPropertyName(dataSet, relationString, 2);
        }

        /// <summary>
        /// Walks the segments until the first one that names neither a table nor a relation of
        /// dataSet, then takes the segment tableOffset + 1 places before it as the table. Example:
        /// for Root.RelA.RelB.Name where only Name is unknown, offset 0 gives RelB and offset 2
        /// gives Root, each with property Name. A too-short path leaves the table empty. A null
        /// dataSet or a path made only of known names gives two empty strings.
        /// </summary>
        private (string TableName, string PropertyName) GetParentTableAndPropertyName(DataSetReporting dataSet, string relationString, int tableOffset)
        {            
            if (dataSet == null)
            {
                return (string.Empty, string.Empty);
            }
            var relations = relationString.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries).ToList();
            for (int i = 0; i < relations.Count; i++)
            {
                string relation = relations[i];
                bool isColumn = dataSet.Tables.Contains(relation) || dataSet.Relations.Contains(relation);
                if (!isColumn)
                {
                    int newOffset = 1 + tableOffset;
                    string parentTableName = i >= newOffset ? relations[i - newOffset] : string.Empty;
                    string propertyName = string.Join(".", relations.Skip(i));
                    return (parentTableName, propertyName);
                }
            }
            return (string.Empty, string.Empty);
        }
    }
}
