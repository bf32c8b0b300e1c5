/*
 * Wraps a business-layer company standard for API callers and exposes its name and its projects.
 * Projects is rebuilt on every read by a new ApiContextConverter, so each read returns a new list
 * of new ApiProject wrappers.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Api.ApplicationService
{
    public sealed class ApiCompanyStandard
    {
        #region Fields
        
        private readonly BusinessLayer.BusinessObjects.CompanyStandard fCompanyStandard;

        #endregion

        internal ApiCompanyStandard(BusinessLayer.BusinessObjects.CompanyStandard companyStandard)
        {
            fCompanyStandard = companyStandard;
        }

        #region Properties
        
        public string Name => fCompanyStandard.Name;

        public List<ApiProject> Projects
        {
            get
            {
                ApiContextConverter contextConverter = new();
                // Adding to or removing from the returned list changes nothing stored, because the
                // list is built fresh for this read.
                return contextConverter.GetProjects(fCompanyStandard);
            }
        }

        #endregion
    }
}
