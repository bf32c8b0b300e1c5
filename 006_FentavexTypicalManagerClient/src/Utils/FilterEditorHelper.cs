/*
 * Rewrites DevExpress filter criteria in two ways. ArrangeValueFilter edits a FilterControl's tree
 * in place. It handles only trees whose first aggregate runs over the product's selected
 * attributes and whose condition starts with a value comparison, and gives that condition a
 * leading Name filter. The other pair of public methods converts a filter string in both
 * directions, swapping quoted field names and captions taken from a tree of filter properties. The
 * first direction turns stored field names into captions for the editor, and the second turns them
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Castle.Core.Internal;
using DevExpress.Data.Filtering;
using Ensure = Fentavex.TypicalManager.Guard;
using static MoreLinq.Extensions.DistinctByExtension;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal static class FilterEditorHelper
    {
        private const string VALUE_AS_TEXT = "ValueAsText";
        private const string VALUE_AS_NUMBER = "ValueAsNumeric";
        private const string VALUE_AS_OBJECT = "ValueAsObject";
        private const string NAME = "Name";
        static FilterEditorHelper()
        {
            // The path string is resolved once from the lambda and kept for comparison with
            // aggregate collection names.
            Expression<Func<IProjectProduct, IEnumerable<IAttributeBase>>> exp = x => x.Product.SelectedAttributes;
            Product_Selected_Attributes = exp.ResolvePath();
        }
        /// <summary>
        /// Compared with AggregateOperand.CollectionProperty.PropertyName, so the aggregate's
        /// collection must match this resolved path exactly.
        /// </summary>
        private static readonly string Product_Selected_Attributes;

        public static void ArrangeValueFilter(DevExpress.XtraEditors.FilterControl filterControl)
        {

            // Each check below returns early and leaves the criteria untouched. The aggregate is
            // found by following operand 0 of nested groups only, so an aggregate in any other
            // position is ignored.
            var aggregateOperand = GetAggregateOperatorIfFirst(filterControl.FilterCriteria);

            if (aggregateOperand == null || aggregateOperand.CollectionProperty.PropertyName != Product_Selected_Attributes)
            {
                return;
            }

            var functionOp = GetFirstFunctionOperatorOperator(aggregateOperand.Condition);

            if (functionOp == null)
            {
                return;
            }

            if (!FunctionOperatorIsAttributeValue(functionOp))
            {
                return;
            }

            // The aggregate is changed in place and then written back to the spot where it was
            // found.
            aggregateOperand = AddNameFilterAboveAttributeValueFilter(aggregateOperand);

            UpdateFirstFunctionOperatorOperator(filterControl, aggregateOperand);

        }

        public static string GetFilterStringForEditor(IReadOnlyList<IFilterProperty> filterItems, IFilterable filterable)
        {
            // Turns field names into captions, so a stored string "[Color] = 'RED_ID'" becomes
            // "[Color] = 'Red'" when RED_ID has the caption Red.
            return ReplaceFilterValuesInFilterString(filterItems, filterable.FilterString, v => v.FieldName, v => v.Caption);
        }

        public static string GetFilterStringFilterable(IReadOnlyList<IFilterProperty> filterItems, string filterString)
        {
            // Does the reverse of GetFilterStringForEditor, turning captions back into field names
            // before the string is stored.
            return ReplaceFilterValuesInFilterString(filterItems, filterString, v => v.Caption, v => v.FieldName);
        }

        private static string ReplaceFilterValuesInFilterString(IReadOnlyList<IFilterProperty> filterItems, string filterString, Func<IFilterValue, string> oldValue, Func<IFilterValue, string> newValue)
        {
            Ensure.That(oldValue).Named(nameof(oldValue)).IsNotNull();
            Ensure.That(newValue).Named(nameof(newValue)).IsNotNull();

            // A null or empty string comes back as it was, and so does an empty item list.
            if (filterString.IsNullOrEmpty() || !filterItems.Any())
            {
                return filterString;
            }

            foreach (IFilterValue filterValue in GetFilterValuesToResolve(filterItems))
            {
                // Only text wrapped in single quotes is replaced, so bracketed property names that
                // match a value stay as they are. Replacements run one after another on the string
                // as it has been changed so far.
                filterString = filterString.Replace($"'{oldValue(filterValue)}'", $"'{newValue(filterValue)}'");
            }

            return filterString;
        }

        private static List<IFilterValue> GetFilterValuesToResolve(IReadOnlyList<IFilterProperty> filterItems)
        {
            // Values that lack a caption or a field name are dropped. MoreLinq's DistinctBy keeps
            // the first value for each field name, so a second caption for the same field is never
            // used.
            return GetAllFilterProperties(filterItems)
                .Where(x => x.FilterValues != null)
                .SelectMany(x => x.FilterValues)
                .Where(x => !x.Caption.IsNullOrEmpty() && !x.FieldName.IsNullOrEmpty())
                .DistinctBy(x => x.FieldName)
                .ToList();
        }

        private static IEnumerable<IFilterProperty> GetAllFilterProperties(IReadOnlyList<IFilterProperty> filterItems)
        {
            // Takes each item and its descendants through Children, so values on nested filter
            // properties are replaced as well.
            return filterItems.TraverseBreadthFirst(x => x.Children);
        }

        private static FunctionOperator GetFirstFunctionOperatorOperator(CriteriaOperator criteriaOperator)
        {
            switch (criteriaOperator)
            {
                case FunctionOperator functionOperator:
                    return functionOperator;
                case GroupOperator groupOperator:
                    // Only operand 0 of each group is followed. For example, And(Name = 'x',
                    // ValueAsText = 'y') gives null, because its first operand is not a function.
                    return GetFirstFunctionOperatorOperator(groupOperator.Operands.FirstOrDefault());
                default:
                    return null;
            }
        }


        /// <summary>
        /// Writes the aggregate back to the same place it was read from: the whole criteria, or
        /// operand 0 of the innermost first group, where it was read from nested groups. Any other
        /// criteria type is left as it is.
        /// </summary>
        private static void UpdateFirstFunctionOperatorOperator(DevExpress.XtraEditors.FilterControl filterControl, AggregateOperand updatedAggregateOperand)
        {
            switch (filterControl.FilterCriteria)
            {
                case AggregateOperand aggregateOperand:
                    filterControl.FilterCriteria = updatedAggregateOperand;
                    break;
                case GroupOperator groupOperator:
                    // This method runs only after GetAggregateOperatorIfFirst found an aggregate,
                    // so every group on the operand-0 path has an operand 0.
                    var firstGroup = groupOperator;
                    while (firstGroup.Operands[0] is GroupOperator innerGroup) firstGroup = innerGroup;
                    if (firstGroup.Operands[0] is AggregateOperand) firstGroup.Operands[0] = updatedAggregateOperand;
                    // The group was changed in place, and the same root object is assigned back
                    // through the FilterCriteria setter.
                    filterControl.FilterCriteria = groupOperator;
                    break;
            }
        }

        private static AggregateOperand GetAggregateOperatorIfFirst(CriteriaOperator criteriaOperator)
        {
            switch (criteriaOperator)
            {
                case AggregateOperand aggregateOperand:
                    return aggregateOperand;
                case GroupOperator groupOperator:
                    return GetAggregateOperatorIfFirst(groupOperator.Operands.FirstOrDefault());
                default:
                    return null;
            }
        }
        private static bool FunctionOperatorIsAttributeValue(FunctionOperator functionOperator)
        {
            // A null Operands gives null here, and IsNullOrEmpty treats that the same as no
            // property operands.
            var operandProperties = functionOperator.Operands?.OfType<OperandProperty>().ToList();

            if (operandProperties.IsNullOrEmpty())
            {
                return false;
            }

            // Only the first property operand counts. For example, StartsWith(ValueAsText, 'a')
            // matches, but Equals(Name, 'a') does not.
            var firstPropName = operandProperties.First()?.PropertyName;

            return firstPropName == VALUE_AS_TEXT ||
                    firstPropName == VALUE_AS_NUMBER ||
                    firstPropName == VALUE_AS_OBJECT;
        }

        private static AggregateOperand AddNameFilterAboveAttributeValueFilter(AggregateOperand aggregateOperand)
        {
            // A single function condition is wrapped in a new And group so the steps below can
            // work on a list. Any other kind of condition becomes an empty group.
            if (!(aggregateOperand.Condition is GroupOperator groupOperator))
            {
                var conditionFunctionOperator = aggregateOperand.Condition as FunctionOperator;
                groupOperator = new GroupOperator(GroupOperatorType.And, conditionFunctionOperator == null
                    ? new List<FunctionOperator>()
                    : new List<FunctionOperator> { conditionFunctionOperator });
            }

            // An empty group means there is nothing to put a filter above, so the aggregate is
            // returned unchanged.
            if (groupOperator.Operands.IsNullOrEmpty())
            {
                return aggregateOperand;
            }

            // A group with one operand gets a new Name filter in front of it. A wrapped condition
            // can only ever take this path, because the group made for it holds at most one
            // operand.
            if (groupOperator.Operands.Count == 1)
            {
                aggregateOperand.Condition = InsertNameFilterAboveAtTheTop(groupOperator);
                return aggregateOperand;
            }

            // This finds the first function that does not compare an attribute value, such as an
            // existing Name filter. If one exists, it is moved to the top instead of adding a
            // second one.
            var functionOperator = groupOperator.Operands.FirstOrDefault(x => x is FunctionOperator functionOpX && !FunctionOperatorIsAttributeValue(functionOpX)) as FunctionOperator;

            if (functionOperator == null)
            {
                aggregateOperand.Condition = InsertNameFilterAboveAtTheTop(groupOperator);
                return aggregateOperand;
            }

            // The operator is removed and then inserted at 0, so the group keeps the same number
            // of operands. For example, (ValueAsText > 1, Name StartsWith 'a') becomes (Name
            // StartsWith 'a', ValueAsText > 1).
            groupOperator.Operands.Remove(functionOperator);
            groupOperator.Operands.Insert(0, functionOperator);

            return aggregateOperand;
        }

        private static GroupOperator InsertNameFilterAboveAtTheTop(GroupOperator groupOperator)
        {
            // The operand list is a StartsWith on the Name property with an OperandValue that has
            // no value set.
            var containsValuePropertyFilter = new List<CriteriaOperator>
            {
                new OperandProperty(NAME),
                new OperandValue()
            };

            var nameFilter = new FunctionOperator(FunctionOperatorType.StartsWith, containsValuePropertyFilter);

            // Inserting at index 0 changes the caller's group in place, and the same group is
            // returned.
            groupOperator.Operands.Insert(0, nameFilter);
            return groupOperator;
        }
    }
}
