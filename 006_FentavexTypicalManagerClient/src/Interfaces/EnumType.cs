namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// One choice of an enum look-up: the enum value as int and the caption shown for it.
    /// </summary>
    public class EnumType
    {
        public EnumType(int key, string name)
        {
            Key = key;
            Name = name;
        }

        public int Key { get; }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
