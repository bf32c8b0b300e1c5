using System.Collections.Generic;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// One detail level of a master-detail grid: its caption, the relation it shows and its
    /// columns. Details starts empty so deeper levels can be added after construction.
    /// </summary>
    public class DetailType
    {
        public DetailType(string name, string relationName, List<GridField> gridFields)
        {
            DetailName = name;
            RelationName = relationName;
            GridFields = gridFields;
        }

        public string DetailName { get; }
        public string RelationName { get; }
        public List<GridField> GridFields { get; }
        public List<DetailType> Details { get; } = new List<DetailType>();
    }
}
