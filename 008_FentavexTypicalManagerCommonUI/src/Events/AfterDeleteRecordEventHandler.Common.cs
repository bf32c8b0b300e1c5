namespace Fentavex.TypicalManager.Common.UI.Events
{
    /// <summary>
    /// Raised after records have been deleted, with the deleted records.
    /// </summary>
    public delegate void AfterDeleteRecordEventHandler(object sender, AfterDeleteRecoredEventArgs e);
}
