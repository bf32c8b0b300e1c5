namespace Fentavex.TypicalManager.Client.Interfaces
{
	/// <summary>
	/// Watches the attribute values for circular references while a screen is built.
	/// </summary>
	internal interface IAttributeMonitor
	{
		void Start();

		void Stop();
	}
}
