using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A format fixed by level holds one fixed top item per tag level (ten), the codes of a level below it.
    /// </summary>
    public partial class TagCodeFormat
    {
        internal const int TagLevels = 10;

        /// <summary>
        /// Makes this a new format of the active company standard of the given type, with the fixed level items where the type asks for them.
        /// </summary>
        public void CreateNew(TagCodeFormatType type)
        {
            TagCodeFormatType = type;
            CompanyStandard = ApplicationContext.Current.CompanyStandard;
            if (type == TagCodeFormatType.FixedByLevel)
                for (var level = 1; level <= TagLevels; level++)
                    TagCodeFormatItems.Add(new TagCodeFormatItem(Session) { Code = level.ToString(), SequenceNumber = level - 1 });
        }

        /// <summary>
        /// Copies the fields and the item tree of this format into destination.
        /// </summary>
        public TagCodeFormat Copy(TagCodeFormat destination)
        {
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, destination, info);
            foreach (var item in TagCodeFormatItems.Where(i => i.Parent == null).ToList())
                destination.TagCodeFormatItems.Add(item.CopyTree());
            return destination;
        }
    }

    public partial class TagCodeFormatItem : ICopyable
    {
        [Persistent("SequenceNumber")]
        private int fSequenceNumber;

        [PersistentAlias("fSequenceNumber")]
        public int SequenceNumber { get => fSequenceNumber; set => SetPropertyValue(nameof(SequenceNumber), ref fSequenceNumber, value); }

        /// <summary>
        /// The top items of a format fixed by level stand for the tag levels and are fixed.
        /// </summary>
        public bool IsFixed => Parent == null && TagCodeFormat?.TagCodeFormatType == TagCodeFormatType.FixedByLevel;

        /// <summary>
        /// The depth of the item, 1 for a top item.
        /// </summary>
        public int Level => Parent == null ? 1 : Parent.Level + 1;

        /// <summary>
        /// True for the fixed item of the given tag level.
        /// </summary>
        public bool IsTagLevel(int level) => IsFixed && SequenceNumber == level - 1;

        /// <summary>
        /// A copy of the item's code, texts and place, without its children.
        /// </summary>
        public ICopyable Copy()
        {
            var copy = new TagCodeFormatItem(Session) { Code = Code, SequenceNumber = SequenceNumber + 1, LanguageValue = LanguageValue };
            foreach (var text in TextTranslatedValues)
                copy.TextTranslatedValues.Add(new TextTranslatedValue(Session) { Language = text.Language, TranslatedValue = text.TranslatedValue });
            return copy;
        }

        public ICopyable Copy(ICopyable destination)
        {
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (TagCodeFormatItem)destination, info);
            return destination;
        }

        internal TagCodeFormatItem CopyTree()
        {
            var copy = (TagCodeFormatItem)Copy();
            copy.SequenceNumber = SequenceNumber;
            foreach (var child in Children.ToList())
                copy.Children.Add(child.CopyTree());
            return copy;
        }

        /// <summary>
        /// Why the item cannot be removed: a fixed level item stays; empty when it can.
        /// </summary>
        public string ValidateRemove() => IsFixed ? MessageCatalog.Lookup("A fixed level of a tag code format cannot be removed") : ValidateDelete();

        public void Remove()
        {
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message))
                throw new FunctionalException(message);
            Delete();
        }
    }
}
