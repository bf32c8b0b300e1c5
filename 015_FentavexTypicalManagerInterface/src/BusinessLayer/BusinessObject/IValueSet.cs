/*
 * Named value set with a Guid, description, enabled, complete and in-use flags, key and target
 * name strings, its config, attributes, key attributes and company standard; Name is its only
 * settable member.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IValueSet : IFentavexOid, ILinkedOwner
    {
        Guid GlobalId { get; }
        string Name { get; set; }
        string Description { get; }
        bool Enabled { get; }
        bool IsComplete { get; }
        bool InUse { get; }
        string KeyNames { get; }
        string TargetNames { get; }

        IValueSetConfig Config { get; }
        IEnumerable<IValueSetAttribute> ValueSetAttributes { get; }
        IEnumerable<IValueSetConfigAttribute> KeyAttributes { get; }
        ICompanyStandard CompanyStandard { get; }
    }
}
