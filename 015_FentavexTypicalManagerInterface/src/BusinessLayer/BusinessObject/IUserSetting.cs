/*
 * Per-user setting with a user id and user, form, control, data and name strings, raw settings
 * bytes and a deleted flag.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IUserSetting : IFentavexOid
    {
        int UserId { get; }
        string Control { get; }
        string Data { get; }
        string Form { get; }
        string Name { get; }
        byte[] Settings { get; }
        bool IsDeleted { get; }
        IUser User { get; }
    }
}
