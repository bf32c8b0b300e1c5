/*
 * Reads user profiles: the current one, one by login, or all of them as an XPO collection. It also
 * offers a refresh and a check of whether a profile is active.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
public interface IUserProfileRepository
	{
	void RefreshProfiles();
	UserProfile GetCurrentProfile();
	UserProfile GetProfileByName(string login);
	XPCollection<UserProfile> GetAllProfiles();
	bool IsProfileActive(IUserProfile userProfile);
	}
}
