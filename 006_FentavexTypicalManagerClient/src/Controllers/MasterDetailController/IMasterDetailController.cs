/*
 * Holds the current parent entity of a master-detail view and lets the caller replace it.
 */
namespace Fentavex.TypicalManager.Client.Controllers.MasterDetailController;

public interface IMasterDetailController<TParentEntity>
{
    TParentEntity ParentEntity { get; }
    void ChangeParentEntity(TParentEntity parentEntity);
}
