// Stand-in for small DevExpress namespaces (DevExpress.Utils.*, DevExpress.Data.*, DevExpress.Accessibility, DevExpress.XtraEditors.Annotations) that the code imports.
namespace DevExpress.Utils.Serializing
{
	/// <summary>
	/// This class has no members in this stub, while the library's XtraSerializer is the base of
	/// its layout serializers.
	/// </summary>
	public class XtraSerializer { }
}

namespace DevExpress.Utils.Svg { internal static class SvgNamespace { } }
namespace DevExpress.Utils.FormShadow { internal static class FormShadowNamespace { } }
namespace DevExpress.Utils.Controls { internal static class ControlsNamespace { } }
namespace DevExpress.Utils.Extensions { internal static class ExtensionsNamespace { } }
namespace DevExpress.Utils.Diagnostics { internal static class DiagnosticsNamespace { } }
namespace DevExpress.Utils.DirectXPaint { internal static class DirectXPaintNamespace { } }
namespace DevExpress.Utils.Drawing.Helpers { internal static class HelpersNamespace { } }
namespace DevExpress.Data.Summary { internal static class SummaryNamespace { } }
namespace DevExpress.Data.Extensions { internal static class ExtensionsNamespace { } }
namespace DevExpress.Accessibility { internal static class AccessibilityNamespace { } }
namespace DevExpress.XtraEditors.Annotations { internal static class AnnotationsNamespace { } }
