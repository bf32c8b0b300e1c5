namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// An enum value with the name that a combo box shows for it.
    /// </summary>
    public class GuiEnumItem<T>
    {
        public GuiEnumItem(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public T Value { get; }

        public override string ToString() => Name;
    }
}
