/*
 * Builds grid fields directly and checks the defaults of the short constructor, the settings of a
 * lookup field, and the member path that a lambda turns into a field name.
 */
using System.Collections.Generic;
using DevExpress.Data;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Xunit;

namespace TypicalManager.UnitTesting.CommonUI
{
    public class GridFieldTests
    {
        [Fact]
        public void AFieldShowsItsDisplayTypeAndStaysVisibleRemovableAndSortable()
        {
            // The three-argument form gives the String display type and leaves the field visible,
            // removable, sortable and editable.
            var plain = new GridField(typeof(string), "Name", "[Gridheader_Name]");
            var lookup = new GridField(typeof(string), "Group", "[Gridheader_Group]", true, ColumnSortOrder.Ascending, GridFieldDisplayFieldType.Lookup)
            {
                Lookup = new GridFieldLookupData(new List<string> { "A", "B" }, displayField: "Name")
            };

            Assert.Equal(GridFieldDisplayFieldType.String, plain.DisplayType);
            Assert.True(plain.Visible && plain.AllowRemove && plain.AllowSort && !plain.ReadOnly);
            Assert.Equal(GridFieldDisplayFieldType.Lookup, lookup.DisplayType);
            // The lookup field reads as read-only.
            Assert.True(lookup.ReadOnly);
            Assert.Equal("Name", lookup.Lookup.DisplayField);
        }

        [Fact]
        public void AFieldNamedByALambdaBindsTheMemberPath()
        {
            // The lambda's chain of member accesses p.ProductStructureBase.StructureCode becomes
            // the dotted name ProductStructureBase.StructureCode.
            var field = new GridField(typeof(string), (IProduct p) => p.ProductStructureBase.StructureCode, "[Gridheader_StructureCode]");

            Assert.Equal("ProductStructureBase.StructureCode", field.Name);
        }
    }
}
