/*
 * Three-state flag: HasActiveValueSet is true, false, or null when unset.
 */
namespace Fentavex.TypicalManager.Services
{
    internal class DefaultModuleValue : IValueSetState
    {
        public bool? HasActiveValueSet { get; set; }
    }
}
