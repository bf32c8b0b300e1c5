using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Services
{
	/// <summary>
	/// The screens shown, handed to the program's analytics manager as page views.
	/// </summary>
	internal class PageViewManager : IPageViewManager
	{
		public void AnalyticsTrackPage(string page) => ServiceLocator.Get<IAnalyticsManager>().TrackTmPageView(page, null);
	}
}
