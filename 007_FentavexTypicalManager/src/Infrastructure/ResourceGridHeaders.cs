namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The grid headers shared by the business layer and the client's grids; without the hidden
    /// texts a header is its key as "[key]".
    /// </summary>
    public static class ResourceGridHeaders
    {
        public static string Gridheader_Project => "[Gridheader_Project]";

        public static string Gridheader_Name => "[Gridheader_Name]";

        public static string Gridheader_Expression => "[Gridheader_Expression]";

        public static string ReferencedIn => "[ReferencedIn]";
    }
}
