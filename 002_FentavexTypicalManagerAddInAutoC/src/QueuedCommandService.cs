/*
 * Queues command strings and sends them one at a time to the active AutoCAD document, sending the
 * next only after the previous one ends, is cancelled or fails. The constructor attaches those
 * three events to the active document, and SendNext fetches and re-attaches a new document
 * whenever the held one is no longer active.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using System.Collections.Generic;
using AplApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Controllers.Support
{
    /// <summary>Сервис ожидающих команд.</summary>
    internal class QueuedCommandService
    {
        private readonly Queue<string> fCommands = new();

        /// <summary>
        /// Set from each send until one of the three command events arrives; while set, AddCommand
        /// only enqueues.
        /// </summary>
        private bool fWaitForEnd;
        private Document? fDocument;

        public QueuedCommandService()
        {
            fDocument = GetActiveDocument();
        }

        /// <summary>Добавление команды в очередь.</summary>
        /// <param name="command">Строка команды.</param>
        public void AddCommand(string command)
        {
            fCommands.Enqueue(command);
            if (!fWaitForEnd)
            {
                SendNext();
            }
        }

        /// <summary>
        /// Also attached to CommandCancelled and CommandFailed, so any outcome releases the next
        /// queued command.
        /// </summary>
        private void CommandEnded(object sender, 
            CommandEventArgs e)
        {
            fWaitForEnd = false;
            SendNext();
        }

        private void SendNext()
        {
            if (fCommands.Count == 0)
            {
                return;
            }

            if (fDocument is not { IsActive: true })
            {
                fDocument = GetActiveDocument();
            }

            if ((AplApp.AcadApplication as AcadApplication)
                is not { } acadApplication)
            {
                // If the COM application object is unavailable, the command stays queued and
                // nothing is sent.
                return;
            }

            string nextCmd = fCommands.Dequeue();
            fWaitForEnd = true;
            // A trailing space completes the command input, so "REGEN" is sent as "REGEN "; text
            // ending in a space or "\r" is sent unchanged.
            acadApplication?.ActiveDocument.SendCommand(nextCmd.EndsWith(" ") 
                                                        || nextCmd.EndsWith("\r")
                ? nextCmd
                : $"{nextCmd} ");
        }

        private Document GetActiveDocument()
        {
            var newDocument = AcApp.DocumentManager.MdiActiveDocument;

            if (newDocument != null)
            {
                // Removing before adding keeps each handler attached once when the same document
                // is fetched again.
                newDocument.CommandEnded -=
                    new CommandEventHandler(CommandEnded);
                newDocument.CommandEnded +=
                    new CommandEventHandler(CommandEnded);
                newDocument.CommandCancelled -=
                    new CommandEventHandler(CommandEnded);
                newDocument.CommandCancelled +=
                    new CommandEventHandler(CommandEnded);
                newDocument.CommandFailed -=
                    new CommandEventHandler(CommandEnded);
                newDocument.CommandFailed +=
                    new CommandEventHandler(CommandEnded);
            }

            return newDocument;
        }
    }
}
