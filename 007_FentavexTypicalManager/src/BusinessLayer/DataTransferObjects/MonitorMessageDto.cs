namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
	/// <summary>
	/// A message of the attribute value monitor.
	/// </summary>
	public class MonitorMessageDto
	{
		public MonitorMessageDto(string message)
		{
			Message = message;
		}

		public string Message { get; }
	}
}
