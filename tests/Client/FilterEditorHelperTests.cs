/*
 * Checks that stored filter strings and editor filter strings convert into each other. Each listed
 * property maps stored values to captions, and conditions on unlisted fields pass through
 * unchanged. It also checks that rearranging a value filter inside a nested group keeps the
 * group's other conditions.
 */
namespace TypicalManager.UnitTesting.Client
{
    using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Services;
    using Xunit;

    public class FilterEditorHelperTests
    {
        [Fact]
        public void TheEditorShowsCaptionsWhereTheStoredFilterHoldsFieldNames()
        {
            var values = new[] { new FilterValue("Motor", "M1"), new FilterValue("Pump", "P1"), new FilterValue("Other", "M1") };
            var items = new[] { new FilterProperty("Type", "TypeId", values) };
            // Only TypeId is a listed field; the [Name] condition must come out exactly as
            // written.
            var filterable = new AttributeDefinitionCountTypeDto { FilterString = "[TypeId] = 'M1' Or [TypeId] = 'P1' Or [Name] = M1" };

            var shown = FilterEditorHelper.GetFilterStringForEditor(items, filterable);

            // M1 and P1 become their captions, and M1 shows as Motor even though Other also maps
            // to M1.
            Assert.Equal("[TypeId] = 'Motor' Or [TypeId] = 'Pump' Or [Name] = M1", shown);
            // Converting the editor text back gives the stored filter, so the round trip loses
            // nothing.
            Assert.Equal(filterable.FilterString, FilterEditorHelper.GetFilterStringFilterable(items, shown));
            Assert.Null(FilterEditorHelper.GetFilterStringFilterable(items, null));
        }

        [Fact]
        public void AValueFilterInANestedGroupGetsTheNameFilterAndTheGroupKeepsItsOtherConditions()
        {
            var filter = new DevExpress.XtraEditors.FilterControl { FilterString = "([Product.SelectedAttributes][StartsWith([ValueAsText], 'M')] Or [Tag] = 'A') And [Kind] = 'B'" };

            // Rewrites the condition on ValueAsText of the nested collection so that it filters on
            // [Name].
            FilterEditorHelper.ArrangeValueFilter(filter);

            // The sibling condition in the Or group and the outer And condition both survive the
            // rewrite.
            Assert.Contains("[Tag] = 'A'", filter.FilterString);
            Assert.Contains("[Kind] = 'B'", filter.FilterString);
            Assert.Contains("StartsWith([Name]", filter.FilterString);
        }
    }
}
