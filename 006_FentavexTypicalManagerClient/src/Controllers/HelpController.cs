using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// Shows the help file that lies beside the program, at the topic of the screen, and the forums whose addresses
	/// the program's configuration names.
	/// </summary>
	public class HelpController : IHelpController
	{
		private static string HelpFile => Path.ChangeExtension(Application.ExecutablePath, "chm");

		public void ShowHelpContent(int formTag, Control owner)
		{
			if (File.Exists(HelpFile))
				Help.ShowHelp(owner, HelpFile, HelpNavigator.TopicId, formTag.ToString());
		}

		public void OpenTypicalManagerSupportForums() => Open(ConfigurationManager.AppSettings["SupportForums"]);

		public void OpenTypicalManagerUserForums() => Open(ConfigurationManager.AppSettings["UserForums"]);

		private static void Open(string address)
		{
			if (!string.IsNullOrEmpty(address))
				Process.Start(address);
		}
	}
}
