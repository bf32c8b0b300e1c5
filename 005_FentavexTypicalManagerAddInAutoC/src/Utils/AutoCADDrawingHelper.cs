/*
 * Flattens a tree of electrical locations and pages into one page list, and builds a drawing file
 * name from a page's level names. GetElectricalPages recurses through each location's
 * sub-locations before that location's own pages. GetPageFileName joins the level names with
 * hyphens, turns every whitespace character into a hyphen and appends .dwg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using Fentavex.TypicalManager.Api.Electrical;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public static class AutoCadDrawingHelper
    {
        public static List<ElectricalPage> GetElectricalPages(IList collection)
        {
            var electricalPages = new List<ElectricalPage>();
            foreach (var item in collection)
            {
                var page = item as ElectricalPage;
                if (page != null)
                {
                    // The Contains check compares against pages already gathered in this call's
                    // list.
                    if (!electricalPages.Contains(page))
                        electricalPages.Add(page);
                    continue;
                }

                var location = item as ElectricalLocation;
                if (location != null)
                {
                    electricalPages.AddRange(GetElectricalPages(location.SubLocations));
                    electricalPages.AddRange(GetElectricalPages(location.ElectricalPages));
                }
                else
                    throw new NotSupportedException($"Type: {item.GetType()} is not supported");
            }

            return electricalPages;
        }

        public static string GetPageFileName(ElectricalPage page)
        {
            return (Regex.Replace(GetPageFileName(page.LevelName1, page.LevelName2, page.LevelName3, page.LevelName4, page.LevelName5, page.LevelName6, page.Name), @"\s", "-") + ".dwg").Trim(' ');
        }

        /// <summary>
        /// Every non-empty name except the last gets a trailing hyphen, and a single-space name
        /// becomes a lone hyphen. Trace: ["A", " ", "", "N"] gives "A-", then "-", then "" for the
        /// empty entry, then "N", so the result is "A--N". A null entry that is not last adds just
        /// "-".
        /// </summary>
        public static string GetPageFileName(params string[] levelNames)
        {
            StringBuilder sb = new StringBuilder();
            var i = 1;
            foreach (var levelName in levelNames)
            {
                if (levelName != " ")
                {
                    if (levelName != string.Empty && i != levelNames.Length)
                    {
                        sb.Append($"{levelName}-");
                    }
                    else
                    {
                        sb.Append(levelName);
                    }
                }
                else
                {
                    sb.Append("-");
                }

                i++;
            }

            return sb.ToString();
        }
    }
}
