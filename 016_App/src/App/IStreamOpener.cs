using System;
using System.IO;

namespace App
{
	/// <summary>
	/// Opens a Stream for a path; the opener itself implements IDisposable.
	/// </summary>
	public interface IStreamOpener : IDisposable
	{
		Stream OpenStream(string path);
	}
}
