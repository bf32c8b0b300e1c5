/*
 * Extends the entity base with a database name, filled by constructor or by the DatabaseName
 * setter, which raises PropertyChanged only when the value changes.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects
{
    using DevExpress.Xpo;
    using Ninject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

    public abstract class BusinessEntity<TEntity> : BusinessEntity where TEntity : IFentavexOid
    {
        private string fDatabaseName;

        protected BusinessEntity(string databaseName)
        {
            fDatabaseName = databaseName;
        }

        protected BusinessEntity()
      {
      }

        /// <summary>
        /// The base constructor copies GlobalId, Oid, IsFixed and SequenceNumber from entity before
        /// the name is stored.
        /// </summary>
        protected BusinessEntity(TEntity entity, string databaseName)
         : base(entity)
        {
            fDatabaseName = databaseName;
        }

        public string DatabaseName {
            get { return fDatabaseName; }
            set { SetPropertyValue(nameof(DatabaseName), ref fDatabaseName, value); }
        }
    }
}
