/*
 * Import rule set for project structure that gives ProjectImportBase its source name and holds a
 * nested cache of filters and selectors over structure rows and products. The filters decide
 * whether a row has an external reference with status OK, a structure code together with a
 * product, no obsolete action, or counts as a normal product structure entry. The selectors read
 * GlobalId and structure code from products and from rows, and key or value from GUID-to-string
 * pairs. The name is fetched from the message catalog on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
  internal class ProjectStructureRules : ProjectImportBase
  {
    public ProjectStructureRules(ProjectStructureImport e)
      : base(e)
    {
    }
    protected override string ImportSourceName
    {
      get
      {
        return MessageCatalog.Lookup(ResourceStrings.GetMessage(47052));
      }
    }
    [Serializable]
    private sealed class ProjectStructureCache
    {
      /// <summary>
      /// Set once by the static constructor before any static member is first read.
      /// </summary>
      public static readonly ProjectStructureRules.ProjectStructureCache Instance;
      public static Func<ImportRowProjectStructure, bool> IsStructureRowValid;
      public static Func<KeyValuePair<Guid, string>, string> PairValueSelector;
      public static Func<IProjectProduct, Guid> ProductGlobalIdSelector;
      public static Func<IProjectProduct, string> ProductStructureCodeSelector;
      public static Func<ImportRowProjectStructure, bool> HasProductReference;
      public static Func<ImportRowProjectStructure, bool> IsNotObsolete;
      public static Func<ImportRowProjectStructure, Guid> RowProductGlobalIdSelector;
      public static Func<ImportRowProjectStructure, string> RowStructureCodeSelector;
      public static Func<KeyValuePair<Guid, string>, Guid> PairKeySelector;
      public static Func<KeyValuePair<Guid, string>, string> PairValueText;
      public static Func<ImportRowProjectStructure, bool> StructureRowProductFilter;
      public static Func<ImportRowProjectStructure, string> RowStructureCodeValueSelector;
      static ProjectStructureCache()
      {
        ProjectStructureRules.ProjectStructureCache.Instance = new ProjectStructureRules.ProjectStructureCache();
      }
      /// <summary>
      /// A null row or a missing external reference gives false; only status OK gives true.
      /// </summary>
      internal bool HasExternalRefStatusZero(ImportRowProjectStructure importRowProjectStructure)
      {
        if (importRowProjectStructure == null)
        {
          return false;
        }
        ImportElementBase importExternalRefId = importRowProjectStructure.ImportExternalRefId;
        return importExternalRefId != null && importExternalRefId.Status == ImportValueStatus.OK;
      }
      /// <summary>
      /// Returns the same value as GetPairValue and PairValueText's matching method.
      /// </summary>
      internal string PairText(KeyValuePair<Guid, string> e)
      {
        return e.Value;
      }
      internal Guid ProductGlobalId(IProjectProduct projectProduct)
      {
        return projectProduct.GlobalId;
      }
      internal string ProductStructureCode(IProjectProduct projectProduct)
      {
        return projectProduct.StructureCode;
      }
      /// <summary>
      /// Needs both parts: a row with a structure code but no product gives false. Passing it makes
      /// GetRowProductGlobalId and GetRowStructureCode safe from null rows.
      /// </summary>
      internal bool HasStructureCodeAndProduct(ImportRowProjectStructure importRowProjectStructure)
      {
        if (importRowProjectStructure.ImportStructureCode != null)
        {
          return importRowProjectStructure.ProjectProduct != null;
        }
        else
        {
          return false;
        }
      }
      /// <summary>
      /// A missing obsolete element counts as no action; when it is present, only
      /// ActionToObsolete.None passes.
      /// </summary>
      internal bool HasNoObsoleteAction(ImportRowProjectStructure importRowProjectStructure)
      {
        if (importRowProjectStructure.ImportElementObsolete != null)
        {
          return importRowProjectStructure.ImportElementObsolete.Action.Equals(ActionToObsolete.None);
        }
        else
        {
          return true;
        }
      }
      /// <summary>
      /// ProjectProduct must not be null; HasStructureCodeAndProduct checks this.
      /// </summary>
      internal Guid GetRowProductGlobalId(ImportRowProjectStructure importRowProjectStructure)
      {
        return importRowProjectStructure.ProjectProduct.GlobalId;
      }
      /// <summary>
      /// ImportStructureCode must not be null; both HasStructureCodeAndProduct and
      /// IsProductStructureEntry check this.
      /// </summary>
      internal string GetRowStructureCode(ImportRowProjectStructure importRowProjectStructure)
      {
        return importRowProjectStructure.ImportStructureCode.Value;
      }
      internal Guid GetPairKey(KeyValuePair<Guid, string> e)
      {
        return e.Key;
      }
      internal string GetPairValue(KeyValuePair<Guid, string> e)
      {
        return e.Value;
      }
      /// <summary>
      /// A missing code gives false. An obsolete element of any kind also ends in the final false,
      /// even with action None, unlike HasNoObsoleteAction. Only a row with a code and no obsolete
      /// element goes on to the structure-type match against Normal.
      /// </summary>
      internal bool IsProductStructureEntry(ImportRowProjectStructure importRowProjectStructure)
      {
        if (importRowProjectStructure.ImportStructureCode != null)
        {
          if (importRowProjectStructure.ImportElementObsolete == null)
          {
            return ImportFilters.MatchesStructureType<IProjectProduct>(importRowProjectStructure, ImportProjectStructureType.Normal);
          }
        }
        else
        {
          return false;
        }
        return false;
      }
      /// <summary>
      /// Returns the same value as GetRowStructureCode.
      /// </summary>
      internal string GetStructureCodeValue(ImportRowProjectStructure importRowProjectStructure)
      {
        return importRowProjectStructure.ImportStructureCode.Value;
      }
    }
  }
}
