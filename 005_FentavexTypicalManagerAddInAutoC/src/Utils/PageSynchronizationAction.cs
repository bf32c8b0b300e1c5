/*
 * Numbered codes for page synchronization actions, with None as zero.
 */
namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public enum PageSynchronizationAction
    {
        None = 0,
        UpdateGuid = 1,
        RenameDrawing = 2,
        NewDrawing = 3,
        AcadGuidIssue = 4
    }
}
