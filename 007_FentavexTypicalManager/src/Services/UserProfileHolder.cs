/*
 * Holds the user profile given to the constructor in a read-only field, set once and not
 * reassigned afterwards.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    public class UserProfileHolder
    {
        private readonly IUserProfile mUserProfile;

        /// <summary />
        /// <param name="e"></param>
        public UserProfileHolder(IUserProfile e)
        {
            mUserProfile = e;
        }
    }
}
