/*
 * Supplies tree-node icons from embedded resources, keyed by type display strings. The dictionary
 * is filled once when the type initialises, so every lookup returns the same Image instance.
 * GetTreeImages builds a fresh ImageList whose keys match those strings, so tree nodes can refer
 * to icons by the same name.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public static class ImageHelper
    {
        /// <summary>
        /// Holds ten level icons plus a template icon, and keys must match the strings tree nodes
        /// use.
        /// </summary>
        private static readonly Dictionary<string, Image> ImageDictionary = new Dictionary<string, Image>
        {
            { "Level_1", Resources.Tree_Level1_16 },
            { "Level_2", Resources.Tree_Level2_16 },
            { "Level_3", Resources.Tree_Level3_16 },
            { "Level_4", Resources.Tree_Level4_16 },
            { "Level_5", Resources.Tree_Level5_16 },
            { "Level_6", Resources.Tree_Level6_16 },
            { "Level_7", Resources.Tree_Level7_16 },
            { "Level_8", Resources.Tree_Level8_16 },
            { "Level_9", Resources.Tree_Level9_16 },
            { "Level_10", Resources.Tree_Level10_16 },
            { "Template electrical", Resources.Template_16 }
        };

        /// <summary>
        /// Only Level_1 to Level_6 and the template icon are added here. Level_7 to Level_10 are
        /// reachable only through GetImageByTypeDisplayString. Each call returns a new list.
        /// </summary>
        public static ImageList GetTreeImages()
        {
            var treeImageList = new ImageList();

            var displayStringKey = "Level_1";
            treeImageList.Images.Add(displayStringKey, GetImageByTypeDisplayString(displayStringKey));

            displayStringKey = "Level_2";
            treeImageList.Images.Add(displayStringKey, GetImageByTypeDisplayString(displayStringKey));

            displayStringKey = "Level_3";
            treeImageList.Images.Add(displayStringKey, GetImageByTypeDisplayString(displayStringKey));

            displayStringKey = "Level_4";
            treeImageList.Images.Add(displayStringKey, GetImageByTypeDisplayString(displayStringKey));

            displayStringKey = "Level_5";
            treeImageList.Images.Add(displayStringKey, GetImageByTypeDisplayString(displayStringKey));

            displayStringKey = "Level_6";
            treeImageList.Images.Add(displayStringKey, GetImageByTypeDisplayString(displayStringKey));

            displayStringKey = "Template electrical";
            treeImageList.Images.Add(displayStringKey, GetImageByTypeDisplayString(displayStringKey));

            return treeImageList;
        }

        public static Image GetImageByTypeDisplayString(string typeDisplayString)
        {
            // An unknown key yields null rather than throwing, and keys are matched with exact
            // case.
            if (!ImageDictionary.ContainsKey(typeDisplayString))
                return null;

            return ImageDictionary[typeDisplayString];
        }
    }
}
