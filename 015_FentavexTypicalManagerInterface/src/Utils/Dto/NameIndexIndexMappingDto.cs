namespace Fentavex.TypicalManager.Interface.Utils.Dto
{
    /// <summary>
    /// A field name and the position of the sheet column mapped to it.
    /// </summary>
    public class NameIndexIndexMappingDto : INameIndexMapping
    {
        public NameIndexIndexMappingDto(string name, int index)
        {
            Name = name;
            Index = index;
        }

        public string Name { get; }
        public int Index { get; }
    }
}
