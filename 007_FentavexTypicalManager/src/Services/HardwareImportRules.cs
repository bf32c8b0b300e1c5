/*
 * Implements IHardwareRowMerger with only a parameterless constructor and no state.
 */
#pragma warning disable CS1591

#pragma warning restore CS1591

namespace Fentavex.TypicalManager.Services
{
	internal sealed class HardwareImportRules : IHardwareRowMerger
	{
		public HardwareImportRules()
		{
		}
	}
}
