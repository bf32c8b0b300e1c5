/*
 * Serves cells for a tag code format item in a tree that has one description column per language.
 * A column named "DescriptionPrefix_" plus a culture name is resolved through the language service
 * to a language, whose text value is read or whose translated text is written. Code is editable
 * directly, while TypeDisp and SequenceNumber are read-only. Error lookup passes the item the
 * field name with the prefix removed, and the item's children are copied into a list.
 */
using System;
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorTagCodeFormatItem : IVisitorTreeView<TagCodeFormatItem>
    {
        #region Constructors

        public VisitorTagCodeFormatItem()
        {
        }

        #endregion

        #region Implementation of IVisitorTreeView<in TagCodeFormatItem>

        public void GetCellError(string dataFieldName, TagCodeFormatItem target, ErrorInfo errorInfo)
        {
            var tNewName = dataFieldName;
            // For example, "DescriptionPrefix_de-DE" becomes "de-DE", so validation is asked about
            // the culture name rather than the column name.
            if (dataFieldName.StartsWith("DescriptionPrefix_"))
            {
                tNewName = dataFieldName.Replace("DescriptionPrefix_", string.Empty);
            }

            target.GetPropertyError(tNewName, errorInfo);
        }

        public object GetCellValue(TreeViewTypes type, string dataFieldName, TagCodeFormatItem target)
        {
            if (dataFieldName.StartsWith("DescriptionPrefix_"))
            {
                // The language service is resolved from ServiceLocator on every call, so it must
                // be registered before the tree reads any description cell.
                var tContext = ServiceLocator.Resolve<TypicalManager.Services.ILanguageService>();
                var tCultureInfoName = dataFieldName.Replace("DescriptionPrefix_", string.Empty);
                // ReSharper disable once PossibleMultipleEnumeration
                var tLanguage = tContext.FindLanguage(tCultureInfoName);

                // ReSharper disable once PossibleMultipleEnumeration
                return target.GetTextValue(tLanguage);
            }

            switch (dataFieldName)
            {
                case "Code":
                    return target.Code;
                case "TypeDisp":
                    return target.TypeDisp;
                case "SequenceNumber":
                    return target.SequenceNumber;
            }

            // Unknown columns give an empty string rather than null.
            return string.Empty;
        }

        public IList GetChildObjects(TreeViewTypes type, TagCodeFormatItem target)
        {
            // ToList gives the tree an IList snapshot of the children.
            return target.Children.ToList();
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, TagCodeFormatItem target, object value)
        {
            if (dataFieldName == "Code")
            {
                // A non-string value sets Code to null.
                target.Code = value as string;
            }
            else if (dataFieldName.StartsWith("DescriptionPrefix_"))
            {
                var tContext = ServiceLocator.Resolve<TypicalManager.Services.ILanguageService>();
                var tCultureInfoName = dataFieldName.Replace("DescriptionPrefix_", string.Empty);
                // ReSharper disable once PossibleMultipleEnumeration
                var tLanguage = tContext.FindLanguage(tCultureInfoName);
                // ReSharper disable once PossibleMultipleEnumeration
                var tTranslatedText = target.GetTranslatedText(tLanguage);
                // When the item has no translated text for that language, the edit is dropped
                // without notice.
                if (tTranslatedText != null)
                {
                    tTranslatedText.TranslatedValue = value as string;
                }
            }
        }

        #endregion
    }
}
