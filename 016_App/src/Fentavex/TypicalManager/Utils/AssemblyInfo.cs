using System;
using System.IO;
using System.Reflection;

namespace Fentavex.TypicalManager.Utils
{
	/// <summary>
	/// Version and build time of the running program.
	/// </summary>
	public class AssemblyInfo
	{
		private static Assembly Program => Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

		public string AssemblyInformationalVersion =>
			Program.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? Program.GetName().Version.ToString();

		public DateTime AssemblyBuildDateTime => File.GetLastWriteTime(Program.Location);
	}

	public static class YFactory
	{
		/// <summary>
		/// Gives the value back; null is refused, naming the owner.
		/// </summary>
		public static T CheckIfOk<T>(T value, string owner) where T : class
			=> value ?? throw new ArgumentNullException(owner);
	}
}
