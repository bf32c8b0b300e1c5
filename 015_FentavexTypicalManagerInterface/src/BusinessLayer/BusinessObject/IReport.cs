/*
 * Declares a stored report with a name, description, user, modification time, definition text,
 * enabled flag and owning company standard.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IReport : IFentavexOid
    {
        string Name { get; }
        string Description { get; }
        string UserName { get; }
        DateTime DateModified { get; }
        string ReportDefinition { get; }
        bool Enabled { get; }
        ICompanyStandard CompanyStandard { get; }
    }
}
