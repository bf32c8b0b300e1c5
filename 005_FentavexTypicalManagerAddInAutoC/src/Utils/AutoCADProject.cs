/*
 * Loads, holds and rewrites a .wdp project file as project property lines plus drawing entries.
 * ReadContent drops blank lines, and ParseFileContent walks the rest bottom-up, because each .dwg
 * line follows its own section, subsection, description and path lines. While walking upward,
 * those lines attach to the most recent .dwg entry. WriteFile writes the properties, then each
 * entry's lines in that same order, replacing the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    class AutoCadProject
    {
        /// <summary>
        /// Internal because the file manager uses it to skip description lines.
        /// </summary>
        internal const string DescriptionPrefix = "===";

        /// <summary>
        /// The prefixes share leading '=' signs: "=====SUB=" also starts with "===", "==" and "=".
        /// Any check that tells them apart must test the longest first.
        /// </summary>
        private const string PathPreFix = "=====SUB=";
        private const string EmptyFolder = "[Empty]";
        private const string SubSectionPrefix = "==";
        private const string SectionPrefix = "=";
        private const string ProjectPropertyPlus = "+";
        private const string ProjectPropertyQuestionMark = "?";
        private const string ProjectPropertyAsterisk = "*";

        /// <summary>
        /// Lines starting with any of these are kept verbatim as project properties and never
        /// attach to a drawing.
        /// </summary>
        private static readonly string[] fProjectPropertyPrefixes =
        {
            ProjectPropertyPlus,
            ProjectPropertyQuestionMark,
            ProjectPropertyAsterisk
        };

        private readonly string fWdpFile;
        private readonly LinkedList<string> fProjectProperties = new LinkedList<string>();
        private readonly LinkedList<AutoCadProjectDrawing> fDrawings = new LinkedList<AutoCadProjectDrawing>();

        internal AutoCadProject(string wdpFile)
        {
            fWdpFile = wdpFile;
        }

        internal IEnumerable<AutoCadProjectDrawing> ProjectDrawingsList =>
            fDrawings;

        internal int PropertiesCount =>
            fProjectProperties.Count;

        internal int DrawingsCount =>
            fDrawings.Count;

        internal void AddDrawing(AutoCadProjectDrawing drawing)
        {
            // A name already present with different letter case is not added again. For example,
            // a.DWG is skipped while A.dwg is held, and the first entry stays.
            if (fDrawings.FirstOrDefault(x => x.DrawingName.EqualsIgnoreCase(drawing.DrawingName)) == null)
                fDrawings.AddLast(drawing);
        }

        internal static AutoCadProject ReadContent(string wdpFile)
        {
            if (!AutoCadFileHelper.IsValidFile(wdpFile, AutoCadFileHelper.WdpExtension))
                return null;

            // FileShare.ReadWrite lets the read succeed while another process has the file open
            // for writing.
            using (var stream = new FileStream(wdpFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                List<string> content = new List<string>();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (!string.IsNullOrWhiteSpace(line))
                        content.Add(line);
                }

                return ParseFileContent(content.ToArray(), wdpFile);
            }
        }

        private static AutoCadProject ParseFileContent(string[] lines, string wdpFile)
        {
            var result = new AutoCadProject(wdpFile);
            AutoCadProjectDrawing newDrawing = null;
            // The walk is reversed so each .dwg line is met before its metadata lines. AddFirst
            // puts entries and properties back in file order.
            for (var lineIndex = lines.Length - 1; lineIndex >= 0; lineIndex--)
            {
                var line = lines[lineIndex];
                // A path line ending in [Empty] starts an entry with a path but no drawing name.
                // There is no continue, so SetDrawingProperty then sets the same path again.
                if (line.StartsWithIgnoreCase(PathPreFix) && line.EndsWithIgnoreCase(EmptyFolder))
                {
                    newDrawing = new AutoCadProjectDrawing { Path = line.Substring(PathPreFix.Length) };
                    result.fDrawings.AddFirst(newDrawing);
                }
                else if (!line.StartsWithIgnoreCase(SectionPrefix) && line.EndsWithIgnoreCase(AutoCadFileHelper.DwgExtension))
                {
                    newDrawing = new AutoCadProjectDrawing { DrawingName = line };
                    result.fDrawings.AddFirst(newDrawing);
                    continue;
                }

                // Metadata lines below the file's last .dwg line reach SetDrawingProperty with a
                // null entry and are dropped.
                if (IsProjectProperty(line))
                    result.fProjectProperties.AddFirst(line);
                else
                    SetDrawingProperty(newDrawing, line);
            }

            return result;
        }

        private static void SetDrawingProperty(AutoCadProjectDrawing drawing, string line)
        {
            if (drawing == null)
                return;

            // Prefixes are tested longest first. Otherwise a path line would match "===" and be
            // stored as a description.
            if (line.StartsWithIgnoreCase(PathPreFix))
                drawing.Path = line.Substring(PathPreFix.Length);
            else if (line.StartsWithIgnoreCase(DescriptionPrefix))
                drawing.AddDescription(line.Substring(DescriptionPrefix.Length));
            else if (line.StartsWithIgnoreCase(SubSectionPrefix))
                drawing.SubSection = line.Substring(SubSectionPrefix.Length);
            else if (line.StartsWithIgnoreCase(SectionPrefix))
                drawing.Section = line.Substring(SectionPrefix.Length);
        }

        internal void WriteFile()
        {
            var directory = Path.GetDirectoryName(fWdpFile);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);

            // The file is overwritten in UTF-8. The directory created just above lets a new
            // project path be written.
            using (StreamWriter writer = new StreamWriter(fWdpFile, false, Encoding.UTF8))
            {
                foreach (var property in fProjectProperties)
                {
                    writer.WriteLine(property);
                }

                foreach (var drawing in ProjectDrawingsList)
                {
                    // Each entry's lines come out in the order ParseFileContent expects: section,
                    // subsection, descriptions, path and then the .dwg name.
                    WriteIfNotEmpty(writer, SectionPrefix, drawing.Section);
                    WriteIfNotEmpty(writer, SubSectionPrefix, drawing.SubSection);
                    WriteDescriptions(writer, drawing);
                    WriteIfNotEmpty(writer, PathPreFix, drawing.Path);
                    if (!string.IsNullOrEmpty(drawing.DrawingName))
                        writer.WriteLine(drawing.DrawingName);
                }
            }
        }

        private static void WriteIfNotEmpty(StreamWriter writer, string prefix, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
                writer.WriteLine(prefix + value);
        }

        /// <summary>
        /// Writes descriptions only up to the last non-empty one, keeping positions. Trace: empty,
        /// "B", empty writes "===" then "===B". On rereading, that yields ["", "B", ""].
        /// </summary>
        private static void WriteDescriptions(StreamWriter writer, AutoCadProjectDrawing drawing)
        {
            if (!string.IsNullOrEmpty(drawing.Description1)
                || !string.IsNullOrEmpty(drawing.Description2)
                || !string.IsNullOrEmpty(drawing.Description3))
            {
                writer.WriteLine($"{DescriptionPrefix}{drawing.Description1 ?? string.Empty}");
            }

            if (!string.IsNullOrEmpty(drawing.Description2)
                || !string.IsNullOrEmpty(drawing.Description3))
            {
                writer.WriteLine($"{DescriptionPrefix}{drawing.Description2 ?? string.Empty}");
            }

            if (!string.IsNullOrEmpty(drawing.Description3))
                writer.WriteLine($"{DescriptionPrefix}{drawing.Description3}");
        }

        /// <summary>
        /// Uses a plain StartsWith without trimming, so a property line with leading spaces is not
        /// recognised.
        /// </summary>
        internal static bool IsProjectProperty(string line)
        {
            return fProjectPropertyPrefixes.Any(line.StartsWith);
        }
    }
}
