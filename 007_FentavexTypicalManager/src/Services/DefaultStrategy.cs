/*
 * Instance mapper with only an empty public constructor; StrategyResolver uses it as its fallback.
 */
namespace Fentavex.TypicalManager.Services
{
  internal partial class DefaultStrategy : IInstanceMapper
  {
    public DefaultStrategy()
    {
    }
  }
}
