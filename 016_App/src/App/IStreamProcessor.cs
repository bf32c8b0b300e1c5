using System;
using System.IO;

namespace App
{
	/// <summary>
	/// Processes a stream, reports whether more remains and gives a name; also IDisposable.
	/// </summary>
	public interface IStreamProcessor : IDisposable
	{
		void ProcessStream(Stream stream);

		bool HasMore();

		string GetName();
	}
}
