/*
 * Windows group record: a group name and a settable security identifier string.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IWindowsGroup : IFentavexOid
    {
        string Group { get; }
        string Sid { get; set; }
    }
}
