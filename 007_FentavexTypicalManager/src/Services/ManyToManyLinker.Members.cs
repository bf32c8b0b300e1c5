using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
  internal abstract partial class ManyToManyLinker<T, TRelated>
  {
    public ILinkStrategyOption LinkOption { get; } = new LinkStrategyOption();

    public bool IsLinkRequired => false;

    /// <summary>
    /// Names the two sides of the link.
    /// </summary>
    public string GetLinkCaption() => $"{typeof(T).Name} {typeof(TRelated).Name}";

    /// <summary>
    /// A detached link entry is deleted unless it is fixed or already deleted.
    /// </summary>
    protected virtual bool CanBeUnlinked(ILinkedOwner sender, ILinked item)
      => item is FentavexBase entry && !entry.IsDeleted && !(entry is IFentavexOid { IsFixed: true });
  }
}
