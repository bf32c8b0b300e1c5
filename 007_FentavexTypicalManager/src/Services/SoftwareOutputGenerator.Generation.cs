using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services {
    internal partial class SoftwareOutputGenerator {
        /// <summary>
        /// Fills each selected template of every location with the sections of its typicals and writes the output; returns the files written.
        /// </summary>
        internal IList<string> Generate() {
            var files = new List<string>();
            var singleFileText = new StringBuilder();
            foreach (var location in SoftwareLocations) {
                SwLocation = location;
                GuiProgress?.Invoke(location.Name);
                foreach (var template in location.GetSortedSelectedTemplateList()) {
                    TemplateSoftware = template;
                    var sections = swLocationVarPropDic[location][Plugin.DefinitionId][template] = CollectSections(template);
                    var text = ProcessedTemplatesText[template] = InsertSections(ReplaceFields(template.TemplateTypical?.TypicalSoftware?.TypicalTextFile, template.TemplateTypical), sections);
                    if (OutputInSingleFile)
                        singleFileText.Append(text);
                    else
                        files.Add(Write(Path.Combine(GetLocationDirectory(location), GetOutputFileName(template)), text, template.TemplateTypical?.TypicalSoftware?.Encoding));
                }
            }
            if (OutputInSingleFile)
                files.Add(Write(Path.Combine(OutputRootDirectory, FileName), singleFileText.ToString(), null));
            return files;
        }

        /// <summary>
        /// The lines of every section of the template's typicals, keyed by section name, the typicals ordered as the generation type groups them.
        /// </summary>
        private Dictionary<string, StringBuilder> CollectSections(ITemplateSoftware template) {
            var sections = new Dictionary<string, StringBuilder>();
            foreach (var typical in Order(template.TypicalSoftwares.OrderBy(t => t.SequenceNumber))) {
                foreach (var dto in SplitSections(typical)) {
                    SectionGenerationDtos.Add(dto);
                    if (!sections.TryGetValue(dto.Section, out var lines))
                        sections[dto.Section] = lines = new StringBuilder();
                    if (lines.Length > 0)
                        lines.AppendLine();
                    lines.Append(string.Join(Environment.NewLine, dto.Lines));
                }
            }
            return sections;
        }

        /// <summary>
        /// Primary keeps the typicals' order; Secondary puts typicals of the same tag together, Tertiary those of the same product.
        /// </summary>
        private IEnumerable<ISelectionTypicalSoftware> Order(IEnumerable<ISelectionTypicalSoftware> typicals) {
            switch (SoftwareGenerationType) {
                case SelectionMode.Secondary:
                    return typicals.GroupBy(t => (object)t.Product?.ProductStructureBase).SelectMany(g => g);
                case SelectionMode.Tertiary:
                    return typicals.GroupBy(t => (object)t.Product).SelectMany(g => g);
                default:
                    return typicals;
            }
        }

        /// <summary>
        /// Splits the typical's text (its variables filled in) at each section start tag; lines before the first one form the unnamed section.
        /// </summary>
        private List<SectionGenerationDto> SplitSections(ISelectionTypicalSoftware typical) {
            var current = new SectionGenerationDto { TypicalId = typical.TypicalId, Section = string.Empty };
            var result = new List<SectionGenerationDto> { current };
            foreach (var line in ReplaceFields(typical.TypicalSoftware?.TypicalTextFile, typical).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)) {
                var name = Between(line, Plugin.SectionStartBeginTag, Plugin.SectionStartEndTag);
                if (name == null) {
                    current.Lines.Add(line);
                    continue;
                }
                result.Add(current = new SectionGenerationDto { TypicalId = typical.TypicalId, Section = name, SectionText = line });
            }
            return result;
        }

        /// <summary>
        /// Replaces each insertion point of the template text by the lines of the section of that name.
        /// </summary>
        private string InsertSections(string text, Dictionary<string, StringBuilder> sections) {
            foreach (var section in sections)
                if (!string.IsNullOrEmpty(Plugin.InsertPointBeginTag))
                    text = text.Replace(Plugin.InsertPointBeginTag + section.Key + Plugin.InsertPointEndTag, section.Value.ToString());
            return text;
        }

        /// <summary>
        /// Replaces each CAD field of the text by the value of the selected typical's variable of that name.
        /// </summary>
        private string ReplaceFields(string text, ISelectionTypicalSoftware typical) {
            text = text ?? string.Empty;
            if (typical == null || string.IsNullOrEmpty(Plugin.CadFieldBeginTag))
                return text;
            foreach (var variable in typical.TypicalVariables)
                text = text.Replace(Plugin.CadFieldBeginTag + variable.Name + Plugin.CadFieldEndTag, typical.GetVariableValue(variable));
            return text;
        }

        /// <summary>
        /// The plug-in's file expression with the template typical's variables filled in, or else the template's own file name.
        /// </summary>
        private string GetOutputFileName(ITemplateSoftware template) =>
            string.IsNullOrWhiteSpace(Plugin.TemplateFileExpression) ? template.GetTemplateFileNameForGeneration() : ReplaceFields(Plugin.TemplateFileExpression, template.TemplateTypical);

        /// <summary>
        /// The output root, or below it the folders of the location's path when sub folders are asked for.
        /// </summary>
        private string GetLocationDirectory(ISoftwareLocation location) =>
            OutputInSubFolders ? Path.Combine(OutputRootDirectory, location.GetFullNameWithSeparator(Path.DirectorySeparatorChar.ToString())) : OutputRootDirectory;

        private static string Write(string path, string text, string encoding) {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, text, string.IsNullOrWhiteSpace(encoding) ? Encoding.UTF8 : Encoding.GetEncoding(encoding));
            return path;
        }

        /// <summary>
        /// The text between the two tags in the line, or null when the line holds no such pair.
        /// </summary>
        internal static string Between(string line, string begin, string end) {
            if (string.IsNullOrEmpty(begin) || string.IsNullOrEmpty(end))
                return null;
            var start = line.IndexOf(begin, StringComparison.Ordinal);
            var stop = start < 0 ? -1 : line.IndexOf(end, start + begin.Length, StringComparison.Ordinal);
            return stop < 0 ? null : line.Substring(start + begin.Length, stop - start - begin.Length);
        }
    }
}
