/*
 * Gives each locker its lock key: a business object is keyed by its global id, and a Guid by
 * itself.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal partial class FentavexBaseLocker
    {
        protected override Guid ToKey(IFentavexBase fentavexBase) => fentavexBase.GetGlobalId();
    }

    internal partial class GuidLocker
    {
        protected override Guid ToKey(Guid e) => e;
    }
}
