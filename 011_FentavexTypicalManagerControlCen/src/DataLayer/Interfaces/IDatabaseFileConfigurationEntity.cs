/*
 * Describes one SQL file's optimization check: its file type and name, whether it needs
 * optimizing, and its growth amount. Growth is read as a percentage when IsGrowthTypePercentage is
 * true.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
    public interface IDatabaseFileConfigurationEntity
    {
		DatabaseFileConfigurationEntity.SqlFileTypes FileType { get; }
		bool NeedsOptimizeFile { get; }
		string FileName { get; }
		int Growth { get; }
		bool IsGrowthTypePercentage { get; }
	}
}
