using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    /// <summary>
    /// The user profiles, as the user administration lists them.
    /// </summary>
    public interface IUserProfileService
    {
        IEnumerable<IUserProfile> GetAll();
    }
}
