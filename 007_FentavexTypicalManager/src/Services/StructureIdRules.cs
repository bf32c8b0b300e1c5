/*
 * Import rule set for structure ids that gives ProjectImportBase its source name and holds a
 * nested cache with one row check. The check asks whether a row carries a structure id whose
 * status is Valid.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
  internal class StructureIdRules : ProjectImportBase
  {
    public StructureIdRules(ProjectStructureImport e)
      : base(e)
    {
    }
    /// <summary>
    /// Not cached: each get repeats the catalog lookup.
    /// </summary>
    protected override string ImportSourceName
    {
      get
      {
        return MessageCatalog.Lookup(ResourceStrings.GetMessage(2236));
      }
    }
    [Serializable]
    private sealed class StructureIdCache
    {
      public static readonly StructureIdRules.StructureIdCache Instance;
      public static Func<ImportRowProjectStructure, bool> HasStructureIdValue;
      static StructureIdCache()
      {
        StructureIdRules.StructureIdCache.Instance = new StructureIdRules.StructureIdCache();
      }
      /// <summary>
      /// A null row or a missing structure id gives false, and so does any status other than Valid.
      /// </summary>
      internal bool HasStructureIdStatusZero(ImportRowProjectStructure importRowProjectStructure)
      {
        if (importRowProjectStructure == null)
        {
          return false;
        }
        ImportElementStructureId importStructureId = importRowProjectStructure.ImportStructureId;
        return importStructureId != null && importStructureId.Status == ImportValueStatus.Valid;
      }
    }
  }
}
