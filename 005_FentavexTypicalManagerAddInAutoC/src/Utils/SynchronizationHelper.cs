/*
 * Shared string keys that name cell states: wrong, unknown, changed and new.
 */
namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public static class SynchronizationHelper
    {
        public const string HAS_WRONG_CELL = "HasWrongCell";
        public const string HAS_UNKNOWN_CELL = "HasUnknownCell";
        public const string HAS_CHANGED_CELL = "HasChangedCell";
        public const string HAS_NEW_CELL = "HasNewCell";
    }
}
