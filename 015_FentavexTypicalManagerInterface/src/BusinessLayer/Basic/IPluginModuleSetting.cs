/*
 * Describes a named, stored plugin module setting that can own linked items. It carries a
 * read-only module permission, template and file-extension patterns, and settable begin and end
 * tag pairs for CAD fields, insert points and section starts.
 */
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    public interface IPluginModuleSetting : IFentavexOid, ILinkedOwner
    {
        string Name { get; set; }
        ModulePermission ModulePermission { get; }
        string TemplateFileExpression { get; }
        string CadFieldBeginTag { get; set; }
        string CadFieldEndTag { get; set; }
        string InsertPointBeginTag { get; set; }
        string InsertPointEndTag { get; set; }
        string FileExtensions { get; }
        string SectionStartBeginTag { get; set; }
        string SectionStartEndTag { get; set; }
    }
}
