/*
 * Formats a changed object's reference as its type display and entity key. Writes log lines
 * through Trace as the reference, the type name in brackets, then the text.
 */
using System;
using System.Diagnostics;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
	internal partial class CommitChangesLogger
	{
		/// <summary>
		/// The object's type and key.
		/// </summary>
		private static string GetReference(IFentavexBase changedObject) => $"{changedObject.TypeDisp} {changedObject.EntityKey}";

		private static void Log(string reference, Type type, string text) => Trace.WriteLine($"{reference} [{type.Name}] {text}");
	}
}
