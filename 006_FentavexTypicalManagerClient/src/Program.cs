using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Exceptions;

namespace Fentavex.TypicalManager.Client
{
	internal static class Program
	{
		/// <summary>
		/// Starts the client: the application object loads the modules, logs in and runs the main form; the exceptions
		/// that the UI thread's handlers leave go to the program's exception handler.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.ThreadException += (sender, e) => TmExceptionHandler.ManageException(e.Exception);
			TmClientApplicationController.Instance.Initialize(args);
		}
	}
}
