namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Base of the messages that carry data between parts of the program.
    /// </summary>
    public abstract class MessageBase
    {
    }
}
