/*
 * Holds a progress controller passed in by its creator and a boolean flag that starts false.
 */
namespace Fentavex.TypicalManager.Services
{
    sealed class ProgressHolder
    {
        bool s_IsUpdatingIoCard;
        private readonly ProgressController _processingProgress;

        public ProgressHolder(ProgressController processingProgress)
        {
            _processingProgress = processingProgress;
        }
    }
}
