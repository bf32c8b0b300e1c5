/*
 * Current returns the assigned instance mapper, or the shared DefaultStrategy while none is
 * assigned.
 */
namespace Fentavex.TypicalManager.Services
{
  internal static class StrategyResolver
  {
    private static IInstanceMapper instance;
    private static readonly DefaultStrategy defaultInstance = new DefaultStrategy();

    internal static IInstanceMapper Current { get => instance ?? defaultInstance; }
  }
}
