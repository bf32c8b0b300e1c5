namespace Fentavex.TypicalManager.DevExpressComponent.Enums
{
    public static class TableTypeExtensions
    {
        /// <summary>
        /// The report's name of the table or relation: the enum name with spaces for underscores.
        /// </summary>
        public static string Name(this TableType tableType)
        {
            return tableType.ToString().Replace('_', ' ');
        }
    }
}
