using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Support
{
    /// <summary>
    /// Sends queued command strings to AutoCAD one at a time, starting the next only after
    /// the previous one has ended, been cancelled or failed.
    /// </summary>
    internal class QueuedCommandService
    {
        private readonly Queue<string> fCommands = new Queue<string>();
        private bool fWaitForEnd;
        private Document fDocument;

        public QueuedCommandService()
        {
            fDocument = GetActiveDocument();
        }

        public void AddCommand(string command)
        {
            fCommands.Enqueue(command);
            // While a command is still running, the new one waits in the queue.
            if (!fWaitForEnd)
                SendNext();
        }

        private void CommandEnded(object sender, CommandEventArgs e)
        {
            fWaitForEnd = false;
            SendNext();
        }

        private void SendNext()
        {
            if (fCommands.Count == 0) return;

            // Switches to the active drawing when the tracked one is no longer active.
            if (!fDocument.IsActive)
                fDocument = GetActiveDocument();

            if (!(Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication is global::AutoCAD.AcadApplication app)) return;

            var command = fCommands.Dequeue();
            fWaitForEnd = true;
            // A trailing space or carriage return submits the command, so one is added when it is
            // missing.
            app.ActiveDocument.SendCommand(
                (command.EndsWith(" ")) || (command.EndsWith("\r")) ? command : command + " ");
        }

        private Document GetActiveDocument()
        {
            var document = Application.DocumentManager.MdiActiveDocument;
            // Each handler is removed before it is added, so a document returned again gets it once.
            document.CommandEnded -= CommandEnded;
            document.CommandEnded += CommandEnded;
            document.CommandCancelled -= CommandEnded;
            document.CommandCancelled += CommandEnded;
            document.CommandFailed -= CommandEnded;
            document.CommandFailed += CommandEnded;
            return document;
        }
    }
}
