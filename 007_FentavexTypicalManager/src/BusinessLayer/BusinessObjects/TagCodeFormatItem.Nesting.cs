using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The items of a tag code format nest under each other; the format owns the top items.
    /// </summary>
    public partial class TagCodeFormatItem : INestable<TagCodeFormatItem>
    {
        INestable INestable.Parent => Parent;

        IList<TagCodeFormatItem> INestableBase<TagCodeFormatItem>.Children => Children;

        public Guid DefinitionId => GlobalId;

        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

        public ILinkedOwner GetOwner() => (ILinkedOwner)Parent ?? TagCodeFormat;

        public ILinkedOwner GetRootOwner() => TagCodeFormat;
    }

    public partial class TagCodeFormat : ILinkedOwner
    {
        public Guid DefinitionId => GlobalId;
    }
}
