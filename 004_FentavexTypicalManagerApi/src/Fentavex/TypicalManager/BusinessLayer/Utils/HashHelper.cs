namespace Fentavex.TypicalManager.BusinessLayer.Utils
{
    /// <summary>
    /// One hash code of several values.
    /// </summary>
    public static class HashHelper
    {
        public static int GetHashCode(params object[] values) => App.HashCodeHelper.Combine(values);
    }
}
