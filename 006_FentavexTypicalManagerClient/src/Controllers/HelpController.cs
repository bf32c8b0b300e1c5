extern alias Api;
using System.Configuration;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// The API's help and support (the help file beside the program, at the topic of the screen; the support forum and
	/// knowledge-base articles), with the forums whose addresses the program's configuration names.
	/// </summary>
	public class HelpController : Api::Fentavex.TypicalManager.Utils.Controller.HelpController, IHelpController
	{
		public void ShowHelpContent(int formTag, Control owner) => ShowHelp(formTag, owner);

		public void OpenTypicalManagerSupportForums() => ShowSupport();

		public void OpenTypicalManagerUserForums() => Open(ConfigurationManager.AppSettings["UserForums"]);
	}
}
