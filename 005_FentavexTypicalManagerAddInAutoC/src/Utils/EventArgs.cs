/*
 * Event argument and option types passed between the add-in's parts. SyncEventArgs carries a list
 * of objects and whether selection should be synced. UserSettingEventArgs carries a filter string
 * and a hide-empty flag. AutoCADFileEventArgs carries project, template and typical paths.
 * GenerationOptions bundles generation flags with a project.
 */
using System;
using System.Collections.Generic;

using Fentavex.TypicalManager.Api.ApplicationService;
using Fentavex.TypicalManager.Api.Electrical;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public class SyncEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves Collection null and selection sync off.
        /// </summary>
        public SyncEventArgs()
        {
            SynchronizeSelection = false;
        }

        /// <summary>
        /// With only a collection given, selection sync is turned on.
        /// </summary>
        public SyncEventArgs(List<object> collection)
            : this(collection, true)
        { }

        public SyncEventArgs(List<object> collection, bool syncSelection)
        {
            SynchronizeSelection = syncSelection;
            Collection = collection;
        }

        /// <summary>
        /// This property indicates that the selection in the Typical Manager WinForm should be synced with Typical Manager AddIn in AutoCAD software
        /// </summary>
        public bool SynchronizeSelection { get; private set; }

        public List<object> Collection { get; private set; }
    }

    public class UserSettingEventArgs : EventArgs
    {
        public string FilterString { get; set; }
        public bool HideEmptyValuesChecked { get; set; }
    }

    public class AutoCADFileEventArgs : EventArgs
    {
        public AutoCADFileEventArgs()
        {
        }

        public AutoCADFileEventArgs(string projectFile, string templateFile, string typicalDirectory)
        {
            ProjectFile = projectFile;
            TemplateFile = templateFile;
            TypicalDirectory = typicalDirectory;
        }

        public string ProjectFile { get; set; }
        public string TemplateFile { get; set; }
        public string TypicalDirectory { get; set; }
    }

    public class GenerationOptions
    {
        public GenerationOptions(ApiProject project)
        {
            Project = project;
        }

        /// <summary>
        /// Copies all five flags and the Project reference, so the copy's flags can change without
        /// affecting the source.
        /// </summary>
        public GenerationOptions(GenerationOptions sourceOptions)
        {
            CreateNewDrawing = sourceOptions.CreateNewDrawing;
            SyncVariableData = sourceOptions.SyncVariableData;
            AddTypicalToExistingDrawings = sourceOptions.AddTypicalToExistingDrawings;
            RemoveTypicalsFromExistingDrawing = sourceOptions.RemoveTypicalsFromExistingDrawing;
            RemoveOldDrawing = sourceOptions.RemoveOldDrawing;
            Project = sourceOptions.Project;
        }

        public bool CreateNewDrawing { get; set; }
        public bool SyncVariableData { get; set; }
        public bool AddTypicalToExistingDrawings { get; set; }
        public bool RemoveTypicalsFromExistingDrawing { get; set; }
        public bool RemoveOldDrawing { get; set; }
        /// <summary>
        /// Project has no setter and can only be set through a constructor.
        /// </summary>
        public ApiProject Project { get; }
    }
}
