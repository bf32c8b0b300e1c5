/*
 * Keeps one loaded .wdp project in a static field and edits its entries by drawing name. Callers
 * load with ReadWdpFile, change entries with the Update and Insert methods, then call
 * WriteWdpFile, which saves the project and clears the field. Edit calls made while no project is
 * loaded return without effect. GetElectricalProjectDrawings scans a file's raw lines and never
 * touches the loaded project.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public static class AutoCadProjectFileManager
    {
        /// <summary>
        /// This static field is shared by every caller. It is null when nothing is loaded or after
        /// a write.
        /// </summary>
        private static AutoCadProject fAutoCADProject;

        public static List<string> GetElectricalProjectDrawings(string filePath)
        {
            var result = new List<string>();

            if (AutoCadFileHelper.IsValidFile(filePath, AutoCadFileHelper.WdpExtension))
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Keeps lines that end in .dwg and are neither property nor description
                        // lines, returned exactly as read.
                        if (IsAutoCadDrawing(line))
                        {
                            result.Add(line);
                        }
                    }
                }
            }

            return result;
        }

        private static bool IsAutoCadDrawing(string line)
        {
            if (AutoCadProject.IsProjectProperty(line))
                return false;
            if (line.StartsWith(AutoCadProject.DescriptionPrefix))
                return false;

            if (line.EndsWithIgnoreCase(AutoCadFileHelper.DwgExtension))
                return true;

            return false;
        }

        public static void ReadWdpFile(string filePath)
        {
            // Cleared first so that an invalid path leaves no stale project from an earlier load.
            fAutoCADProject = null;
            if (AutoCadFileHelper.IsValidFile(filePath, AutoCadFileHelper.WdpExtension))
            {
                fAutoCADProject = AutoCadProject.ReadContent(filePath);
            }
        }

        public static void WriteWdpFile()
        {
            // After this, further edits do nothing until ReadWdpFile loads a project again.
            fAutoCADProject?.WriteFile();
            fAutoCADProject = null;
        }

        public static void UpdateProjectPageProperties(string drawingPath, string description1, string description2, string description3, string section, string subsection)
        {
            if (string.IsNullOrEmpty(drawingPath) || fAutoCADProject == null)
                return;

            // Only the file name is matched, so C:\x\P1.dwg updates the entry named P1.dwg. Only
            // the first match is changed.
            var drawingName = Path.GetFileName(drawingPath);
            var drawing = fAutoCADProject.ProjectDrawingsList.FirstOrDefault(x => x.DrawingName.EqualsIgnoreCase(drawingName));
            if (drawing == null)
                return;

            // The comparisons ignore case, so a change in letter case alone is not applied: a
            // stored "MAIN" stays when "Main" is passed. Null and empty compare unequal, so a null
            // replaces "".
            if (!description1.EqualsIgnoreCase(drawing.Description1))
                drawing.Description1 = description1;
            if (!description2.EqualsIgnoreCase(drawing.Description2))
                drawing.Description2 = description2;
            if (!description3.EqualsIgnoreCase(drawing.Description3))
                drawing.Description3 = description3;
            if (!section.EqualsIgnoreCase(drawing.Section))
                drawing.Section = section;
            if (!subsection.EqualsIgnoreCase(drawing.SubSection))
                drawing.SubSection = subsection;
        }

        public static void UpdateDrawingPath(string drawingName, string path)
        {
            if (string.IsNullOrEmpty(drawingName))
                return;

            var drawing = fAutoCADProject?.ProjectDrawingsList.FirstOrDefault(x => x.DrawingName.EqualsIgnoreCase(drawingName));
            if (drawing == null)
                return;

            // A null path replaces a stored one, and a null for both leaves it unchanged.
            if (!path.EqualsIgnoreCase(drawing.Path))
                drawing.Path = path;
        }

        public static void UpdateDrawingName(string oldDrawingName, string newDrawingName)
        {
            if (string.IsNullOrEmpty(oldDrawingName) || string.IsNullOrEmpty(newDrawingName))
                return;

            var drawing = fAutoCADProject?.ProjectDrawingsList.FirstOrDefault(x => x.DrawingName.EqualsIgnoreCase(oldDrawingName));
            if (drawing == null)
                return;

            if (!newDrawingName.EqualsIgnoreCase(drawing.DrawingName))
                drawing.DrawingName = newDrawingName;
        }

        public static void InsertProjectPageProperties(string drawingPath, string description1, string description2, string description3, string section, string subsection, string path)
        {
            if (string.IsNullOrEmpty(drawingPath) || fAutoCADProject == null)
                return;

            var drawingName = Path.GetFileName(drawingPath);
            // The new entry starts with empty descriptions and null section, subsection and path.
            // Each check therefore assigns the argument unless it equals those defaults.
            var drawing = new AutoCadProjectDrawing { DrawingName = drawingName };

            if (!description1.EqualsIgnoreCase(drawing.Description1))
                drawing.Description1 = description1;
            if (!description2.EqualsIgnoreCase(drawing.Description2))
                drawing.Description2 = description2;
            if (!description3.EqualsIgnoreCase(drawing.Description3))
                drawing.Description3 = description3;
            if (!section.EqualsIgnoreCase(drawing.Section))
                drawing.Section = section;
            if (!subsection.EqualsIgnoreCase(drawing.SubSection))
                drawing.SubSection = subsection;
            if (!path.EqualsIgnoreCase(drawing.Path))
                drawing.Path = path;

            // If an entry with this name already exists, nothing is added and the existing entry
            // is not updated. A new entry goes at the end and is written last.
            fAutoCADProject.AddDrawing(drawing);
        }

        // This member can only be used for unit testing.
        public static int UnitTestPropertiesCount =>
            fAutoCADProject?.PropertiesCount ?? 0;

        // This member can only be used for unit testing.
        public static int UnitTestDrawingsCount =>
            fAutoCADProject?.DrawingsCount ?? 0;
    }
}
