/*
 * Import rule set for project products that gives ProjectImportBase its source name and holds a
 * nested cache of selectors. The name is fetched from the message catalog on each read of
 * ImportSourceName. The cache turns products into Oid text and rows into their reference id or
 * structure id length. It also turns string-keyed row groups into their key or a list of their
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;

namespace Fentavex.TypicalManager.Services
{
  internal class ProductGroupingRules : ProjectImportBase
  {
    public ProductGroupingRules(ProjectStructureImport e)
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
        return MessageCatalog.Lookup(ResourceStrings.GetMessage(25830));
      }
    }
    [Serializable]
    private sealed class ProductGroupingCache
    {
      public static readonly ProductGroupingRules.ProductGroupingCache Instance;
      public static Func<ProjectProduct, string> ProductOidSelector;
      public static Func<ImportRowProjectStructure, string> RowRefIdSelector;
      public static Func<IGrouping<string, ImportRowProjectStructure>, string> GroupKeySelector;
      public static Func<IGrouping<string, ImportRowProjectStructure>, List<ImportRowProjectStructure>> GroupRowsSelector;
      public static Func<ImportRowProjectStructure, int?> RowStructureIdLengthSelector;

      static ProductGroupingCache()
      {
        ProductGroupingRules.ProductGroupingCache.Instance = new ProductGroupingRules.ProductGroupingCache();
      }
      internal string ProductOidText(ProjectProduct projectProduct)
      {
        return projectProduct.Oid.ToString();
      }
      /// <summary>
      /// ImportRefId must be present; a row without it throws here.
      /// </summary>
      internal string GetRowRefId(ImportRowProjectStructure importRowProjectStructure)
      {
        return importRowProjectStructure.ImportRefId.Value;
      }
      internal string GetGroupKey(IGrouping<string, ImportRowProjectStructure> e)
      {
        return e.Key;
      }
      /// <summary>
      /// ToList copies the group into a new list, so changes to the list do not touch the grouping.
      /// </summary>
      internal List<ImportRowProjectStructure> GetGroupRows(IGrouping<string, ImportRowProjectStructure> e)
      {
        return e.ToList<ImportRowProjectStructure>();
      }
      /// <summary>
      /// Null if there is no structure id element or its Value is null, otherwise the string
      /// length; for example, "A.10.2" gives 6.
      /// </summary>
      internal int? GetStructureIdLength(ImportRowProjectStructure importRowProjectStructure)
      {
        ImportElementStructureId importElementStructureId = importRowProjectStructure.ImportStructureId;
        int? length;
        if (importElementStructureId == null)
        {
          length = null;
        }
        else
        {
          string value = importElementStructureId.Value;
          if (value != null)
          {
            length = value.Length;
          }
          else
          {
            return null;
          }
        }
        return length;
      }
    }
  }
}
