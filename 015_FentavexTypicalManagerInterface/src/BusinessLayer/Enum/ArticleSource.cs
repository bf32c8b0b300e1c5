/*
 * Where an article comes from: three sources, numbered 0 to 2.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum ArticleSource
    {
        Local,
        BeeFinity,
        Catalog,
    }
}
