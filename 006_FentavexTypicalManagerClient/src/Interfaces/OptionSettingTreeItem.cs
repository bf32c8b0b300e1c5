/*
 * Holds an option settings tree node with its group, depth and content, and pairs such a node with
 * a user action on it.
 */
using static Fentavex.TypicalManager.Client.Utils.ApplicationSettingGroups;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public class OptionSettingItemHandleAction
    {
        public OptionSettingUserAction Action { get; set; }
        public OptionSettingTreeItem Item { get; set; }
    }
    public class OptionSettingTreeItem
    {
        public SystemOptionMainGroups Group { get; set; }
        public int ItemLevelDepth { get; set; }
        public object ContentData { get; set; }
    }
}
