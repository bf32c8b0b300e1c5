/*
 * Attribute that takes one string argument and defines no members exposing it.
 */
namespace TypicalManager.AddIn;

internal class AssemblyInfoAttribute(string str) : System.Attribute;
