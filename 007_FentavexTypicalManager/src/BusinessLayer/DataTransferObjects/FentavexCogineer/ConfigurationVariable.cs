namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer
{
	/// <summary>
	/// A configuration variable of a typical instance and its value.
	/// </summary>
	public class ConfigurationVariable
	{
		public string Name { get; set; }

		public string Value { get; set; }
	}
}
