/*
 * Declares a named tag code format of a given type, owned by a company standard, with an enabled
 * flag and a list of format items.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITagCodeFormat : IFentavexOid, IType, ISequenceNumber
    {
        string Name { get; }
        string Description { get; }
        TagCodeFormatType TagCodeFormatType { get; }
        bool Enabled { get; }
        ICompanyStandard CompanyStandard { get; }
        IEnumerable<ITagCodeFormatItem> TagCodeFormatItems { get; }

        /// <summary>
        /// Returns format items for one tag, unlike TagCodeFormatItems, which takes no tag.
        /// </summary>
        IEnumerable<ITagCodeFormatItem> GetTagCodeFormatItemsByLevel(ITag tag);
    }
}
