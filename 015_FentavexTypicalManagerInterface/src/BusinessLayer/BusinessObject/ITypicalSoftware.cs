/*
 * Plugin typical with a text file and a settable encoding string.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITypicalSoftware : ITypicalPlugin
    {
        string TypicalTextFile { get; }
        string Encoding { get; set; }
    }
}
