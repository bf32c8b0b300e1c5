/*
 * Gives version upgraders a running "current version". Each created step records a move from that
 * version to a new one built from the subclass's Major and Minor plus the given build and
 * revision, then advances the current version. Steps can optionally carry company-standard or
 * database actions.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater
{
    internal abstract class VersionUpgrader
    {
        /// <summary>
        /// Starts as the constructor's version and is overwritten by every CreateUpgradeStep call,
        /// so its value depends on how many steps were already created.
        /// </summary>
        Version fFromVersion;

        protected VersionUpgrader(Version initialVersion)
        {
            this.fFromVersion = initialVersion;
        }

        public Version LastVersion
        {
            get { return fFromVersion; }
        }

        /// <summary>
        /// Example: Major 5, Minor 1 and current version 5.1.2308.0 with build 2308, revision 1
        /// give a step from 5.1.2308.0 to 5.1.2308.1. The current version then becomes 5.1.2308.1.
        /// </summary>
        protected TmUpdate CreateUpgradeStep(int build, int revision, string path)
        {
            var toVersion = new Version(Major, Minor, build, revision);
            var result = new TmUpdate(fFromVersion, toVersion, path);
            fFromVersion = toVersion;
            return result;
        }

        protected TmUpdate CreateUpgradeStep(int build, int revision, string path,
            params Action<CompanyStandard>[] updateMethods)
        {
            var result = CreateUpgradeStep(build, revision, path);
            // The null check covers an explicit null array. Calls with no actions at all bind to
            // the three-argument overload instead.
            if (updateMethods != null)
                foreach (var updateMethod in updateMethods)
                    result.UpdateCompanyStandardMethods.Add(updateMethod);
            return result;
        }

        protected TmUpdate CreateUpgradeStep(int build, int revision, string path,
            params Action<TypicalManagerDatabase>[] updateMethods)
        {
            var result = CreateUpgradeStep(build, revision, path);
            if (updateMethods != null)
                foreach (var updateMethod in updateMethods)
                    result.UpdateDatabaseMethods.Add(updateMethod);
            return result;
        }

        protected abstract int Major { get; }
        protected abstract int Minor { get; }
    }
}
