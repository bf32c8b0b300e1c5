namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Asks the subscriber whether the filter string of the edit form may be applied.
    /// </summary>
    public delegate void ValidateFilterString(object sender, ValidateFilterStringEventArgs e);
}
