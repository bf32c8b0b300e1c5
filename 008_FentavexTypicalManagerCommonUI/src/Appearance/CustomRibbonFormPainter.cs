/*
 * Before the base painter draws the ribbon form's window icon, moves it to x = 12 while keeping
 * its y, width and height. This happens only when icon bounds exist and the active ribbon skin is
 * in the look-and-feel helper's thick-bordered list.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon;
namespace Fentavex.TypicalManager.Common.UI.Appearance
{
	/// <summary>
	///     Fix for the icon position in thick bordered skins.
	/// </summary>
	public class CustomRibbonFormPainter : RibbonFormPainter
	{
		private readonly TmLookAndFeelHelper fLookAndFeelHelper = new TmLookAndFeelHelper();

		public CustomRibbonFormPainter(RibbonForm form, ISkinProvider provider) : base(form, provider) { }

		private bool IsEmptyIcon { get { return IconBounds == new Rectangle(); } }

		private bool IsThickBorderedSkin { get { return fLookAndFeelHelper.IsThickBorderedSkin(RibbonSkin.Name); } }

		public override void DrawIcon(GraphicsCache cache)
		{
			if(!IsEmptyIcon && IsThickBorderedSkin)
			{
				// Only the horizontal position is replaced, so the base painter's vertical
				// placement and size still apply.
				IconBounds = new Rectangle(12, IconBounds.Y, IconBounds.Width, IconBounds.Height);
			}

			base.DrawIcon(cache);
		}
	}
}
