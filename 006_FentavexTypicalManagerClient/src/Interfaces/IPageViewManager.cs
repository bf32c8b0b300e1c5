namespace Fentavex.TypicalManager.Client.Interfaces
{
	/// <summary>
	/// Tells the usage tracking which screen is shown.
	/// </summary>
	internal interface IPageViewManager
	{
		void AnalyticsTrackPage(string page);
	}
}
