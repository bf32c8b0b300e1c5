using System.Text;

namespace App
{
	/// <summary>
	/// Writes a whole string to a path with a caller-chosen Encoding, in the parameter order of
	/// File.WriteAllText.
	/// </summary>
	public interface ITextFileWriter
	{
		void WriteAllText(string path, string contents, Encoding encoding);
	}
}
