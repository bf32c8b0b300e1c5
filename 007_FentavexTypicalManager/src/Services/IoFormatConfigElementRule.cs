using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// An element kind linked to an I/O format configuration becomes one of its elements, at the given position.
    /// </summary>
    internal sealed class IoFormatConfigElementRule : TypedLinkStrategy<IoFormatConfig, IoFormatConfigTypeDto, IoFormatConfigElement>
    {
        public override bool SequenceEnabled => true;

        protected override string CategoryLabel => IoFormatConfig.TYPE_DISPLAY_STRING;

        protected override string TypeLabel => IoFormatConfigElement.TYPE_DISPLAY_STRING;

        protected override bool CanLink2(IoFormatConfig owner, ILinked link) => false;

        protected override IList<ILinked> FilterLinks(IoFormatConfig owner, IList<IoFormatConfigTypeDto> links) => new List<ILinked>(links);

        protected override XPBaseCollection GetChildCollection(IoFormatConfig owner) => owner.IoFormatConfigElements;

        protected override ILinked CreateLink(IoFormatConfig owner, IoFormatConfigTypeDto link)
            => new IoFormatConfigElement(owner.Session) { ConfigType = link.IoFormatConfigType };

        protected override IoFormatConfig GetOwner22222222(IoFormatConfigTypeDto link) => null;

        public override string GetLinkDescription(IoFormatConfig owner, IoFormatConfigTypeDto link) => link.IoFormatConfigTypeAsString;
    }

    /// <summary>
    /// A configuration chosen for an I/O type of a format (the format screen's configuration column) is the one its
    /// description uses; unlinking clears it. The configuration keeps no list of its descriptions.
    /// </summary>
    internal sealed class IoFormatDescriptionRule : OwnedLinkRule<IoFormatConfig, IoFormatDescription>
    {
        protected override string CategoryLabel => IoFormatConfig.TYPE_DISPLAY_STRING;

        protected override string TypeLabel => IoFormatDescription.TYPE_DISPLAY_STRING;

        protected override XPBaseCollection GetChildCollection(IoFormatConfig owner) => null;

        protected override ILinked CreateLink(IoFormatConfig owner, IoFormatDescription link)
        {
            link.IoFormatConfig = owner;
            return link;
        }

        protected override void OnTypedLinksRemoved(IoFormatConfig owner, IList<IoFormatDescription> links)
        {
            foreach (var link in links) link.IoFormatConfig = null;
        }

        protected override IoFormatConfig GetOwner22222222(IoFormatDescription link) => link.IoFormatConfig;

        public override string GetLinkDescription(IoFormatConfig owner, IoFormatDescription link) => $"{owner.Name}/{link.IoType?.Name}";
    }

    /// <summary>
    /// The signal types an I/O type allows (Library › I/O, Type &amp; Signal type): both sides hold each other; an
    /// unlinked signal type stays in the company standard.
    /// </summary>
    internal sealed class IoTypeSignalTypeRule : ManyToManyLinker<IoType, IoSignalType>
    {
        protected override string GetLinkDescription(IoType first, IoSignalType second) => string.Empty;

        protected override XPBaseCollection GetLinkCollection(ILinkedManyToMany sender)
            => sender is IoType ioType ? ioType.IoSignalTypes : ((IoSignalType)sender).IoTypes;

        protected override ILinked GetLinkedItem(ILinkedManyToMany sender, ILinkedManyToMany newItem) => newItem;

        protected internal override ILinked GetReverseLinkedItem(ILinkedManyToMany sender, ILinked newItem) => sender;

        protected override bool CanBeUnlinked(ILinkedOwner sender, ILinked item) => false;
    }
}
