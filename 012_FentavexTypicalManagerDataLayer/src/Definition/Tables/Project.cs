namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    /// <summary>
    /// Column names of the Project table that the team activity query reads.
    /// </summary>
    internal enum Project
    {
        Name
    }
}
