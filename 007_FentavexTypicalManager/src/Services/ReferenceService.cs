using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A record refers to an item when one of its stored properties holds that item, or when it is a derived copy of
    /// that root item (same DefinitionId). Each such record gives one reference to the item that owns it: the record
    /// itself when its class names a kind (the entity type named like its class or a base class), else its owner
    /// (a derived copy's owner always), with its kind and its project and name under the grid headers the references
    /// dialog shows.
    /// </summary>
    internal class ReferenceService : IReferenceService
    {
        public IEnumerable<Reference> FindAllReferences(IReferable referable)
        {
            var target = (PersistentBase)referable;
            var seen = new HashSet<object>();
            var owners = new HashSet<object>();
            var types = target.GetType().Assembly.GetTypes()
                .Where(t => typeof(PersistentBase).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters);
            foreach (var type in types)
            {
                var records = new XPCollection(PersistentCriteriaEvaluationBehavior.BeforeTransaction, target.Session, type, null);
                foreach (PersistentBase record in records)
                {
                    var derived = IsDerivedOf(record, target);
                    if (seen.Add(record) && !record.IsDeleted && !ReferenceEquals(record, target)
                        && (derived || record.ClassInfo.PersistentProperties.Any(m => !m.IsKey && ReferenceEquals(m.GetValue(record), target))))
                    {
                        var owner = GetOwningItem(derived ? ((ILinked)record).GetOwner() : record) ?? record;
                        if (owners.Add(owner))
                        {
                            yield return new Reference(GetEntityType(owner.GetType()), Identify(owner));
                        }
                    }
                }
            }
        }

        public IReferable RefreshCopy(IReferable referable)
        {
            var item = (PersistentBase)referable;
            var stored = item.Session.GetObjectByKey(item.GetType(), item.ClassInfo.KeyProperty.GetValue(item), true) as PersistentBase;
            return stored == null || stored.IsDeleted ? null : (IReferable)stored;
        }

        private static bool IsDerivedOf(object record, object target)
            => record is IRootDerived copy && copy.IsDerived && record is ILinked && target is IRootDerived root && root.IsRoot
               && root.DefinitionId != Guid.Empty && copy.DefinitionId == root.DefinitionId;

        /// <summary>
        /// The item itself or the first of its owners whose class names a kind: a value set's configuration attribute
        /// is owned by its configuration, a configuration by its value set.
        /// </summary>
        private static object GetOwningItem(object item)
        {
            for (; item != null; item = item is ILinked linked ? linked.GetOwner() : (item as IValueSetConfig)?.ValueSet)
            {
                if (GetEntityType(item.GetType()) != EntityType.Unknown)
                {
                    return item;
                }
            }

            return null;
        }

        private static EntityType GetEntityType(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                if (Enum.IsDefined(typeof(EntityType), type.Name))
                {
                    return (EntityType)Enum.Parse(typeof(EntityType), type.Name);
                }
            }

            return EntityType.Unknown;
        }

        private static IDictionary<string, object> Identify(object record)
        {
            var properties = new Dictionary<string, object>();
            if (record.GetType().GetProperty("Project")?.GetValue(record) is IProject project)
            {
                properties.Add(ResourceGridHeaders.Gridheader_Project, project.Name);
            }

            var name = record.GetType().GetProperty("Name")?.GetValue(record) ?? (record as IType)?.TypeDisp ?? record.ToString();
            properties.Add(ResourceGridHeaders.Gridheader_Name, name);
            return properties;
        }
    }
}
