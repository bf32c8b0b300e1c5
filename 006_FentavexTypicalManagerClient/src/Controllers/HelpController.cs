using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// Shows the help file that lies beside the program, at the topic of the screen, and the forums whose addresses
	/// the program's configuration names; support is the support forum, a knowledge-base article the address that the
	/// configuration gives under the article's name.
	/// </summary>
	public class HelpController : IHelpController, ISupportService
	{
		private static string HelpFile => Path.ChangeExtension(Application.ExecutablePath, "chm");

		public void ShowHelpContent(int formTag, Control owner)
		{
			if (File.Exists(HelpFile))
				Help.ShowHelp(owner, HelpFile, HelpNavigator.TopicId, formTag.ToString());
		}

		public void OpenTypicalManagerSupportForums() => Open(ConfigurationManager.AppSettings["SupportForums"]);

		public void OpenTypicalManagerUserForums() => Open(ConfigurationManager.AppSettings["UserForums"]);

		public void ShowSupport() => OpenTypicalManagerSupportForums();

		public void OpenKnowledgeBaseArticle(SolutionArticle article) => Open(ConfigurationManager.AppSettings[article.ToString()]);

		private static void Open(string address)
		{
			if (!string.IsNullOrEmpty(address))
				Process.Start(address);
		}
	}
}
