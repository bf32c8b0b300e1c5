/*
 * Base for rows read during the variant option migration: each entity pulls its columns from a
 * SelectStatementResultRow by looking up the column's name in the parallel select list, and keeps
 * the shared VariantOptionMigrationDto so subclasses can resolve related rows. Equality and
 * hashing use GlobalId together with the runtime type.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Entities
{
    using System;
    using System.Collections.Generic;
    using DevExpress.Xpo.DB;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions.Interfaces;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

    public abstract class MigrationEntityBase : IEquatable<MigrationEntityBase>, IEqualityComparer<MigrationEntityBase>, IMigrationEntityBase
    {
        protected MigrationEntityBase(VariantOptionMigrationDto dto, SelectStatementResultRow rowData, List<string> selectPropertiesList)
        {
            this.VerifyParameter(() => dto);

            MigrationDto = dto;
            Oid = GetData<int>(rowData, selectPropertiesList, nameof(Oid));
            GlobalId = GetData<Guid>(rowData, selectPropertiesList, nameof(GlobalId));
        }

        public VariantOptionMigrationDto MigrationDto { get; }

        public int Oid { get; }

        public Guid GlobalId { get; }

        protected T GetData<T>(SelectStatementResultRow rowData, List<string> selectPropertiesList, string propertyName)
        {
            // Values is indexed by the position of propertyName in selectPropertiesList, so each
            // requested name must appear there; IndexOf returns -1 otherwise.
            object value = rowData.Values[selectPropertiesList.IndexOf(propertyName)];

            // A null or differently typed value, such as a long read for an int, yields default(T)
            // rather than throwing.
            return value is T result ? result : default(T);
        }

        public override string ToString() => $"{base.ToString()}({Oid})";

        public bool Equals(MigrationEntityBase other) => IsEqual(other);

        public override bool Equals(object obj) => IsEqual(obj);

        public bool Equals(MigrationEntityBase x, MigrationEntityBase y) => x != null && x.Equals(y);

        /// <summary>
        /// Requiring the same runtime type keeps a VariantME and a VariantOptionME with one
        /// GlobalId apart.
        /// </summary>
        private bool IsEqual(object other) => other is MigrationEntityBase entity && entity.GlobalId == GlobalId && entity.GetType() == GetType();

        /// <summary>
        /// The hash uses GlobalId and the runtime type, the same parts that equality compares.
        /// </summary>
        public int GetHashCode(MigrationEntityBase obj) => (obj.GetType(), obj.GlobalId).GetHashCode();

        public override int GetHashCode() => GetHashCode(this);
    }
}
