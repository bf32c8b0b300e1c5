/*
 * Constants for the Name and Active column field names, spelled in one place.
 */
namespace Fentavex.TypicalManager.Client.Constants
{
    internal static class CompanyStandardColumnNames
    {
        public const string Name = "Name";
        public const string Active = "Active";
    }
}
