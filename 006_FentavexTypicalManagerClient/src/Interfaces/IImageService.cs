/*
 * Looks up images by a type display string, either alone, as a key/value pair, or as a list. It
 * also supplies the project view valid, refresh and busy-calculating images and maps a
 * MenuItemType to an image string.
 */
using System.Collections.Generic;
using System.Drawing;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Client.Interfaces;

public interface IImageService
{
    Image GetImageByTypeDisplayString(string typeDisplayString);
    KeyValuePair<string, Image> GetImageKeyValuePair(string typeDisplayString);
    /// <summary>
    /// Accepts any number of strings through params and returns one pair per lookup.
    /// </summary>
    List<KeyValuePair<string, Image>> GetImageList(params string[] typeDisplayString);
    Image GetProjectViewValidImage();
    Image GetProjectViewRefreshImage();
    Image GetProjectViewBusyCalculatingImage();
    string GetImageStringByMenuItemType(MenuItemType menuItem);
}
