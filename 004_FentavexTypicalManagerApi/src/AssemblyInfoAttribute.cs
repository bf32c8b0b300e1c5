/*
 * Assembly-level attribute that takes a string and stores nothing.
 */
namespace Fentavex.TypicalManager.Api;

using System;

[AttributeUsage(AttributeTargets.Assembly)]
internal class AssemblyInfoAttribute : Attribute
{
    public AssemblyInfoAttribute(string str) { }
}
