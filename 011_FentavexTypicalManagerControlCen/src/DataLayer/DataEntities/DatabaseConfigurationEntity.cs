/*
 * Holds one database's configuration settings, judges each against a fixed target, and turns the
 * settings that miss their target into a text list of recommendations. Callers set the properties
 * with no validation, and every result is computed from whatever values were set last. Each
 * NeedsOptimize property tests one setting, and OptimizeRequired combines them with the growth
 * check of the data and log file entries created with the object. OptimizeRecommendations runs the
 * same checks in the same order and writes one line per failing check. ToString returns that text
 * under a heading, or a localized message when it is empty.
 */
using System;
using System.Linq;
using System.Text;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.Utils.Helpers;
using Localization = Fentavex.TypicalManager.BusinessLayer.Context.Language.LocalizationHelper;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities
{
    public class DatabaseConfigurationEntity : IOptimizeDatabaseConfigurationEntity
    {
        public DatabaseConfigurationEntity()
        {
        }


        public int CompatibilityLevel { get; set; }
        public int SqlServerCompatibilityLevelMax { get; set; }

        public bool AutoClose { get; set; }

        public int RecoveryModel { get; set; }

        public long SqlServerMaxMemorySettingInMb { get; set; }

        public long SqlServerPhysicalMemoryInMb { get; set; }

        /// <summary>
        /// RecoveryModelToName maps 3 to "SIMPLE", and any other stored value makes
        /// NeedsOptimizeRecoveryModel true.
        /// </summary>
        public const int RequiredRecoveryModel = 3;

        private const long RequiredSqlServerMemoryInMB = 2000; //  MB

        /// <summary>
        /// The share of physical memory suggested as the SQL Server max memory in
        /// RecommendedSqlServerMemoryInMb.
        /// </summary>
        private const double DefaultMemoryPercentageVsPhysical = 0.75;

        /// <summary>
        /// NeedsOptimizeSqlServerMemory flags any max memory setting at or above this threshold.
        /// </summary>
        private const long MsDefaultSqlServerMemoryInMB = 2147480000;
        //  in MB

        private readonly DatabaseFileConfigurationEntity[] fFiles = new[] { new DatabaseFileConfigurationEntity(DatabaseFileConfigurationEntity.SqlFileTypes.Data), new DatabaseFileConfigurationEntity(DatabaseFileConfigurationEntity.SqlFileTypes.Log) };
        /// <summary>
        /// Returns the array itself, so a caller that changes Growth or IsGrowthTypePercentage on
        /// an element changes OptimizeRequired and the recommendations.
        /// </summary>
        public DatabaseFileConfigurationEntity[] Files { get { return fFiles; } }

        /// <summary>
        /// The same two-element array, typed to the interface.
        /// </summary>
        public IDatabaseFileConfigurationEntity[] FileConfiguration
        {
            get
            {
                return fFiles;
            }
        }

        public long RecommendedSqlServerMemoryInMb
        {
            // Takes 75% of physical memory and rounds it to whole hundreds of MB, with
            // Convert.ToInt64 rounding halves to even; for example 8191 MB gives 6143.25, then
            // 61.4325, then 61, so the result is 6100.
            get { return (Convert.ToInt64((SqlServerPhysicalMemoryInMb * DefaultMemoryPercentageVsPhysical) / 100) * 100); }
        }

        public bool OptimizeRequired
        {
            get
            {
                // The || chain stops at the first true check, and Files.Any covers both the data
                // and the log entry.
                return
                  NeedsOptimizeCompatibilityLevel ||
                  NeedsOptimizeAutoClose ||
                  NeedsOptimizeRecoveryModel ||
                  NeedsOptimizeSqlServerMemory ||
                  Files.Any(f => f.NeedsOptimizeFile);
            }
        }

        public bool NeedsOptimizeCompatibilityLevel
        {
            // True only below the maximum; for example level 140 against a maximum of 150 is
            // flagged, while an equal level is not.
            get { return CompatibilityLevel < SqlServerCompatibilityLevelMax; }
        }

        public bool NeedsOptimizeAutoClose
        {
            // AutoClose set to on is always flagged.
            get { return AutoClose; }
        }

        public bool NeedsOptimizeRecoveryModel
        {
            get { return RecoveryModel != RequiredRecoveryModel; }
        }

        public bool NeedsOptimizeSqlServerMemory
        {
            get { return SqlServerMaxMemorySettingInMb >= MsDefaultSqlServerMemoryInMB; }
        }

        public override string ToString()
        {
            string strOptimizationRecommendations = OptimizeRecommendations();

            if (strOptimizationRecommendations.IsNullOrWhiteSpace())
            //  No further optimization recommendations.
            //  We get here if the SQL Server Configuration is as recommended regardless of whether or not the actual SQL Server database config is optimized.
            {
                return Localization.GetMessage("SQLSettings_Optimal");
            }

            // Each recommendation line already ends with a newline from AppendLine, so the text
            // ends with a trailing line break.
            return $"Optimization recommended:{Environment.NewLine}{strOptimizationRecommendations}";
        }

        public string OptimizeRecommendations()
        {
            // Lines are added in the same order as the checks in OptimizeRequired, so a new check
            // should be added in both places.
            StringBuilder sbRecommendation = new StringBuilder();

            if (NeedsOptimizeCompatibilityLevel)
                sbRecommendation.AppendLine($"- Increase CompatibilityLevel {CompatibilityLevel} to {SqlServerCompatibilityLevelMax}");

            if (NeedsOptimizeAutoClose)
                sbRecommendation.AppendLine($"- Setting AutoClose must be OFF");

            if (NeedsOptimizeRecoveryModel)
                sbRecommendation.AppendLine($"- Change RecoveryModel from {RecoveryModelToName(RecoveryModel)} to {RecoveryModelToName(RequiredRecoveryModel)}");

            if (NeedsOptimizeSqlServerMemory)
                sbRecommendation.AppendLine($"- Change SQL Server Memory from {SqlServerMaxMemorySettingInMb:N0} MB to {RecommendedSqlServerMemoryInMb:N0} MB");

            // Both branches name the percentage target; the non-percentage branch shows the
            // current growth in MB.
            foreach (var fileConfig in Files)
            {
                if (fileConfig.NeedsOptimizeFile)
                {
                    if (fileConfig.IsGrowthTypePercentage)
                        sbRecommendation.AppendLine($"- Increase {fileConfig.FileType} file growth from {fileConfig.Growth}% to {DatabaseFileConfigurationEntity.RequiredGrowthPercentage}%");
                    else
                        sbRecommendation.AppendLine($"- Increase {fileConfig.FileType} file growth from {fileConfig.Growth} MB to {DatabaseFileConfigurationEntity.RequiredGrowthPercentage}%");
                }
            }

            // Returns an empty string when no check fails, which ToString turns into the optimal
            // message.
            return sbRecommendation.ToString();
        }

        private string RecoveryModelToName(int recoveryModel)
        {
            // Values outside 1 to 3 come out as "Unknown" rather than throwing.
            switch (recoveryModel)
            {
                case 1: return "FULL";
                case 2: return "BULK_Logged";
                case 3: return "SIMPLE";
                default: return "Unknown";
            }
        }
    }
}
