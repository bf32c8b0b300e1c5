/*
 * Pairs one ILookUpListItem with one IAttributeLookUp and offers an IsNew flag and a parameterless
 * Delete.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IAllowedLookUpValue
    {
        ILookUpListItem LookUpListItem { get; }
        IAttributeLookUp AttributeLookUp { get; }
        bool IsNew { get; }
        void Delete();
    }
}
