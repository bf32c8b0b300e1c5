namespace App
{
	/// <summary>
	/// Two read-only strings for showing an item: a name and a description.
	/// </summary>
	public interface IDisplayItem
	{
		string DisplayName { get; }

		string Description { get; }
	}
}
