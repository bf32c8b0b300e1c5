/*
 * Copy either returns an ICopyable on its own or takes a destination.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface ICopyable
    {
        ICopyable Copy();
        ICopyable Copy(ICopyable destination);
    }
}
