// Stand-in for the CAD host's application and documents (Autodesk.AutoCAD.ApplicationServices[.Core]): a document
// manager whose documents are added from a template, opened, activated, closed and saved; system variables kept in a
// table; Invoke of the host's LISP functions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
	public static class Application
	{
		/// <summary>
		/// The COM application object; it is both AutoCAD.AcadApplication and Autodesk.AutoCAD.Interop.AcadApplication.
		/// </summary>
		public static object AcadApplication { get; } = new ComApplication();
	}

	public delegate void CommandEventHandler(object sender, CommandEventArgs e);

	public class CommandEventArgs : EventArgs
	{
	}

	public class DocumentCollectionEventArgs : EventArgs
	{
	}

	public class DocumentDestroyedEventArgs : EventArgs
	{
	}

	public sealed class DocumentLock : IDisposable
	{
		public void Dispose()
		{
		}
	}

	public sealed class Document : IDisposable
	{
		private readonly DocumentCollection fOwner;

		internal Document(DocumentCollection owner, string name, Database database)
		{
			fOwner = owner;
			Name = name;
			Database = database;
			Editor = new Editor(this);
		}

		public event CommandEventHandler CommandEnded;
		public event CommandEventHandler CommandCancelled;
		public event CommandEventHandler CommandFailed;

		public string Name { get; }
		public Database Database { get; }
		public Editor Editor { get; }
		public bool IsActive => fOwner.MdiActiveDocument == this;

		public DocumentLock LockDocument() => new DocumentLock();

		public void CloseAndSave(string fileName)
		{
			Database.SaveAs(fileName, true, DwgVersion.AC1032, null);
			fOwner.Close(this);
		}

		public void CloseAndDiscard() => fOwner.Close(this);

		public void Dispose()
		{
		}

		internal void EndCommand() => CommandEnded?.Invoke(this, new CommandEventArgs());

		internal void FailCommand() => CommandFailed?.Invoke(this, new CommandEventArgs());
	}

	public sealed class DocumentCollection : IEnumerable
	{
		private readonly List<Document> fDocuments = new List<Document>();
		private Document fActive;
		private int fDrawingCount;

		/// <summary>
		/// The host starts with one new drawing open.
		/// </summary>
		internal DocumentCollection()
		{
			Add(string.Empty);
		}

		public event EventHandler<DocumentCollectionEventArgs> DocumentActivated;
		public event EventHandler<DocumentDestroyedEventArgs> DocumentDestroyed;

		public int Count => fDocuments.Count;

		public Document MdiActiveDocument
		{
			get => fActive;
			set
			{
				if (value == fActive)
					return;
				if (value != null && !fDocuments.Contains(value))
					throw new ArgumentException("The document is not open.");
				fActive = value;
				if (value != null)
					DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs());
			}
		}

		/// <summary>
		/// A new drawing from the template file (empty: a blank drawing), made active.
		/// </summary>
		public Document Add(string templateFileName)
		{
			var database = new Database(true, false);
			if (!string.IsNullOrEmpty(templateFileName))
				database.ReadDwgFile(templateFileName, FileOpenMode.OpenForReadAndAllShare, false, null);
			return Activate(new Document(this, $"Drawing{++fDrawingCount}.dwg", database));
		}

		/// <summary>
		/// Opens the drawing file, or activates it when it is already open.
		/// </summary>
		public Document Open(string fileName, bool forReadOnly = false)
		{
			var document = fDocuments.FirstOrDefault(x => string.Equals(x.Name, fileName, StringComparison.OrdinalIgnoreCase));
			if (document == null)
			{
				var database = new Database(false, false);
				database.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, false, null);
				document = new Document(this, fileName, database);
			}
			return Activate(document);
		}

		public IEnumerator GetEnumerator() => fDocuments.ToArray().GetEnumerator();

		internal void Close(Document document)
		{
			if (!fDocuments.Remove(document))
				return;
			DocumentDestroyed?.Invoke(this, new DocumentDestroyedEventArgs());
			if (fActive == document)
			{
				fActive = null;
				MdiActiveDocument = fDocuments.LastOrDefault();
			}
		}

		private Document Activate(Document document)
		{
			if (!fDocuments.Contains(document))
				fDocuments.Add(document);
			MdiActiveDocument = document;
			return document;
		}
	}
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
	public static class Application
	{
		private static readonly Dictionary<string, object> fVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
		{
			["SDI"] = (short)0,
			["OSMODE"] = (short)0
		};

		public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

		/// <summary>
		/// Every LISP function call made through Invoke or the command line, as LISP text, oldest first.
		/// </summary>
		public static IReadOnlyList<string> LispCalls => CommandLine.LispCalls;

		/// <summary>
		/// DBMOD is read from the active drawing; the others come from the table.
		/// </summary>
		public static object GetSystemVariable(string name)
		{
			if (string.Equals(name, "DBMOD", StringComparison.OrdinalIgnoreCase))
				return (short)(DocumentManager.MdiActiveDocument?.Database.Modified == true ? 1 : 0);
			return fVariables.TryGetValue(name, out var value) ? value : throw new ArgumentException($"Unknown system variable '{name}'.");
		}

		/// <summary>
		/// The value is converted to the variable's own type, as the host does.
		/// </summary>
		public static void SetSystemVariable(string name, object value)
		{
			if (!fVariables.TryGetValue(name, out var current))
				throw new ArgumentException($"Unknown or read-only system variable '{name}'.");
			fVariables[name] = Convert.ChangeType(value, current.GetType(), CultureInfo.InvariantCulture);
		}

		public static ResultBuffer Invoke(ResultBuffer args) => CommandLine.Invoke(args.AsArray());
	}
}
