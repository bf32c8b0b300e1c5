/*
 * Holds the user given to the constructor in a read-only field, set once at construction.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    public class UserHolder
    {
        private readonly IUser mUser;

        /// <summary />
        /// <param name="e"></param>
        public UserHolder(IUser e)
        {
            mUser = e;
        }
    }
}
