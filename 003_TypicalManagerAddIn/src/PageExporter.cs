/*
 * Exports electrical pages through AutoCAD. An exporter holds its own copy of the generation
 * options, the page and template names and paths, the current typical and a TypicalWriter.
 * PageContext bundles the AutoCAD application, the page and the target file name and path for one
 * page.
 */
using System;
using Autodesk.AutoCAD.Interop;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using Fentavex.TypicalManager.Api.Electrical;

namespace TypicalManager.AddIn;

internal partial class PageExporter : IDisposable
{
    /// <summary>
    /// Names of AutoCAD system variables: SDI controls single- or multiple-document mode, OSMODE
    /// the running object snaps, and DBMOD reports unsaved drawing changes.
    /// </summary>
    private const string SdiVariable = "SDI";
    private const string OsmodeVariable = "OSMODE";
    private const string DbmodVariable = "DBMOD";
    private string pageName;
    private string pagePath;
    private string templateName;
    private string templatePath;
    private Fentavex.TypicalManager.Api.Electrical.ElectricalTypical typical;
    private TypicalWriter typicalWriter;
    private string currentFileName;

    /// <summary>
    /// Keeps its own GenerationOptions built from the argument, so later changes by the caller do not
    /// reach this exporter.
    /// </summary>
    internal PageExporter(GenerationOptions exportSettings)
    {
        settings = new GenerationOptions(exportSettings);
    }

    public void Dispose()
    {
        // Standard dispose pattern: cleanup runs through Dispose(true), then finalization is
        // skipped because that cleanup is already done.
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Read-only holder: all four values are fixed at construction.
    /// </summary>
    private class PageContext
    {
        private readonly AcadApplication autoCADApplication;
        private readonly ElectricalPage electricalPage;
        private readonly string pageFileName;
        private readonly string pageFilePath;

        internal PageContext(AcadApplication autoCADApplication, ElectricalPage electricalPage, string pageFileName,
            string pageFilePath)
        {
            this.autoCADApplication = autoCADApplication;
            this.electricalPage = electricalPage;
            this.pageFileName = pageFileName;
            this.pageFilePath = pageFilePath;
        }

        internal AcadApplication AutoCADApplication => autoCADApplication;

        internal ElectricalPage ElectricalPage => electricalPage;

        internal string PageFileName => pageFileName;

        internal string PageFilePath => pageFilePath;
    }
}
