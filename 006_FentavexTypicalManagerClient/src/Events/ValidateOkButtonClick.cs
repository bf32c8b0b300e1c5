namespace Fentavex.TypicalManager.Client.Events
{
    /// <summary>
    /// Checks the input of a generation dialog when OK is clicked; the handler sets the arguments' Message when the
    /// input is not accepted.
    /// </summary>
    public delegate void ValidateOkButtonClick(object sender, ValidateEventArgs e);
}
