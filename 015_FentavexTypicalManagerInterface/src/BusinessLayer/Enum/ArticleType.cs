/*
 * Kind of article: Text (0) or Document (1).
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum ArticleType
    {
        Text,
        Document
    }
}
