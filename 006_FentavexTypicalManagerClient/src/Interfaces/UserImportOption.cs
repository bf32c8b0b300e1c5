/*
 * Import options: importing empty values and assigning a parent to a child.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
  public enum UserImportOption
  {
    ImportEmptyValue,
    AssignParentToChild
  }
}
