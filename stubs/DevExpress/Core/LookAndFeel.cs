// Stand-in for DevExpress look and feel and skins (DevExpress.LookAndFeel, DevExpress.Skins, DevExpress.BonusSkins): settings kept, nothing painted.
using System;
using System.Collections.Generic;

namespace DevExpress.LookAndFeel
{
	public class UserLookAndFeel : IDisposable, DevExpress.Skins.ISkinProvider
	{
		static readonly UserLookAndFeel fDefault = new UserLookAndFeel(null);
		public UserLookAndFeel(object owner) { }
		public static UserLookAndFeel Default => fDefault;
		public string SkinName { get; set; } = "DevExpress Style";
		public bool UseDefaultLookAndFeel { get; set; } = true;
		public bool UseWindowsXPTheme { get; set; }
		public UserLookAndFeel ActiveLookAndFeel => UseDefaultLookAndFeel && this != fDefault ? fDefault : this;
		public void Dispose() { }
	}
}

namespace DevExpress.Skins
{
	public interface ISkinProvider { string SkinName { get; } }

	public class SkinContainer
	{
		public SkinContainer(string skinName) { SkinName = skinName; }
		public string SkinName { get; }
	}

	public class SkinManager
	{
		public static SkinManager Default { get; } = new SkinManager();
		/// <summary>
		/// This list holds one skin, where the real SkinManager lists every registered skin, so a
		/// skin gallery built from it offers a single choice.
		/// </summary>
		public List<SkinContainer> Skins { get; } = new List<SkinContainer> { new SkinContainer("DevExpress Style") };
	}

	public class RibbonSkin
	{
		public string Name { get; set; }
	}
}

namespace DevExpress.Skins.XtraForm
{
	public class FormPainter
	{
		public FormPainter(System.Windows.Forms.Control owner, ISkinProvider provider) { Owner = owner; Provider = provider; }
		public System.Windows.Forms.Control Owner { get; }
		public ISkinProvider Provider { get; }
		protected System.Drawing.Rectangle IconBounds { get; set; }
		public virtual void DrawIcon(DevExpress.Utils.Drawing.GraphicsCache cache) { }
	}
}

namespace DevExpress.BonusSkins
{
	internal static class BonusSkinsNamespace { }
}
