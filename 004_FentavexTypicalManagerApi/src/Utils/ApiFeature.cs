/*
 * Features a caller can name when connecting; only Electrical maps to a module permission.
 */
namespace Fentavex.TypicalManager.Api.Utils
{
    public enum ApiFeature
    {
        Unknown,
        Electrical,
    }
}
