// Stand-in for the CAD host's COM application object, under its old name (AutoCAD.AcadApplication) and its current one
// (Autodesk.AutoCAD.Interop.AcadApplication): one object answers to both, and SendCommand runs the text on the
// stand-in's command line.
using Autodesk.AutoCAD.ApplicationServices;

namespace AutoCAD
{
	public interface AcadDocument
	{
		void SendCommand(string command);
	}

	public interface AcadApplication
	{
		AcadDocument ActiveDocument { get; }
	}
}

namespace Autodesk.AutoCAD.Interop
{
	public interface AcadApplication : global::AutoCAD.AcadApplication
	{
	}
}

namespace Autodesk.AutoCAD.ApplicationServices
{
	internal sealed class ComApplication : Interop.AcadApplication
	{
		public global::AutoCAD.AcadDocument ActiveDocument
		{
			get
			{
				var document = Core.Application.DocumentManager.MdiActiveDocument;
				return document == null ? null : new ComDocument(document);
			}
		}
	}

	internal sealed class ComDocument : global::AutoCAD.AcadDocument
	{
		private readonly Document fDocument;

		internal ComDocument(Document document)
		{
			fDocument = document;
		}

		public void SendCommand(string command) => CommandLine.Run(fDocument, command);
	}
}
