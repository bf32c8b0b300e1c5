/*
 * Holds caption text for IO text imports and a nested cache of checks over imported IO symbolic
 * rows and their language values. The constructor resolves four captions once through the message
 * catalog and keeps them readonly. The nested cache has one shared instance and static delegate
 * slots whose types match its instance methods. Its checks read a row's ImportIoTexts and
 * ImportDefault, compare each value's Status with OK or WrongValue, and walk from symbolics to
 * text items to translated values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
  internal class IoTextImportRules
  {
    private readonly string firstCaption;
    private readonly string secondCaption;
    private readonly string thirdCaption;
    private readonly string fourthCaption;
    /// <summary>
    /// Each new instance repeats all four catalog lookups, because the captions are resolved here
    /// and not on first use.
    /// </summary>
    public IoTextImportRules()
    {
      firstCaption = MessageCatalog.Lookup(ResourceStrings.GetMessage(2756));
      secondCaption = MessageCatalog.Lookup(ResourceStrings.GetMessage(50594));
      thirdCaption = MessageCatalog.Lookup(ResourceStrings.GetMessage(50629));
      fourthCaption = MessageCatalog.Lookup(ResourceStrings.GetMessage(50672));
    }
    /// <summary>
    /// The class declares no instance fields, so serializing an instance carries no state; Instance
    /// and the delegate slots are static and are not part of it.
    /// </summary>
    [Serializable]
    private sealed class FilterCache
    {
      public static readonly IoTextImportRules.FilterCache Instance;
      public static Func<DataColumn, string> ColumnCaptionSelector;
      public static Func<ImportRowIoSymbolic, bool> RowHasImportTexts;
      public static Func<ImportElementLanguageValue, bool> ValueNotFlaggedCheck;
      public static Func<ImportElementLanguageValue, bool> ValueNotFlaggedFilter;
      public static Func<IoSymbolic, IEnumerable<IoTextItem>> SymbolicTextItems;
      public static Func<IoSymbolic, IoTextItem, IoSymbolicTextPair<IoSymbolic, IoTextItem>> SymbolicTextPairFactory;
      public static Func<IoSymbolicTextPair<IoSymbolic, IoTextItem>, IEnumerable<TextTranslatedValue>> PairTranslatedValues;
      public static Func<IoSymbolicTextPair<IoSymbolic, IoTextItem>, TextTranslatedValue, TextTranslatedValue> PairTranslatedValueSelector;
      public static Func<ImportRowIoSymbolic, bool> RowHasImportTextsCheck;
      public static Func<ImportElementLanguageValue, bool> ValueFlaggedCheck;
      public static Func<ImportRowIoSymbolic, bool> RowHasImportDefault;
      public static Func<ImportElementLanguageValue, bool> ValueFlaggedFilter;
      /// <summary>
      /// Runs before any static member is first read, so Instance is already set whenever it is
      /// accessed.
      /// </summary>
      static FilterCache()
      {
        IoTextImportRules.FilterCache.Instance = new IoTextImportRules.FilterCache();
      }
      internal string TrimColumnCaption(DataColumn dataColumn)
      {
        // Removes leading and trailing whitespace only, so " Name " becomes "Name" while inner
        // spaces stay.
        return dataColumn.Caption.Trim();
      }
      internal bool HasImportTexts(ImportRowIoSymbolic importRowIoSymbolic)
      {
        // A null ImportIoTexts counts as having no texts instead of throwing; an empty collection
        // also gives false.
        if (importRowIoSymbolic.ImportIoTexts != null)
        {
          return importRowIoSymbolic.ImportIoTexts.Any<ImportElementLanguageValue>();
        }
        else
        {
          return false;
        }
      }
      /// <summary>
      /// True for every status except OK; for example, WrongValue gives true.
      /// </summary>
      internal bool IsValueNotFlagged(ImportElementLanguageValue importElementLanguageValue)
      {
        return !importElementLanguageValue.Status.Equals(ImportValueStatus.OK);
      }
      /// <summary>
      /// Gives the same result as IsValueNotFlagged for every status.
      /// </summary>
      internal bool IsValueNotFlaggedCheck(ImportElementLanguageValue importElementLanguageValue)
      {
        return !importElementLanguageValue.Status.Equals(ImportValueStatus.OK);
      }
      internal IEnumerable<IoTextItem> GetSymbolicTextItems(IoSymbolic ioSymbolic)
      {
        return ioSymbolic.IoTextItems;
      }
      /// <summary>
      /// Its shape fits the result selector of Enumerable.SelectMany, pairing one symbolic with
      /// each item returned by GetSymbolicTextItems.
      /// </summary>
      internal IoSymbolicTextPair<IoSymbolic, IoTextItem> CreateSymbolicTextPair(IoSymbolic e, IoTextItem x)
      {
        return new IoSymbolicTextPair<IoSymbolic, IoTextItem>(e, x);
      }
      internal IEnumerable<TextTranslatedValue> GetPairTextTranslations(IoSymbolicTextPair<IoSymbolic, IoTextItem> e)
      {
        return e.ioTextItem.TextTranslatedValues;
      }
      /// <summary>
      /// Ignores the pair and returns the translation, which fits SelectMany flattening each pair's
      /// TextTranslatedValues into one sequence.
      /// </summary>
      internal TextTranslatedValue SelectPairTranslation(IoSymbolicTextPair<IoSymbolic, IoTextItem> e, TextTranslatedValue x)
      {
        return x;
      }
      internal bool HasImportDefault(ImportRowIoSymbolic importRowIoSymbolic)
      {
        return importRowIoSymbolic.ImportDefault != null;
      }
      /// <summary>
      /// True exactly when Status is OK, the opposite of IsValueNotFlagged.
      /// </summary>
      internal bool IsValueFlagged(ImportElementLanguageValue importElementLanguageValue)
      {
        return importElementLanguageValue.Status.Equals(ImportValueStatus.OK);
      }
      /// <summary>
      /// ImportDefault must not be null here, and HasImportDefault is the check for that; a missing
      /// boolean or a stored false gives false.
      /// </summary>
      internal bool HasTrueImportDefault(ImportRowIoSymbolic importRowIoSymbolic)
      {
        if (importRowIoSymbolic.ImportDefault.BooleanValue.HasValue)
        {
          bool? booleanValue = importRowIoSymbolic.ImportDefault.BooleanValue;
          bool flag = true;
          // Inside this branch HasValue is already true, so the result is just the stored value:
          // true gives true, false gives false.
          return booleanValue.GetValueOrDefault() == flag & booleanValue.HasValue;
        }
        else
        {
          return false;
        }
      }
      /// <summary>
      /// True only for WrongValue; OK and every other status give false.
      /// </summary>
      internal bool IsValueAccepted(ImportElementLanguageValue importElementLanguageValue)
      {
        return importElementLanguageValue.Status.Equals(ImportValueStatus.WrongValue);
      }
    }
  }
}
