namespace Fentavex.TypicalManager.Client.Interfaces
{
	/// <summary>
	/// The message that the attribute value monitor kept about a circular reference, if it kept one.
	/// </summary>
	internal interface IAttributeMonitorReader
	{
		bool HasMessage { get; }

		string GetMessage();
	}
}
