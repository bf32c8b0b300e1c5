// Stand-in for DevExpress printing and export options (DevExpress.XtraPrinting, DevExpress.Export and the printing
// namespaces the code imports): export options passed to the grids' and tree lists' xlsx export, unit conversion.
using System.Drawing;

namespace DevExpress.Export
{
	public enum ExportType { Default, DataAware, WYSIWYG }
}

namespace DevExpress.XtraPrinting
{
	public enum TextExportMode { Value, Text }

	/// <summary>
	/// Only TextExportMode is kept here, whereas the DevExpress class also carries further export
	/// settings, such as the sheet name.
	/// </summary>
	public class XlsxExportOptions
	{
		public XlsxExportOptions() { }
		public XlsxExportOptions(TextExportMode textExportMode) { TextExportMode = textExportMode; }
		public TextExportMode TextExportMode { get; set; }
	}

	public class XlsxExportOptionsEx : XlsxExportOptions
	{
		public XlsxExportOptionsEx() { }
		public XlsxExportOptionsEx(TextExportMode textExportMode) : base(textExportMode) { }
		public DevExpress.Export.ExportType ExportType { get; set; }
	}

	public static class GraphicsUnitConverter
	{
		public static RectangleF Convert(RectangleF value, float fromDpi, float toDpi)
		{
			float k = toDpi / fromDpi;
			return new RectangleF(value.X * k, value.Y * k, value.Width * k, value.Height * k);
		}
		public static float Convert(float value, float fromDpi, float toDpi) => value * toDpi / fromDpi;
	}
}

namespace DevExpress.Printing { internal static class PrintingNamespace { } }
namespace DevExpress.XtraPrinting.Drawing { internal static class DrawingNamespace { } }
namespace DevExpress.XtraPrinting.SvgImages { internal static class SvgImagesNamespace { } }
namespace DevExpress.XtraPrinting.BarCode.Native { internal static class BarCodeNamespace { } }
namespace DevExpress.XtraPrintingLinks { internal static class PrintingLinksNamespace { } }
namespace DevExpress.XtraExport.Helpers { internal static class ExportHelpersNamespace { } }
