/*
 * A user tied to a named database, with a Sid string and a flag for Windows accounts.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IDatabaseUser : IUser
    {
        string DatabaseName { get; }
        string Sid { get; }
        bool IsWindowsUser { get; }
    }
}
