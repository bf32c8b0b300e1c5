/*
 * Holds caption text for numeric selection-list imports and a nested cache of row checks. The
 * constructor resolves three captions once through the message catalog. The cache has one shared
 * instance, static delegate slots typed to its methods, and checks that read a row's
 * ImportIdentifier and ImportValue. These checks decide whether a row counts as resolved, either
 * through its value or through its identifier.
 */
using System;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
  internal class NumericSelectionRules
  {
    private readonly string firstCaption;
    private readonly string secondCaption;
    private readonly string thirdCaption;
    public NumericSelectionRules()
    {
      firstCaption = MessageCatalog.Lookup(ResourceStrings.GetMessage(1471));
      secondCaption = MessageCatalog.Lookup(ResourceStrings.GetMessage(2497));
      thirdCaption = MessageCatalog.Lookup(ResourceStrings.GetMessage(50709));
    }
    [Serializable]
    private sealed class NumericSelectionCache
    {
      public static readonly NumericSelectionRules.NumericSelectionCache Instance;
      public static Func<DataColumn, string> ColumnCaptionSelector;
      public static Predicate<ImportRowSelectionListNumeric> HasIdentifierPredicate;
      public static Func<ImportRowSelectionListNumeric, string> IdentifierValueSelector;
      public static Func<ImportRowSelectionListNumeric, bool> HasResolvedValue;
      static NumericSelectionCache()
      {
        NumericSelectionRules.NumericSelectionCache.Instance = new NumericSelectionRules.NumericSelectionCache();
      }
      internal string ColumnCaption(DataColumn dataColumn)
      {
        return dataColumn.Caption;
      }
      /// <summary>
      /// A null ImportIdentifier means the row has no identifier; GetIdentifierValue needs this to
      /// be true first.
      /// </summary>
      internal bool HasIdentifierValue(ImportRowSelectionListNumeric importRowSelectionListNumeric)
      {
        return importRowSelectionListNumeric.ImportIdentifier != null;
      }
      internal string GetIdentifierValue(ImportRowSelectionListNumeric importRowSelectionListNumeric)
      {
        // Throws on a row without an identifier, so call it only on rows that pass
        // HasIdentifierValue.
        return importRowSelectionListNumeric.ImportIdentifier.Value;
      }
      /// <summary>
      /// Example: a value that is not Valid with an identifier that is Valid gives true; both not
      /// Valid, or no identifier, gives false.
      /// </summary>
      internal bool IsValueResolved(ImportRowSelectionListNumeric importRowSelectionListNumeric)
      {
        // ImportValue itself must not be null; only the identifier is null-checked.
        if (!importRowSelectionListNumeric.ImportValue.Status.Equals(ImportValueStatus.Valid))
        {
          if (importRowSelectionListNumeric.ImportIdentifier != null)
          {
            return importRowSelectionListNumeric.ImportIdentifier.Status.Equals(ImportValueStatus.Valid);
          }
          else
          {
            return false;
          }
        }
        else
        {
          return true;
        }
      }
    }
  }
}
