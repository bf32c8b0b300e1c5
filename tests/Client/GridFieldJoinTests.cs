/*
 * Checks that the various constructor arguments of GridField end up on one set of properties. It
 * also checks that the display kinds used by the client and the control center are aliases of the
 * same enum values. Last, it checks that EntityCollection of an interface describes its rows with
 * inherited members too.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class GridFieldJoinTests
    {
        [Fact]
        public void TheNamesCallersGiveTheSameSettingsLandOnOneField()
        {
            // ReportController, PanelController, LogicalLocationFormatController, TagStructureFormatController.
            var name = new GridField(typeof(string), "Name", "Name", editable: false, sortOrder: ColumnSortOrder.Ascending);
            // editable: false is read as ReadOnly.
            Assert.True(name.ReadOnly);
            Assert.Equal(ColumnSortOrder.Ascending, name.SortOrder);
            // sortDescending gives Descending sort order, and the CheckBox display kind is stored
            // as Boolean.
            var used = new GridField(typeof(bool), "InUse", "In use", sortDescending: true, displayFieldType: GridFieldDisplayFieldType.CheckBox);
            Assert.Equal(ColumnSortOrder.Descending, used.SortOrder);
            Assert.Equal(GridFieldDisplayFieldType.Boolean, used.DisplayType);
            // A BoolEditor edit type is also shown as Boolean, and sorting: false turns off
            // AllowSort.
            var enabled = new GridField(typeof(bool), "Enabled", "Enabled", false, ColumnSortOrder.None, itemEditType: GridFieldDisplayFieldType.BoolEditor, sorting: false);
            Assert.Equal(GridFieldDisplayFieldType.Boolean, enabled.DisplayType);
            Assert.False(enabled.AllowSort);
            Assert.False(new GridField(typeof(bool), "Default", "Default", visible: false).Visible);
            // allowEdit: true wins over readOnly: true.
            Assert.False(new GridField(typeof(string), "Name", "Name", allowEdit: true, readOnly: true).ReadOnly);
        }

        [Fact]
        public void TheDisplayKindsOfTheClientAndTheControlCenterMeetOnTheCommonOnes()
        {
            // GridController (006) switches on Text/EllipsisDelete/PopupControl; the Control Center's on String/EllipsisButton/PopupEdit.
            Assert.Equal(GridFieldDisplayFieldType.String, GridFieldDisplayFieldType.Text);
            // The names are aliases: each pair compares equal as one enum value.
            Assert.Equal(GridFieldDisplayFieldType.EllipsisDelete, GridFieldDisplayFieldType.EllipsisButton);
            Assert.Equal(GridFieldDisplayFieldType.PopupControl, GridFieldDisplayFieldType.PopupEdit);
            // The variant without an event stays a separate value.
            Assert.NotEqual(GridFieldDisplayFieldType.EllipsisDelete, GridFieldDisplayFieldType.EllipsisDeleteWithoutEvent);
            Assert.Equal(GuiSupport.DragDropMode.DragDrop, GuiSupport.DragDropMode.DragAndDrop);
        }

        public interface INamed { string Name { get; } }
        public interface ITagged : INamed { string Tag { get; } }

        [Fact]
        public void AnEntityCollectionOfAnInterfaceDescribesItsRowsWithTheInheritedProperties()
        {
            // FentavexGridControl wraps a bound List<T> this way, with its property depth.
            var collection = new EntityCollection<ITagged>(new List<ITagged>(), 3);
            // The descriptors must include Name, inherited from INamed. Plain reflection over the
            // ITagged interface returns only the members it declares itself.
            var names = collection.GetItemProperties(null).Cast<PropertyDescriptor>().Select(p => p.Name).OrderBy(n => n);
            Assert.Equal(new[] { "Name", "Tag" }, names);
            // The depth given to the constructor is kept as the nesting depth.
            Assert.Equal(3, collection.PropertyNestingDepth);
        }
    }
}
