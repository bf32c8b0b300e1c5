// Stand-in for the CAD host's runtime API (Autodesk.AutoCAD.Runtime): command registration and the add-in entry point.
using System;

namespace Autodesk.AutoCAD.Runtime
{
	public enum CommandFlags
	{
		Modal = 0
	}

	/// <summary>
	/// Marks a method as a host command; the stand-in's command line finds it by GlobalName.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class CommandMethodAttribute : Attribute
	{
		public CommandMethodAttribute(string globalName)
		{
			GlobalName = globalName;
		}

		public CommandMethodAttribute(string globalName, CommandFlags flags) : this(globalName)
		{
		}

		public string GlobalName { get; }
	}

	public interface IExtensionApplication
	{
		void Initialize();
		void Terminate();
	}
}
