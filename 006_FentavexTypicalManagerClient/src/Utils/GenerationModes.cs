namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// The places of the generation form's mode choice: silent generation in the drawing tool, or an export file.
    /// </summary>
    internal static class GenerationModes
    {
        public const int Simple = 0;

        public const int Export = 1;
    }
}
