/*
 * Holds a project's AutoCAD settings: the project file, the typical directory and the template
 * file, together with its electrical pages. The pages are returned sorted by sequence number, as a
 * new list on every read.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Utils;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.Api.Electrical;

public sealed class ElectricalSettings
{
    #region Properties

    public string ProjectFile { get; internal set; }
    public string TypicalDirectory { get; internal set; }
    public string AutocadTemplateFile { get; internal set; }
    public List<ElectricalPage> ElectricalPages => GetSortedElectricalPages();

    private readonly List<ElectricalPage> fElectricalPages = new();

    #endregion

    /// <summary>
    /// Returns electrical pages sorted by SequenceNumber.
    /// </summary>
    private List<ElectricalPage> GetSortedElectricalPages()
    {
        return fElectricalPages.OrderBySequenceNumber().ToList();
    }

    internal ElectricalSettings()
    {
    }

    internal void AddElectricalPages(IEnumerable<ElectricalPage> electricalPages)
    {
        // Adds every page as given, with no duplicate check, so adding the same pages twice lists
        // them twice; a null argument throws.
        fElectricalPages.AddRange(electricalPages);
    }
}
