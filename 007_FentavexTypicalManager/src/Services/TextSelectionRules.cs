/*
 * Holds caption text for text selection-list imports and a nested cache of row checks and
 * value-status actions. The constructor resolves two captions and does not set the captions list,
 * which starts out null. The cache tests whether a row has an identifier and whether a valid
 * identifier or valid translation is present. It also rewrites a translation value's status,
 * either to Invalid in every case or to NonValidated for anything not Valid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
  internal class TextSelectionRules
  {
    private readonly string firstCaption;
    private readonly string secondCaption;
    private List<string> captions;
    public TextSelectionRules()
    {
      firstCaption = MessageCatalog.Lookup(ResourceStrings.GetMessage(2497));
      secondCaption = MessageCatalog.Lookup(ResourceStrings.GetMessage(50709));
    }
    [Serializable]
    private sealed class TextSelectionCache
    {
      /// <summary>
      /// Set once by the static constructor before any static member is first read.
      /// </summary>
      public static readonly TextSelectionRules.TextSelectionCache Instance;
      public static Func<DataColumn, string> ColumnCaptionSelector;
      public static Predicate<ImportRowSelectionListText> HasIdentifierPredicate;
      public static Func<ImportRowSelectionListText, string> IdentifierValueSelector;
      public static Action<ImportElementLanguageValue> ResetValueAction;
      public static Func<ImportElementLanguageValue, bool> FlaggedValueSelector;
      public static Func<ImportRowSelectionListText, bool> RowHasFlaggedValue;
      public static Action<ImportElementLanguageValue> ClampValueAction;
      public static Func<ILanguage, string> LanguageNameSelector;

      static TextSelectionCache()
      {
        TextSelectionRules.TextSelectionCache.Instance = new TextSelectionRules.TextSelectionCache();
      }
      internal string ColumnCaption(DataColumn dataColumn)
      {
        return dataColumn.Caption;
      }
      internal bool HasIdentifier(ImportRowSelectionListText importRowSelectionListText)
      {
        // GetIdentifierValue needs this to be true first, because it reads the identifier without
        // a null check.
        return importRowSelectionListText.ImportIdentifier != null;
      }
      internal string GetIdentifierValue(ImportRowSelectionListText importRowSelectionListText)
      {
        return importRowSelectionListText.ImportIdentifier.Value;
      }
      /// <summary>
      /// Overwrites any status, including Valid, with Invalid.
      /// </summary>
      internal void ResetValueStatus(ImportElementLanguageValue importElementLanguageValue)
      {
        importElementLanguageValue.Status = ImportValueStatus.Invalid;
      }
      /// <summary>
      /// Example: an identifier with status Valid gives true without looking at the translations. A
      /// missing or non-Valid identifier gives true only if at least one translation value is
      /// Valid.
      /// </summary>
      internal bool HasPendingTranslations(ImportRowSelectionListText importRowSelectionListText)
      {
        if (importRowSelectionListText.ImportIdentifier == null || !importRowSelectionListText.ImportIdentifier.Status.Equals(ImportValueStatus.Valid))
        {
          // The delegate is built on first use and stored in the static slot, so later calls reuse
          // it. ImportTranslationValues must not be null on this path.
          return importRowSelectionListText.ImportTranslationValues.Any<ImportElementLanguageValue>(FlaggedValueSelector ?? (FlaggedValueSelector = new Func<ImportElementLanguageValue, bool>(Instance.IsValueFlagged)));
        }
        else
        {
          return true;
        }
      }
      /// <summary>
      /// True exactly when Status is Valid.
      /// </summary>
      internal bool IsValueFlagged(ImportElementLanguageValue importElementLanguageValue)
      {
        return importElementLanguageValue.Status.Equals(ImportValueStatus.Valid);
      }
      /// <summary>
      /// Example: a value with status Invalid becomes NonValidated, while a Valid value keeps
      /// Valid.
      /// </summary>
      internal void ReassignValueStatus(ImportElementLanguageValue e)
      {
        ImportElementLanguageValue importElementLanguageValue = e;
        ImportValueStatus status;
        if (!e.Status.Equals(ImportValueStatus.Valid))
        {
          status = ImportValueStatus.NonValidated;
        }
        else
        {
          status = e.Status;
        }
        importElementLanguageValue.Status = status;
      }
      internal string LanguageName(ILanguage language)
      {
        return language.Name;
      }
    }
  }
}
