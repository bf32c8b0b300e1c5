/*
 * Flattens a document's tree of levels into one list. It keeps typicals whose typical is present
 * and not selected, and locations whose every direct child was kept; each kept location comes
 * after its own kept descendants.
 */
using Castle.Core.Internal;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
  public static class DocumentExtensions
  {
    public static IList<IDocumentLevel> FlattenDocumentLevels(this IDocument selectionTypicalDocument) => GetDocumentLevelsRecursively(selectionTypicalDocument.DocumentLevels?.ToList());

    /// <summary>
    /// Null or empty input gives an empty list, so recursive calls need no null check. Levels
    /// matching neither case, such as selected typicals, are dropped.
    /// </summary>
    private static IList<IDocumentLevel> GetDocumentLevelsRecursively(IList<IDocumentLevel> documentLevels)
    {
      if (documentLevels.IsNullOrEmpty())
        return new List<IDocumentLevel>();

      IList<IDocumentLevel> rtDocumentLevels = new List<IDocumentLevel>();
      foreach (IDocumentLevel level in documentLevels)
      {
        switch (level)
        {
          case IDocumentTypical _ when level.Typical != null && !level.Typical.Selected:
            {
              rtDocumentLevels.Add(level);
              continue;
            }
          case IDocumentLocation location:
            {
              IList<IDocumentLevel> locationDocumentLevels = GetDocumentLevelsRecursively(location.DocumentLevels?.ToList());

              // A non-empty result implies location.DocumentLevels is non-null, so IsLocationUsed
              // is only reached when that is safe. Example: L holding unselected T1 and selected
              // T2 yields [T1]; with both unselected it yields [T1, T2, L].
              if (locationDocumentLevels.Any() && IsLocationUsed(location, locationDocumentLevels))
                locationDocumentLevels.Add(location);

              CollectionHelper2.AddRange(rtDocumentLevels, locationDocumentLevels);
              break;
            }
        }
      }
      return rtDocumentLevels;
    }
    /// <summary>
    /// Direct children are checked against the flattened subtree, so a nested location counts only
    /// if it was itself added.
    /// </summary>
    private static bool IsLocationUsed(IDocumentLocation location, IList<IDocumentLevel> documentLevels) => location.DocumentLevels.All(documentLevels.Contains);
  }
}
