/*
 * Application user: user name and name, enabled and system-account flags, a password string, an
 * owner definition Guid and a profile.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IUser : IFentavexOid
    {
        string UserName { get; }
        string Name { get; }
        bool Enabled { get; }
        string Password { get; }
        bool SystemAccount { get; }
        Guid OwnerDefinitionId { get; }
        IUserProfile UserProfile { get; }
    }
}
