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
    /// A record refers to an item when one of its stored properties holds that item. Each such record
    /// gives one reference: its kind (the entity type named like its class or a base class) and its
    /// project and name under the grid headers the references dialog shows.
    /// </summary>
    internal class ReferenceService : IReferenceService
    {
        public IEnumerable<Reference> FindAllReferences(IReferable referable)
        {
            var target = (PersistentBase)referable;
            var seen = new HashSet<object>();
            var types = target.GetType().Assembly.GetTypes()
                .Where(t => typeof(PersistentBase).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters);
            foreach (var type in types)
            {
                var records = new XPCollection(PersistentCriteriaEvaluationBehavior.BeforeTransaction, target.Session, type, null);
                foreach (PersistentBase record in records)
                {
                    if (seen.Add(record) && !record.IsDeleted && !ReferenceEquals(record, target)
                        && record.ClassInfo.PersistentProperties.Any(m => !m.IsKey && ReferenceEquals(m.GetValue(record), target)))
                    {
                        yield return new Reference(GetEntityType(record.GetType()), Identify(record));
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

            var name = record.GetType().GetProperty("Name")?.GetValue(record) ?? record.ToString();
            properties.Add(ResourceGridHeaders.Gridheader_Name, name);
            return properties;
        }
    }
}
