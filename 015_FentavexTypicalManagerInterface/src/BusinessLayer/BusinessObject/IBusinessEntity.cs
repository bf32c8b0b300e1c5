/*
 * Lets a business object report whether it has a backing data entity. The generic form returns
 * that entity with its type.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IBusinessEntity
    {
        bool HasDataEntity { get; }
    }

    /// <summary>
    /// The out keyword makes TDataEntity covariant, so an IBusinessEntity&lt;Derived&gt; can be
    /// used where an IBusinessEntity&lt;Base&gt; is expected.
    /// </summary>
    public interface IBusinessEntity<out TDataEntity> : IBusinessEntity where TDataEntity : IFentavexGuid
    {
        TDataEntity DataEntity { get; }
    }
}
