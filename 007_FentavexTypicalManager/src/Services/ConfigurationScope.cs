/*
 * Lists the configuration scopes, each with an explicit number and a DescriptionAttribute string
 * that can be read back by reflection. The dashboard service keys its scope map by this type. The
 * numbers are written out, so they stay the same however the members are ordered in the source.
 */
using System.ComponentModel;

namespace Fentavex.TypicalManager.Services
{
  public enum ConfigurationScope
  {
    [Description("Project_ProjectProduct")]
    ProjectProduct = 0,

    [Description("Project_IO")]
    ProjectIo = 1,

    [Description("Project_Product_Interfaces")]
    ProjectProductInterfaces = 2,

    [Description("Interface_Attributes")]
    InterfaceAttributes = 3,

    [Description("Project_ModuleLogical")]
    ProjectModuleLogical = 4,

    [Description("Project_ModuleScada")]
    ProjectModuleScada = 5,

    [Description("Project_ModuleDocument")]
    ProjectModuleDocument = 6,

    [Description("Project_ModuleElectrical")]
    ProjectModuleElectrical = 7,

    [Description("Project_TypicalLogical")]
    ProjectTypicalLogical = 8,

    [Description("Project_TypicalScada")]
    ProjectTypicalScada = 9,

    [Description("Project_TypicalDocument")]
    ProjectTypicalDocument = 10,

    [Description("Project_TypicalElectrical")]
    ProjectTypicalElectrical = 11,

    /// <summary>
    /// Attributes block, numbers 12 to 18, has one member per owner kind: four module kinds, then
    /// product, panel and project.
    /// </summary>
    [Description("Project_Attributes_ModuleLogical")]
    ProjectAttributesModuleLogical = 12,

    [Description("Project_Attributes_ModuleScada")]
    ProjectAttributesModuleScada = 13,

    [Description("Project_Attributes_ModuleDocument")]
    ProjectAttributesModuleDocument = 14,

    [Description("Project_Attributes_ModuleElectrical")]
    ProjectAttributesModuleElectrical = 15,

    [Description("Project_Attributes_Product")]
    ProjectAttributesProduct = 16,

    [Description("Project_Attributes_Panel")]
    ProjectAttributesPanel = 17,

    [Description("Project_Attributes_Project")]
    ProjectAttributesProject = 18,

    /// <summary>
    /// Values block repeats the same seven owners in the same order, seven numbers higher; for
    /// example, ProjectAttributesModuleLogical 12 pairs with ProjectAttributesValuesModuleLogical
    /// 19.
    /// </summary>
    [Description("Project_Attributes_Values_ModuleLogical")]
    ProjectAttributesValuesModuleLogical = 19,

    [Description("Project_Attributes_Values_ModuleScada")]
    ProjectAttributesValuesModuleScada = 20,

    [Description("Project_Attributes_Values_ModuleDocument")]
    ProjectAttributesValuesModuleDocument = 21,

    [Description("Project_Attributes_Values_ModuleElectrical")]
    ProjectAttributesValuesModuleElectrical = 22,

    [Description("Project_Attributes_Values_Product")]
    ProjectAttributesValuesProduct = 23,

    [Description("Project_Attributes_Values_Panel")]
    ProjectAttributesValuesPanel = 24,

    [Description("Project_Attributes_Values_Project")]
    ProjectAttributesValuesProject = 25,

    /// <summary>
    /// ModuleIo pair takes 26 and 27 at the end instead of sitting inside those blocks, so the
    /// offset of seven does not hold for it.
    /// </summary>
    [Description("Project_Attributes_ModuleIo")]
    ProjectAttributesModuleIo = 26,

    [Description("Project_Attributes_Values_ModuleIo")]
    ProjectAttributesValuesModuleIo = 27
  }
}
