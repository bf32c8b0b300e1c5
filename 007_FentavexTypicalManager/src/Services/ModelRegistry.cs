/*
 * Public class with no members in this declaration.
 */
namespace Fentavex.TypicalManager.Services
{
  public class ModelRegistry
  {
  }
}
