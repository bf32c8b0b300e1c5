/*
 * Builds the chain of update steps for major version 5, minor version 1, starting from the version
 * passed to the constructor. Most steps use the empty update script. One step also runs a
 * per-company-standard action that makes sure article settings exist.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Properties;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater
{
    internal class ToVersionV51Upgrader : VersionUpgrader
    {
        public ToVersionV51Upgrader(System.Version initialVersion) : base(initialVersion)
        {
        }

        protected override int Major => 5;

        protected override int Minor => 1;

        /// <summary>
        /// Order matters, because each step's source version is the target of the one before. The
        /// first call goes straight from the initial version to 5.1.2307.0. Then build 2308
        /// revision 0 leads to 5.1.2308.0, and revision 1 continues from 5.1.2308.0 to 5.1.2308.1.
        /// </summary>
        public void AppendSteps(System.Collections.Generic.IList<TmUpdate> updateSteps)
        {
            updateSteps.Add(CreateUpgradeStep(2307, 0, Resources.DBUpdate_empty)); 
            updateSteps.Add(CreateUpgradeStep(2308, 0, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2308, 1, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2309, 0, Resources.DBUpdate_5_1_2308_0_TO_5_1_2309_0));
            updateSteps.Add(CreateUpgradeStep(2309, 1, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2310, 0, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2312, 0, Resources.DBUpdate_empty));
            // The action takes a CompanyStandard, so this call binds to the overload that adds it
            // to UpdateCompanyStandardMethods rather than to the database actions.
            updateSteps.Add(CreateUpgradeStep(2313, 0, Resources.DBUpdate_empty, EnsureArticleSettingsExist));
            updateSteps.Add(CreateUpgradeStep(2314, 0, Resources.DBUpdate_5_1_2313_0_TO_5_1_2314_0));
            updateSteps.Add(CreateUpgradeStep(2316, 0, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2401, 0, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2401, 1, Resources.RemoveAllowedValuesFromRootAndRemoveDuplicates));
            updateSteps.Add(CreateUpgradeStep(2402, 0, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2402, 1, Resources.DBUpdate_empty));
        }

        /// <summary>
        /// Resolves the service at each call instead of in the constructor, so the lookup happens
        /// only when the step actually runs.
        /// </summary>
        private void EnsureArticleSettingsExist(CompanyStandard companyStandard)
        {
            ServiceLocator.Resolve<ICompanyStandardService>().EnsureArticleSettingExist(companyStandard);
        }
    }
}
