using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Enums;
using App;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ServiceContextBase
    {
        /// <summary>The count's value: of the items it counts (see GetCountedItems) the sum, the 1-based index of its owner, or a flag on that index; "n/a" when nothing can be counted.</summary>
        public object GetCount(IAttributeCount count)
        {
            var items = new CachedResult<object>(GetCountedItems(count));
            if (!items.IsValidResult) return NotAvailableText;
            var sum = items.Collection.Count;
            var index = items.Collection.ToList().IndexOf(GetCountedOwner(count)) + 1;
            switch (count.ValueType)
            {
                case AttributeCountValueType.None:
                case AttributeCountValueType.Sum: return sum;
                case AttributeCountValueType.Index: return index;
                case AttributeCountValueType.IndexAndSum: return $"{index}/{sum}";
                case AttributeCountValueType.IsFirst: return index == 1;
                case AttributeCountValueType.IsLast: return index > 0 && index == sum;
                case AttributeCountValueType.IsEven: return index > 0 && index % 2 == 0;
                case AttributeCountValueType.IsOdd: return index % 2 == 1;
                default: return NotAvailableText;
            }
        }

        /// <summary>The count's filter as the user reads it; a dash when it has none.</summary>
        public string FormatCount(IAttributeCount count) => string.IsNullOrEmpty(count.FilterString) ? DashText : count.FilterString;

        public string GetDisplayName(AttributeCountMainType mainType) => mainType switch
        {
            AttributeCountMainType.ProjectStructure => MessageCatalog.Lookup(ResourceKeys.AttributeType_CountProjectStructure),
            AttributeCountMainType.IOHardwareStructure => MessageCatalog.Lookup(ResourceKeys.AttributeType_CountHardwareStructure),
            AttributeCountMainType.IOPosition => MessageCatalog.Lookup(ResourceKeys.AttributeType_CountIOPosition),
            AttributeCountMainType.ModuleIo => MessageCatalog.Lookup(ResourceKeys.AttributeType_CountModuleIo),
            AttributeCountMainType.ModuleDocument => MessageCatalog.Lookup(ResourceKeys.AttributeType_CountModuleDocument),
            AttributeCountMainType.ModuleLogical => MessageCatalog.Lookup(ResourceKeys.AttributeType_CountModuleLogical),
            AttributeCountMainType.ModuleScada => MessageCatalog.Lookup(ResourceKeys.AttributeType_CountModuleScada),
            AttributeCountMainType.ModuleElectrical => MessageCatalog.Lookup(ResourceKeys.AttributeType_CountModuleElectrical),
            _ => DashText,
        };

        public string GetDisplayName(AttributeCountValueType valueType) => valueType == AttributeCountValueType.None
            ? DashText
            : MessageCatalog.Lookup("AttributeCountValue_" + (valueType switch
            {
                AttributeCountValueType.Index => "Index", AttributeCountValueType.Sum => "Sum",
                AttributeCountValueType.IndexAndSum => "IndexAndSum", AttributeCountValueType.IsFirst => "IsFirst",
                AttributeCountValueType.IsLast => "IsLast", AttributeCountValueType.IsEven => "IsEven",
                AttributeCountValueType.IsOdd => "IsOdd", AttributeCountValueType.IndexOfFirstIOChannel => "IndexOfFirstIOChannel",
                AttributeCountValueType.IndexOfLastIOChannel => "IndexOfLastIOChannel", _ => "SumOfIOChannels",
            }));

        /// <summary>The scope's name; a dash for none.</summary>
        public virtual string GetDisplayName(AttributeCountScope scope, AttributeCountMainType mainType)
            => scope == AttributeCountScope.None || scope == AttributeCountScope.IO ? DashText : MessageCatalog.Lookup("AttributeCount_" + scope);

        /// <summary>
        /// The modules of the count's kind in the product that owns the count (scope single product), those its
        /// filter keeps, in their order; null for another kind or scope.
        /// </summary>
        protected virtual IEnumerable<object> GetCountedItems(IAttributeCount count)
        {
            var product = (count as AttributeBase)?.GetProduct() as Product;
            if (product == null || (AttributeCountScope)count.ReferenceType != AttributeCountScope.SingleProduct) return null;
            IEnumerable<ModuleBase> modules = count.MainType switch
            {
                AttributeCountMainType.ModuleIo => product.ModuleIos,
                AttributeCountMainType.ModuleDocument => product.ModuleDocuments,
                AttributeCountMainType.ModuleLogical => product.ModuleLogicals,
                AttributeCountMainType.ModuleScada => product.ModuleScadas,
                AttributeCountMainType.ModuleElectrical => product.ModuleElectricals,
                _ => null,
            };
            return modules?.Where(m => Fits(count, m)).ToList<object>();
        }

        /// <summary>The item whose place among the counted items the index gives: the count's owner.</summary>
        protected virtual object GetCountedOwner(IAttributeCount count) => (count as AttributeBase)?.GetOwner();

        /// <summary>Whether the count's filter keeps the item; an empty filter keeps all.</summary>
        protected static bool Fits(IAttributeCount count, object item)
            => string.IsNullOrWhiteSpace(count.FilterString)
               || new ExpressionEvaluator(new EvaluatorContextDescriptorDefault(item.GetType()), CriteriaOperator.Parse(count.FilterString)).Fit(item);
    }
}
