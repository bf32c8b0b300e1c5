using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater
{
    /// <summary>
    /// Brings derived attribute relations in line with their template, the root relation of the same
    /// definition: a derived relation holds its product's attributes of the definitions the root holds.
    /// </summary>
    internal class AttributeTemplateFactory
    {
        private Dictionary<Guid, AttributeRelation> fRootRelations;

        private static Session Session => ServiceLocator.Get<IDataService>().UnitOfWork;

        /// <summary>
        /// Reads the root relations once, by definition id.
        /// </summary>
        public void AddIdValuesCacheToAttributeValues()
        {
            fRootRelations = new XPCollection<AttributeRelation>(Session, CriteriaOperator.Parse("IsRoot = true"))
                .GroupBy(relation => relation.DefinitionId)
                .ToDictionary(group => group.Key, group => group.First());
        }

        /// <summary>
        /// Mends the derived relations with the given ids.
        /// </summary>
        public void FixAttributeRelationsInAttributeTemplate(List<Guid> relationIds)
        {
            foreach (var relation in new XPCollection<AttributeRelation>(Session, new InOperator(new OperandProperty("GlobalId"), relationIds.Select(id => new OperandValue(id)))))
                FixRelation(relation);
        }

        /// <summary>
        /// Adds the missing attribute links of every derived relation of the company standard and logs each mended relation.
        /// </summary>
        public void AddMissingAttributeTemplateLinks(TypicalLogger logger, IDataService dataService, CompanyStandard companyStandard, Version fromVersion)
        {
            if (fRootRelations == null)
                AddIdValuesCacheToAttributeValues();
            var relations = new XPCollection<AttributeRelation>(dataService.UnitOfWork,
                CriteriaOperator.Parse("IsRoot = false And RootLibraryId = ?", companyStandard.RootLibraryId));
            foreach (var relation in relations.ToList())
            {
                var changes = FixRelation(relation);
                if (changes > 0)
                    logger.Log($"Attribute relation {relation.GlobalId} ({relation.Product?.Name}): {changes} attribute links mended since {fromVersion}");
            }
        }

        private int FixRelation(AttributeRelation relation)
        {
            if (fRootRelations == null)
                AddIdValuesCacheToAttributeValues();
            if (relation.IsRoot || relation.Product == null || !fRootRelations.TryGetValue(relation.DefinitionId, out var root))
                return 0;

            var wanted = root.AttributeBases.Select(attribute => attribute.DefinitionId).ToList();
            var surplus = relation.AttributeBases.Where(attribute => !wanted.Contains(attribute.DefinitionId)).ToList();
            var missing = relation.Product.Attributes.OfType<AttributeBase>()
                .Where(attribute => wanted.Contains(attribute.DefinitionId) && relation.AttributeBases.All(a => a.DefinitionId != attribute.DefinitionId))
                .ToList();
            foreach (var attribute in surplus)
                relation.AttributeBases.Remove(attribute);
            foreach (var attribute in missing)
                relation.AttributeBases.Add(attribute);
            return surplus.Count + missing.Count;
        }
    }
}
