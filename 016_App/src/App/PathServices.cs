namespace App
{
	/// <summary>
	/// Two small interfaces: one returns three folder paths, the other writes one line of text.
	/// </summary>
	public interface IPathProvider
	{
		string GetRootPath();

		string GetTempPath();

		string GetConfigPath();
	}
	public interface ILogWriter
	{
		void WriteLine(string message);
	}
}
