/*
 * Hands out sequential integer keys per key type. GetNextKey maps the enum value to a type name
 * under one static lock. For AutoNumber it runs a named server query. For the other types it
 * reads, increments and commits a persisted counter row for that name. Each counter row pairs one
 * type name with the next value to hand out, and rows are created only inside this class, the
 * first time a name is requested.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Модель FentavexKeys
    /// </summary>
    /// <see cref="Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IFentavexKey" />
    internal class FentavexKey : XPObject, IFentavexKey
    {
        #region Properties

        /// <summary />
        [PersistentAlias(nameof(fNextKey))]
        public int NextKey
        {
            get
            {
                return fNextKey;
            }
            private set
            {
                SetPropertyValue(nameof(NextKey), ref fNextKey, value);
            }
        }

        /// <summary />
        [PersistentAlias(nameof(fTypeName))]
        public string TypeName
        {
            get
            {
                return fTypeName;
            }
            private set
            {
                SetPropertyValue(nameof(TypeName), ref fTypeName, value);
            }
        }

        #endregion

        #region "Private/Protected Members"

        [Persistent("NextKey")]
        private int fNextKey;

        /// <summary>
        /// The unique index allows one counter row per type name in the database, and names are
        /// limited to 500 characters.
        /// </summary>
        [Indexed(Unique = true)]
        [Size(500)]
        [Persistent("TypeName")]
        private string fTypeName;

        #endregion

        #region Constructors

        /// <summary />
        private FentavexKey(Session session) : base(session)
        {
        }

        /// <summary />
        private FentavexKey(string typeName, Session session) : this(session)
        {
            TypeName = typeName;
            // A new counter starts at 1, so the first key handed out for a name is 1.
            NextKey = 1;
        }

        #endregion

        private static readonly object fLock = new object();

        internal static int GetNextKey(FentavexKeyType type)
        {
            // The static lock serializes key requests within this process, so two calls here
            // cannot read the same counter value before one of them commits.
            lock (fLock)
            {
                var typeName = GetTypeForKeyGeneratorFrom(type);

                if (type == FentavexKeyType.AutoNumber)
                {
                    return GetNextKeyForServer(typeName);
                }

                return GetNextKey(typeName);
            }
        }

        private static int GetNextKeyForServer(string typeName)
        {
            var api = ServiceLocator.Get<ISessionDataAccess>();
            using var uow = ContextAccessor<ServiceHub>.Current.DataService.CreateUnitOfWork();

            // Takes the first value of the first row of the first result set and casts it to int;
            // the query receives the type name as its TypeName parameter.
            var result = api.ExecuteQuery(uow, "ExecCustomQueryFentavexKey", new[] {"TypeName"}, new object[] {typeName}).ResultSet[0].Rows[0].Values;

            return (int)result[0];
        }

        private static int GetNextKey(string typeName)
        {
            using var uow = ContextAccessor<ServiceHub>.Current.DataService.CreateUnitOfWork();
            CriteriaOperator criteria = XPQuery<FentavexKey>.TransformExpression(uow, e => e.TypeName == typeName);
            var objectTypeFentavexKey = uow.FindObject<FentavexKey>(criteria);

            // If no row exists yet for this name, one is created in the same unit of work so the
            // commit below inserts it.
            if (objectTypeFentavexKey == null)
            {
                objectTypeFentavexKey = new FentavexKey(typeName, uow);
            }

            // Post-increment returns the current value and stores the next one; for example, a new
            // row returns 1 and is saved with 2.
            var result = objectTypeFentavexKey.NextKey++;

            ContextAccessor<ServiceHub>.Current.DataService.CommitAll(uow);

            return result;
        }

        private static string GetTypeForKeyGeneratorFrom(FentavexKeyType type)
        {
            switch (type)
            {
                case FentavexKeyType.None:
                    return "FentavexOid";

                case FentavexKeyType.Group:
                    return "FentavexOid.Group";

                case FentavexKeyType.AutoNumber:
                    return "FentavexOid.AutoNumber";

                // Any enum value without a mapping throws NotSupportedException, and the message
                // names the value's type.
                default:
                {
                    throw new NotSupportedException($"{nameof(FentavexKeyType)} is not supported: {ExceptionMessages.GetTypeName(type.GetType())}");
                }
            }
        }
    }
}
