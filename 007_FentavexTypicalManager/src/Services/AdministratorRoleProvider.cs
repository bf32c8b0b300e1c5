/*
 * Reads user profiles through the SessionUnitOfWork inherited from TypicalServiceBase and answers
 * profile questions for both the repository and the service interfaces. The current profile is
 * found from the logged-in user's UserId, and a named profile through the owning User's UserName.
 * GetAll hands out the same unfiltered collection as GetAllProfiles. RefreshProfiles reloads each
 * profile from the store so the session holds current values.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal class AdministratorRoleProvider : TypicalServiceBase, IUserProfileRepository, Interface.BusinessLayer.Service.IUserProfileService
    {
        #region fields

        private const string adminUserName = "Administrator";

        #endregion fields

        #region constructor

        public AdministratorRoleProvider()
        {
        }

        #endregion constructor

        public void RefreshProfiles()
        {
            foreach (var profile in GetAllProfiles())
                SessionUnitOfWork.Reload(profile);
        }

        public UserProfile GetCurrentProfile()
            => SessionUnitOfWork.GetObjectByKey<User>(serviceContainer.DataContext.LoggedIn.UserId)?.UserProfile;

        public UserProfile GetProfileByName(string login)
            => SessionUnitOfWork.FindObject<User>(CriteriaOperator.Parse("UserName = ?", login))?.UserProfile;

        public XPCollection<UserProfile> GetAllProfiles() => new XPCollection<UserProfile>(SessionUnitOfWork, (CriteriaOperator)null);

        public IEnumerable<IUserProfile> GetAll() => GetAllProfiles();

        /// <summary>
        /// Returns false for null or any object that is not a UserProfile; the Administrator
        /// profile counts as active even when none of its users is enabled.
        /// </summary>
        public bool IsProfileActive(IUserProfile userProfile)
            => userProfile is UserProfile profile && (profile.Name == adminUserName || profile.Users.Any(user => user.Enabled));
    }
}
