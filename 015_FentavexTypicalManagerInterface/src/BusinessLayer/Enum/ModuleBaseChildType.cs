/*
 * Child kinds of a module base. Values 0 to 8 match the same-named ModuleType members, so a cast
 * keeps the kind.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum ModuleBaseChildType
    {
        Unknown = 0,
        ModuleLogical = 1,
        ModuleScada = 2,
        ModuleElectrical = 3,
        TemplateElectrical = 4,
        ModuleDocument = 5,
        TemplateLogical = 6,
        TemplateScada = 7,
        TemplateDocument = 8,
    }
}
