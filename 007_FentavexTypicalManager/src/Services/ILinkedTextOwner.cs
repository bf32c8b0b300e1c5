/*
 * Declares an internal linked owner that also yields its text items, so implementers must satisfy
 * ILinkedOwner too.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services;

internal interface ILinkedTextOwner : ILinkedOwner
{
    IEnumerable<ITextItem> GetTextItems();
}
