/*
 * A read-only stored dashboard whose definition is a string, with a name, an enabled flag, the
 * last-change user and time, and its owning company standard.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IDashboard : IFentavexOid
    {
        string Name { get; }
        string Description { get; }
        string DashboardDefinition { get; }
        bool Enabled { get; }
        string UserName { get; }
        DateTime DateModified { get; }
        ICompanyStandard CompanyStandard { get; }
    }
}
