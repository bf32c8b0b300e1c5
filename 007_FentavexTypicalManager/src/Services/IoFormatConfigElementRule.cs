using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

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
}
