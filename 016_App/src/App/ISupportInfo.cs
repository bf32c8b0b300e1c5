using System.Collections.Generic;
using Fentavex.TypicalManager.Utils.Enums;

namespace App
{
	/// <summary>
	/// Exposes a map from SolutionArticle values to strings, with methods to load it and to open
	/// one article.
	/// </summary>
	public interface ISupportInfo
	{
		Dictionary<SolutionArticle, string> SupportUrls { get; }

		void LoadSupportUrls();

		void OpenArticle(SolutionArticle article);
	}
}
