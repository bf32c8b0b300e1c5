/*
 * Declares an abstract base type whose only constructor is protected and empty.
 */
namespace Fentavex.TypicalManager.Services;

public abstract class BaseComponent
{
    protected BaseComponent()
    {
    }
}
