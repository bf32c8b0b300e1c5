namespace App
{
	/// <summary>
	/// Reads a value by string key, returned as the type T the caller names.
	/// </summary>
	public interface IConfigReader
	{
		T ReadValue<T>(string key);
	}
}
