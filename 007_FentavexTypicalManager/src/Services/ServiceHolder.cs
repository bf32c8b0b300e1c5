/*
 * Resolves the project product validator through ServiceLocator at construction and keeps it
 * read-only.
 */
namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    public partial class ServiceHolder
    {
        private readonly IProjectProductValidator mValidator;

        /// <summary />
        public ServiceHolder()
        {
            mValidator = ServiceLocator.Get<IProjectProductValidator>();
        }
    }
}
