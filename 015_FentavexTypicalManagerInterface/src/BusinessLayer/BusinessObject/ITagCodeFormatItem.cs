/*
 * Text item with a code and children of its own type, forming a tree.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITagCodeFormatItem : ITextItem
    {
        string Code { get; }
        IEnumerable<ITagCodeFormatItem> Children { get; }
    }
}
