/*
 * Editable control for company standard article settings; it is initialized with an article source
 * and exposes that source plus an API key and language.
 */
using System;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface ICompanyStandardArticleSettingsUC : IEditableBaseUC
	{
		/// <summary>
		/// Handlers receive an ICompanyStandardArticleSettingsUC, from which ApiKey and the other
		/// values can be read.
		/// </summary>
		event Action<ICompanyStandardArticleSettingsUC> OnSaveAll;
		event EventHandler<CompanyStandardBeeFinityEventArgs> OnGetBeeFinitySettings;
		event EventHandler<ValidateBeeFinityEventArgs> OnValidateBeeFinitySettings;
		ArticleSource ArticleSource { get; }
		string ApiKey { get; }
		string ApiLanguage { get; }

		void Initialize(ArticleSource articleSource);
	}
}
