namespace Fentavex.TypicalManager.Interface.DataLayer
{
    /// <summary>
    /// Only Ok means the connection may be used.
    /// </summary>
    public enum LoginResult
    {
        Ok,
        Canceled,
        Failed,
        // The names the client's login code uses for the same results.
        Success = Ok,
        SucceedLogin = Ok,
        WrongPassword = Failed
    }
}
