/*
 * Mapper holding a nested private pair type that binds two IInstanceProductInterface values,
 * exposed as Interface and Source. Both values are set once in the constructor and cannot change
 * afterwards.
 */
namespace Fentavex.TypicalManager.Services
{
  internal class SourceInterfaceMapper
  {
    private class InterfaceSourcePair
    {
      private readonly IInstanceProductInterface productInterface;
      private readonly IInstanceProductInterface source;

      internal InterfaceSourcePair(IInstanceProductInterface productInterface, IInstanceProductInterface source)
      {
        this.productInterface = productInterface;
        this.source = source;
      }

      internal IInstanceProductInterface Interface => productInterface;

      internal IInstanceProductInterface Source => source;
    }
  }
}
