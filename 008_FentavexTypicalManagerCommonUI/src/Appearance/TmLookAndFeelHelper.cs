/*
 * Controls application-wide look and feel. SetFont replaces the default appearance font, and the
 * skin methods build the list of selectable skins. GetSkins keeps each installed skin whose name
 * is in a fixed whitelist, or near certain dates in a seasonal list, and gives it a shortened
 * display name. GetAvailableSkins filters that list by database version, and HideSkins applies the
 * result to a skin gallery. IsThickBorderedSkin serves the ribbon form painter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace Fentavex.TypicalManager.Common.UI.Appearance
{
	public class TmLookAndFeelHelper
	{
		private const string FontType = "Microsoft Sans Serif";

		/// <summary>
		///     The default skin name
		/// </summary>
		public static readonly string DefaultSkinName = "Visual Studio 2013 Light";

		/// <summary>
		/// GetAvailableSkins withholds this skin name from databases older than 3.4.0.2.
		/// </summary>
		private static readonly string DevExpress17SkinName = "The Bezier";

		/// <summary>
		/// Base whitelist for GetSkins; GetSupportedSkinNames adds seasonal names to a copy on each
		/// call, so this array never changes.
		/// </summary>
		private static readonly string[] fSupportedSkins =
		{
			DefaultSkinName,
			"Office 2007 Black",
			"Office 2007 Blue",
			"Office 2007 Green",
			"Office 2007 Pink",
			"Office 2007 Silver",
			"Office 2013 Dark Gray",
			"Office 2013 Light Gray",
			"Office 2016 Dark"
		};

		/// <summary>
		/// IsThickBorderedSkin looks names up here with the default, case-sensitive comparison,
		/// unlike the case-insensitive matching of the supported list.
		/// </summary>
		private readonly IReadOnlyList<string> fThickBorderedSkins = new List<string>
		{
			"DevExpress Style",
			"DevExpress Dark Style",
			"Visual Studio 2013 Light",
			"Office 2007 Black",
			"Office 2007 Blue",
			"Office 2007 Green",
			"Office 2007 Pink",
			"Office 2007 Silver"
		};

		public static int DefaultFontSizeAsInt { get { return (int)DefaultFontSize; } }

		public static FontSize DefaultFontSize { get { return FontSize.Normal; } }

		public void SetFont(FontSize newFontSize)
		{
			// An undefined value such as (FontSize)9 falls back to the default size 8.
			int size = Enum.IsDefined(typeof(FontSize), newFontSize)
						   ? (int)Enum.Parse(typeof(FontSize), newFontSize.ToString())
						   : DefaultFontSizeAsInt;
			if(AppearanceObject.DefaultFont.Size.Equals(size))
			{
				return;
			}

			AppearanceObject.DefaultFont = new Font(FontType, size);
			// The menu font is set to the same Font instance as the default font.
			AppearanceObject.DefaultMenuFont = AppearanceObject.DefaultFont;
		}

		public void HideSkins(GalleryDropDown galleryDropDown, Version databaseVersion = null)
		{
			IList<ISkin> skins = GetAvailableSkins(databaseVersion).ToList();
			foreach(GalleryItemGroup group in galleryDropDown.Gallery.Groups)
			{
				foreach(GalleryItem item in group.Items)
				{
					// Captions are matched case-insensitively against skin names, so this expects
					// captions that still hold internal names. An item renamed by an earlier call
					// no longer matches and is hidden.
					ISkin skin = skins.SingleOrDefault(candidate =>
														candidate.Name.Equals(item.Caption,
																	   StringComparison.CurrentCultureIgnoreCase));
					if(skin != null)
					{
						item.Caption = skin.DisplayName;
					}
					else
					{
						item.Visible = false;
					}
				}

				if(!group.HasVisibleItems())
				{
					group.Visible = false;
				}
			}
		}

		public string GetActiveSkin() { return UserLookAndFeel.Default.SkinName; }

		public IEnumerable<ISkin> GetAvailableSkins(Version databaseVersion)
		{
			IEnumerable<ISkin> skins = GetSkins();
			if(databaseVersion != null && databaseVersion < new Version(3, 4, 0, 2))
			{
				skins = skins.Where(skin => skin.Name != DevExpress17SkinName);
			}

			return skins;
		}

		public IEnumerable<ISkin> GetSkins()
		{
			List<ISkin> skins = new List<ISkin>();
			List<string> supportedSkinNames = GetSupportedSkinNames();
			foreach(SkinContainer container in SkinManager.Default.Skins)
			{
				if(supportedSkinNames.Any(skin => skin.Equals(container.SkinName, StringComparison.CurrentCultureIgnoreCase)))
				{
					skins.Add(new SkinDto(container.SkinName, GetDisplayName(container.SkinName)));
				}
			}

			// Ordered by the shortened display name, not by the internal skin name.
			return skins.OrderBy(s => s.DisplayName);
		}

		private string GetDisplayName(string item)
		{
			if(item.StartsWith("Office 20"))
			{
				// Removes the first 12 characters, so "Office 2013 Dark Gray" becomes "Office Dark
				// Gray".
				return "Office " + item.Remove(0, 12);
			}

			// Removes 19 characters, so "Visual Studio 2013 Light" becomes "Visual Studio Light";
			// other names pass through unchanged.
			return item.StartsWith("Visual Studio 20") ? "Visual Studio " + item.Remove(0, 19) : item;
		}

		private List<string> GetSupportedSkinNames()
		{
			List<string> skins = new List<string>(fSupportedSkins);

			//These skins are available only on certain dates
			if(IsInCurrentDateRange(new DateTime(DateTimeProvider.Current.Now.Year, 3, 21)))
			{
				skins.Add("springtime");
			}

			if(IsInCurrentDateRange(new DateTime(DateTimeProvider.Current.Now.Year, 6, 21)))
			{
				skins.Add("summer 2008");
				skins.Add("summer");
			}

			if(IsInCurrentDateRange(new DateTime(DateTimeProvider.Current.Now.Year, 2, 14)))
			{
				skins.Add("valentine");
			}

			if(IsInCurrentDateRange(new DateTime(DateTimeProvider.Current.Now.Year, 12, 25)))
			{
				skins.Add("Xmas 2008 Blue");
				skins.Add("xmas (blue)");
			}

			return skins;
		}

		private bool IsInCurrentDateRange(DateTime date)
		{
			DateTime today = DateTimeProvider.Current.Now.Date;
			// The window runs from five days before to two days after the date. For 21 March, the
			// 16th through the 23rd qualify and the 24th does not.
			int difference = today.Date.Subtract(date.Date).Days;
			//allow 5 days before and 2 days after the given date
			return difference >= -5 && difference <= 2;
		}

		public bool IsThickBorderedSkin(string skinName) { return fThickBorderedSkins.Contains(skinName); }
	}
}
