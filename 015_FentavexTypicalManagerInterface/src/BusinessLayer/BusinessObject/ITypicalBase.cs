/*
 * Shared typical definition with an editable name, groups, description, file name and flags, plus
 * a read-only file date, user name, image path, in-use flag, variables and company standard.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITypicalBase : IFentavexOid
    {
        bool IsTemplate { get; set; }
        string Name { get; set; }
        bool Enabled { get; set; }
        string Group { get; set; }
        string SubGroup { get; set; }
        string Description { get; set; }
        string FileName { get; set; }
        string UserName { get; }
        DateTime FileDate { get; }
        string TypicalImagePath { get; }
        bool InUse { get; }

        IEnumerable<ITypicalVariable> TypicalVariables { get; }
        ICompanyStandard CompanyStandard { get; }

        /// <summary>
        /// FileDate and UserName have no property setters, so these methods are the contract's only
        /// way to change them.
        /// </summary>
        void SetFileDate(DateTime fileDate);
        void SetUserName(string userName);
    }
}
