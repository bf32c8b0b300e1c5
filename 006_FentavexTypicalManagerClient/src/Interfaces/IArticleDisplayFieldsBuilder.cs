/*
 * Contract for producing article grid field lists and their display names. Display names depend on
 * the import type and can be looked up either by an ArticleSettingFields value or by a field name
 * string.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IArticleDisplayFieldsBuilder
    {
        List<GridField> GetDisplayFieldsArticleSettings(bool isSourceBeeFinity);

        List<GridField> GetArticleDisplayFields();

        List<GridField> GetArticleDisplayFields(ArticleImportType importType);

        string GetArticleFieldDisplayName(ArticleSettingFields fieldName, ArticleImportType importType);

        string GetArticleFieldDisplayName(string fieldName, ArticleImportType importType);
    }
}
