/*
 * Holds one shared constant, a default cap of ten items.
 */
namespace App
{
    public class DefaultLimits
    {
        public const int DefaultMaxItems = 10;
    }
}
