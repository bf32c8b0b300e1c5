/*
 * Gives ribbon controls one shared default look by setting the Office 2007 ribbon style.
 */
using DevExpress.XtraBars.Ribbon;

namespace Fentavex.TypicalManager.Common.UI.Extensions
{
	public static class RibbonControlExtensions
	{
		public static void SetDefaultRibbonStyle(this RibbonControl ribbonControl)
		{
			ribbonControl.RibbonStyle = RibbonControlStyle.Office2007;
		}
	}
}
