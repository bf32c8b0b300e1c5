/*
 * Reports which database and server settings need optimizing: compatibility level, auto close,
 * recovery model and server memory. It also gives recommended values and per-file growth checks.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces
{
	public interface IOptimizeDatabaseConfigurationEntity
	{
		bool NeedsOptimizeCompatibilityLevel { get; }
		bool NeedsOptimizeAutoClose { get; }
		bool NeedsOptimizeRecoveryModel { get; }
		bool NeedsOptimizeSqlServerMemory { get; }
		int SqlServerCompatibilityLevelMax { get; set; }
		long RecommendedSqlServerMemoryInMb { get; }
		
		IDatabaseFileConfigurationEntity[] FileConfiguration { get; }
	}
}
