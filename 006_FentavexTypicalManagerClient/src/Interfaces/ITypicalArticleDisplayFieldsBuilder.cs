/*
 * Empty public interface without a base type or any members.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ITypicalArticleDisplayFieldsBuilder
    {
    }
}
