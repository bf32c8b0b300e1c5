namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The option a caller hands to the linker when the children of the linked items are to be linked with them.
    /// </summary>
    public class ChainChildrenLinkOption : LinkOption
    {
        public ChainChildrenLinkOption(bool chainChildren) : base(false)
        {
            ChainChildren = chainChildren;
        }

        public bool ChainChildren { get; set; }
    }
}
