using System;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The client assembly's own data.
	/// </summary>
	internal class AssemblyAccessor
	{
		public Version AssemblyVersion => typeof(AssemblyAccessor).Assembly.GetName().Version;
	}
}
