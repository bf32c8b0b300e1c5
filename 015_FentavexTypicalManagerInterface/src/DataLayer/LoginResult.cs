namespace Fentavex.TypicalManager.Interface.DataLayer
{
    /// <summary>
    /// Only Ok means the connection may be used.
    /// </summary>
    public enum LoginResult
    {
        Ok,
        Canceled,
        Failed
    }
}
