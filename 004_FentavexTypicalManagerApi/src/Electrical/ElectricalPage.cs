/*
 * API view of an electrical page built from a business-layer template. Its name is the template's
 * page number, and its six level names come from the template's location. An empty level name is
 * replaced by "_" when a deeper level has a value. The page holds typicals, which are returned
 * sorted by sequence number. The parameterless constructor creates an empty page with no template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.Api.Electrical;

public sealed class ElectricalPage : ElectricalBase
{
    #region Properties

    public string LevelName1 { get; internal set; }
    public string LevelName2 { get; internal set; }
    public string LevelName3 { get; internal set; }
    public string LevelName4 { get; internal set; }
    public string LevelName5 { get; internal set; }
    public string LevelName6 { get; internal set; }

    public string Description1 { get; internal set; }
    public string Description2 { get; internal set; }
    public string Description3 { get; internal set; }

    public string LocationCode { get; internal set; }
    public string InstallationCode { get; internal set; }
    public string ProjectCode { get; internal set; }
        
    /// <summary>
    /// Sheet is the same value as Name, which is the page number.
    /// </summary>
    public string Sheet => Name;

    public string Section { get; internal set; }
    public string SubSection { get; internal set; }
    /// <summary>
    /// Null when the page has no template, as with the parameterless constructor, or when the
    /// template has no typical.
    /// </summary>
    public ISelectionTypicalElectrical TmTemplateTypical => TmTemplateElectrical?.TemplateTypical;

    /// <summary>
    /// Guid.Empty stands for a missing template typical, here and in TemplateTypicalDefinitionId.
    /// </summary>
    public Guid TemplateTypicalGlobalId => TmTemplateTypical?.GlobalId ?? Guid.Empty;
    public Guid TemplateTypicalDefinitionId => TmTemplateTypical?.DefinitionId ?? Guid.Empty;
    public List<ElectricalTypical> ElectricalTypicals => GetSortedElectricalTypicals();

    #endregion

    internal TemplateElectrical TmTemplateElectrical { get; }

    #region Constructors

    private readonly List<ElectricalTypical> fElectricalTypicals = new();

    internal ElectricalPage(TemplateElectrical template) : base(template.TypeDisp)
    {
        // The page number serves as the name, and the name is what duplicate checks in
        // ElectricalLocation compare.
        Name = template.PageNumber;
        Description = template.Description;
        TmTemplateElectrical = template;
        Guid = template.GlobalId;
        LevelName1 = template.ElectricalLocation.Level1;
        LevelName2 = template.ElectricalLocation.Level2;
        LevelName3 = template.ElectricalLocation.Level3;
        LevelName4 = template.ElectricalLocation.Level4;
        LevelName5 = template.ElectricalLocation.Level5;
        LevelName6 = template.ElectricalLocation.Level6;

        SequenceNumber = template.SequenceNumber;
        
        // Must run after all six level names have been assigned, because it reads them.
        SetEmptyLevelNames();
    }

    internal ElectricalPage() : base("TemplateElectrical")
    {
        // Only the name and description are set. The level names, codes and template stay null,
        // and the Guid stays Guid.Empty.
        Name = string.Empty;
        Description = string.Empty;
    }
    
    #endregion

    /// <summary>
    /// Fills gaps with "_" only when a deeper level has a value. For example, levels "", "", "B",
    /// "", "", "" become "_", "_", "B", "", "", "". Blanks after the last value stay empty, and
    /// LevelName6 is never changed.
    /// </summary>
    private void SetEmptyLevelNames()
    {
        if (IsLevelNameEmptyAndNextLevelsAreNot(LevelName1, LevelName2, LevelName3, LevelName4, LevelName5, LevelName6))
        {
            LevelName1 = "_";
        }

        if (IsLevelNameEmptyAndNextLevelsAreNot(LevelName2, LevelName3, LevelName4, LevelName5, LevelName6))
        {
            LevelName2 = "_";
        }

        if (IsLevelNameEmptyAndNextLevelsAreNot(LevelName3, LevelName4, LevelName5, LevelName6))
        {
            LevelName3 = "_";
        }

        if (IsLevelNameEmptyAndNextLevelsAreNot(LevelName4, LevelName5, LevelName6))
        {
            LevelName4 = "_";
        }

        if (IsLevelNameEmptyAndNextLevelsAreNot(LevelName5, LevelName6))
        {
            LevelName5 = "_";
        }
    }

    /// <summary>
    /// A level counts as a gap only if it is null or empty and at least one of the deeper levels is
    /// not.
    /// </summary>
    private static bool IsLevelNameEmptyAndNextLevelsAreNot(string currentLevel, params string[] nextLevels)
    {
        return currentLevel.IsNullOrEmpty() && nextLevels.IsAnyNotNullOrEmpty();
    }

    /// <summary>
    /// Returns electrical typicals sorted by SequenceNumber.
    /// </summary>
    private List<ElectricalTypical> GetSortedElectricalTypicals()
    {
        return fElectricalTypicals.OrderBySequenceNumber().ToList();
    }

    internal void AddElectricalTypical(ElectricalTypical electricalTypical)
    {
        // There is no duplicate check here, unlike for locations and pages, so typicals with the
        // same name are all kept.
        fElectricalTypicals.Add(electricalTypical);
    }
}
