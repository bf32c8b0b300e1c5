using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Interfaces;

namespace Fentavex.TypicalManager.Utils.Controller
{
    /// <summary>
    /// Shows the main program's help file, which stands beside the API, at the topic asked for; support is the support
    /// forum, a knowledge-base article the address that the configuration gives under the article's name.
    /// </summary>
    public class HelpController : IHelpController, ISupportService
    {
        private static string HelpFile => Path.Combine(Path.GetDirectoryName(typeof(HelpController).Assembly.Location), "TypicalManager.chm");

        public void ShowHelp(int helpId, Control control)
        {
            if (File.Exists(HelpFile))
                Help.ShowHelp(control, HelpFile, HelpNavigator.TopicId, helpId.ToString());
        }

        public void ShowSupport() => Open(ConfigurationManager.AppSettings["SupportForums"]);

        public void OpenKnowledgeBaseArticle(SolutionArticle article) => Open(ConfigurationManager.AppSettings[article.ToString()]);

        protected static void Open(string address)
        {
            if (!string.IsNullOrEmpty(address))
                Process.Start(address);
        }
    }
}
