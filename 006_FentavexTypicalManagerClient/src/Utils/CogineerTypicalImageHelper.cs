/*
 * Decides whether Eplan Cogineer/eBuild typicals belong to the most recent import of their typical
 * group, and builds tooltip text when they do not. For each group, it caches the newest FileDate
 * and the file name of the newest typical, fetched from the electrical service on first use.
 * Cached entries stay until ClearCaches or RemoveTypicalGroupFromCache is called, so results
 * change after a new import only once the cache is cleared. Typicals from other plugins always
 * count as imported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal sealed partial class CogineerTypicalImageHelper : ICogineerTypicalImageHelper
    {
        /// <summary>
        /// The service is wrapped in Lazy, so it is resolved only on the first cache miss.
        /// </summary>
        public CogineerTypicalImageHelper(Lazy<IElectricalService> electricalService)
        {
            ElectricalService = electricalService ?? throw new ArgumentNullException(nameof(electricalService));
        }

        void ICogineerTypicalImageHelper.ClearCaches()
        {
            fLastImportDateFiles.Clear();
            fLastImportDateTimes.Clear();
        }

        string ICogineerTypicalImageHelper.GetCogineerInstanceTemplateImageToolTipText(Configuration configuration)
        {
            // An empty or whitespace Typical name gives the invalid-name tooltip before any
            // instance is checked.
            if (string.IsNullOrWhiteSpace(configuration.Typical))
            {
                return Client.Properties.Resources.GetString("ToolTip_InvalidCogineerTypicalName");
            }
            // All is true on an empty sequence, so a configuration without typical instances gets
            // an empty tooltip.
            if (configuration.ConfigurationTypicals.SelectMany(x => x.TypicalInstances)
                .Select(x => x.TypicalElectrical.TypicalElectrical).All(x => IsTypicalImportedOnLastImport(x)))
            {
                return string.Empty;
            }
            // The configuration's Typical name is used as the group key for looking up the last
            // imported file name.
            return Client.Properties.Resources.GetString("ToolTip_InstanceTemplateNotPresentInLastImport", GetLastImportFileName(configuration.Typical));
        }
        string ICogineerTypicalImageHelper.GetCogineerInstanceTypicalImageToolTipText(ITypicalElectrical typicalElectrical)
        {
            return GetCogineerTypicalImageToolTipText(typicalElectrical, true);
        }
        string ICogineerTypicalImageHelper.GetCogineerTypicalImageToolTipText(ITypicalElectrical typicalElectrical)
        {
            return GetCogineerTypicalImageToolTipText(typicalElectrical, false);
        }
        private string GetCogineerTypicalImageToolTipText(ITypicalElectrical typicalElectrical, bool isInstanceTypical)
        {
            var cogineerTypicalGroup = typicalElectrical.GetCogineerTypcalGroup();
            if (string.IsNullOrWhiteSpace(cogineerTypicalGroup))
            {
                return Client.Properties.Resources.GetString("ToolTip_InvalidCogineerTypicalName");
            }

            // An up-to-date typical yields an empty string. Otherwise the tooltip differs only in
            // wording for instance and non-instance typicals.
            if (IsTypicalImportedOnLastImport(typicalElectrical)) { return string.Empty; }
            if (!isInstanceTypical)
            {
                return Client.Properties.Resources.GetString("ToolTip_TypicalNotPresentInLastImport", GetLastImportFileName(cogineerTypicalGroup));
            }
            return Client.Properties.Resources.GetString("ToolTip_InstanceTypicalNotPresentInLastImport", GetLastImportFileName(cogineerTypicalGroup));
        }

        bool ICogineerTypicalImageHelper.IsTypicalImportedOnLastImport(ITypicalElectrical typicalElectrical)
        {
            return IsTypicalImportedOnLastImport(typicalElectrical);
        }
        private bool IsTypicalImportedOnLastImport(ITypicalElectrical typicalElectrical)
        {
            if (typicalElectrical == null) { return false; }

            // An exact, case-sensitive comparison: any other plugin name counts as imported.
            if (typicalElectrical.PluginModuleSetting.Name != "Eplan Cogineer/eBuild")
            {
                return true;
            }

            var cogineerTypicalGroup = typicalElectrical.GetCogineerTypcalGroup();
            if (string.IsNullOrWhiteSpace(cogineerTypicalGroup))
            {
                return false;
            }

            // A typical is outdated when its FileDate is more than fImportMargeSpan earlier than
            // the group's newest FileDate. Example: the newest is 10:00:05, so the threshold is
            // 10:00:03; a typical dated 10:00:04 passes and one dated 10:00:02 fails.
            if (typicalElectrical.FileDate < (GetLastImportDateTime(cogineerTypicalGroup) - fImportMargeSpan))
            {
                return false;
            }
            return true;
        }

        void ICogineerTypicalImageHelper.RemoveTypicalGroupFromCache(string cogineerTypicalGroup)
        {
            fLastImportDateFiles.Remove(cogineerTypicalGroup);
            fLastImportDateTimes.Remove(cogineerTypicalGroup);
        }

        private string GetLastImportFileName(string cogineerTypicalGroup)
        {
            if (fLastImportDateFiles.TryGetValue(cogineerTypicalGroup, out var filname)) { return filname; }
            var elements = ElectricalService.Value.GetTypicalsByPluginName("Eplan Cogineer/eBuild").Where(typical => typical.GetCogineerTypcalGroup() == cogineerTypicalGroup).ToList();

            // An empty group is not cached, so later calls query the service again.
            if (elements.IsNullOrEmpty()) { return string.Empty; }
            // OrderBy followed by Last picks the latest FileDate; on ties, the last one in the
            // service's order wins.
            var filename = elements.OrderBy(typical => typical.FileDate).Last().FileName;

            fLastImportDateFiles.Add(cogineerTypicalGroup, filename);
            return filename;
        }
        private DateTime GetLastImportDateTime(string cogineerTypicalGroup)
        {
            if (fLastImportDateTimes.TryGetValue(cogineerTypicalGroup, out var dateTime))
            {
                return dateTime;
            }
            var typicalElectricals = ElectricalService.Value.GetTypicalsByPluginName("Eplan Cogineer/eBuild").Where(typical => typical.GetCogineerTypcalGroup() == cogineerTypicalGroup).ToList();
            if (typicalElectricals.IsNullOrEmpty())
            {
                // Returning MinValue plus the margin means the caller's subtraction lands exactly
                // on MinValue without underflowing, so every typical passes. This result is not
                // cached.
                return DateTime.MinValue + fImportMargeSpan;
            }
            var lastFileDate = typicalElectricals.Select(typical => typical.FileDate).OrderBy(fileDate => fileDate).Last();
            fLastImportDateTimes.Add(cogineerTypicalGroup, lastFileDate);

            return lastFileDate;
        }

        /// <summary>
        /// Both dictionaries are keyed by typical group name and filled only on cache misses; Add
        /// is reached only after a failed TryGetValue, so keys never collide.
        /// </summary>
        private readonly Dictionary<string, DateTime> fLastImportDateTimes = new Dictionary<string, DateTime>();
        private readonly Dictionary<string, string> fLastImportDateFiles = new Dictionary<string, string>();
        /// <summary>
        /// Tolerance for FileDate differences between typicals written in the same import.
        /// </summary>
        private readonly TimeSpan fImportMargeSpan = TimeSpan.FromSeconds(2);
    }
}
