/*
 * Column names for the tree views, each made with nameof so that its text always equals the
 * constant's own name, such as "TypeDisp" for TypeDisp.
 */
namespace Fentavex.TypicalManager.Client.TreeView
{
    /// <summary>
    /// Names of the tree views' columns; each is the name of the property the column shows.
    /// </summary>
    internal static class TreeViewConstants
    {
        /// <summary>
        /// Renaming a constant here also changes its string value, so the new name must still match
        /// the property the column shows.
        /// </summary>
        internal static class ColumnName
        {
            internal const string TypeDisp = nameof(TypeDisp);
            internal const string SequenceNumber = nameof(SequenceNumber);
            internal const string Name = nameof(Name);
            internal const string IdOrName = nameof(IdOrName);
            internal const string Function = nameof(Function);
            internal const string Description = nameof(Description);
            internal const string ProjectSelected = nameof(ProjectSelected);
            internal const string IoLink = nameof(IoLink);
            internal const string IoFunction = nameof(IoFunction);
            internal const string IoSymbolic = nameof(IoSymbolic);
            internal const string IoText = nameof(IoText);
        }
    }
}
