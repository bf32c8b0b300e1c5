namespace Fentavex.TypicalManager.Client.Business
{
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

    /// <summary>
    /// The tag code formats of the active company standard and their new items.
    /// </summary>
    public partial class BusinessLayerServices
    {
        public IEnumerable<TagCodeFormat> GetTagCodeFormats() => TagCodeFormat.GetActiveTagCodeFormats(false);

        /// <summary>
        /// A new item at the given place among the parent's children; the children from that place on move one down.
        /// </summary>
        public TagCodeFormatItem CreateNewTagCodeFormatItem(TagCodeFormatItem parent, int sequenceNumber)
            => Insert(parent.Children, new TagCodeFormatItem(parent.Session), sequenceNumber);

        /// <summary>
        /// A new top item of the format at the given place; the top items from that place on move one down.
        /// </summary>
        public TagCodeFormatItem CreateNewTagCodeFormatItem(TagCodeFormat format, int sequenceNumber)
            => Insert(format.TagCodeFormatItems, new TagCodeFormatItem(format.Session), sequenceNumber);

        private static TagCodeFormatItem Insert(IList<TagCodeFormatItem> siblings, TagCodeFormatItem item, int sequenceNumber)
        {
            foreach (var sibling in siblings.Where(s => s.SequenceNumber >= sequenceNumber))
                sibling.SequenceNumber++;
            item.SequenceNumber = sequenceNumber;
            siblings.Add(item);
            return item;
        }
    }
}
