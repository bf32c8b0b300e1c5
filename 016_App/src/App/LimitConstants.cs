/*
 * Holds one shared size limit of 100.
 */
namespace App
{
    public static class LimitConstants
    {
        public const int MaxSize = 100;
    }
}
