/*
 * Links a user id to a Windows security identifier and a Windows group id.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IWindowsUser : IFentavexOid
    {
        int UserId { get; }
        string Sid { get; }
        int WindowsGroupId { get; }
    }
}
