using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Controllers;

namespace Fentavex.TypicalManager.Client
{
	internal static class Program
	{
		/// <summary>
		/// Starts the client: the application object loads the modules, logs in and runs the main form.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			TmClientApplicationController.Instance.Initialize(args);
		}
	}
}
