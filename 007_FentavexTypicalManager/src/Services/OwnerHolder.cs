/*
 * Keeps the company standard repository given to the constructor in a field for later use.
 */
namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    public class OwnerHolder
    {
        private ICompanyStandardRepository mRepository;

        /// <summary />
        /// <param name="e"></param>
        public OwnerHolder(ICompanyStandardRepository e)
        {
            mRepository = e;
        }
    }
}
