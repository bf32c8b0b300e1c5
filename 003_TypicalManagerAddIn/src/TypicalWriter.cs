/*
 * Writes typical content into an AutoCAD drawing. A writer is created with a source path and
 * captures the document manager. It keeps the document, database, file name and object ids it
 * works on, plus a fixed list of reserved names.
 */
using System;

namespace TypicalManager.AddIn;

internal partial class TypicalWriter : IDisposable
{
    private bool disposed;
    private Autodesk.AutoCAD.ApplicationServices.Document document;
    private Autodesk.AutoCAD.DatabaseServices.Database database;
    private string fileName;
    private readonly string sourcePath;
    private System.Collections.Generic.List<Autodesk.AutoCAD.DatabaseServices.ObjectId> objectIds;
    private const string TypicalGuidKey = "TypicalManagerTypicalGUID";
    private const string VariableGuidKey = "TypicalManagerVariableGUID";
    private const string GeneratedFileKey = "TypicalManagerGeneratedFile";
    private const string GeneratedFileGuidKey = "TypicalManagerGeneratedFileGuid";
    private const string FieldCodePrefix = "<%";
    private const string WdPrefix = "VIA_WD_";
    private Autodesk.AutoCAD.ApplicationServices.DocumentCollection documentManager;
    private readonly System.Collections.Generic.List<string> reservedNames;

    internal TypicalWriter(string path)
    {
        sourcePath = path;
        documentManager = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
        // The six reserved names come from the resource table by numeric id, so their text lives
        // in the embedded resource and not in the code.
        reservedNames = new System.Collections.Generic.List<string>
        {
            ResourceLoader.GetString(2230), ResourceLoader.GetString(2261), ResourceLoader.GetString(2280),
            ResourceLoader.GetString(2301), ResourceLoader.GetString(2322), ResourceLoader.GetString(2343)
        };
    }

    /// <summary>
    /// Not cached: each read runs CheckIsReady again.
    /// </summary>
    internal bool IsReady => CheckIsReady();

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
