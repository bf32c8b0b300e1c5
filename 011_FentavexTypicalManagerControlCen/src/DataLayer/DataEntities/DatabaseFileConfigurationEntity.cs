/*
 * Describes the growth setting of one data or log file and judges it against a fixed 10 percent
 * growth target.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces; 

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities
{
    public class DatabaseFileConfigurationEntity : IDatabaseFileConfigurationEntity
    {
        public const int RequiredGrowthPercentage = 10;

        public enum SqlFileTypes { Log, Data };

        public DatabaseFileConfigurationEntity(SqlFileTypes fileType)
        {
            FileType = fileType;
        }

        public SqlFileTypes FileType { get; }

        public int Growth { get; set; }

        public bool IsGrowthTypePercentage { get; set; }

        public string FileName { get; set; } 

        public bool NeedsOptimizeFile
        {
            // Any fixed-size growth is flagged, and so is percentage growth below 10; for example
            // 64 MB gives true, 5% gives true and 10% gives false.
            get { return !IsGrowthTypePercentage || Growth < RequiredGrowthPercentage; }
        }

        public override string ToString()
        {
            // Gives text such as "Data file 10 %" or "Log file 64 MB".
            return string.Format("{0} file {1} {2}", FileType, Growth, IsGrowthTypePercentage ? "%" : "MB");
        }
    }
}
