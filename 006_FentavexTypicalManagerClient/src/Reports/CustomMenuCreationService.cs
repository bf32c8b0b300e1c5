/*
 * Rearranges the report designer's "insert detail report" submenu before it is shown.
 * ProcessMenuItems finds that menu by its localized command text. A large submenu that includes a
 * "Languages" entry is rebuilt as sorted groups split by separators, and any other submenu is only
 * sorted in place. Sorting always leaves the first two entries where they are, and no custom menu
 * commands are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.Localization;
using DevExpress.XtraReports.UserDesigner;

namespace Fentavex.TypicalManager.Client.Reports
{
    internal class CustomMenuCreationService : IMenuCreationService
    {
        public CustomMenuCreationService()
        {
        }

        public void ProcessMenuItems(MenuKind menuKind, MenuItemDescriptionCollection items)
        {
            string insertDetailReport = ReportLocalizer.GetString(ReportStringId.Cmd_InsertDetailReport);
            // The lookup uses the localized command text, so it follows the current designer
            // language; if no item matches, the menu is left unchanged.
            var    addNewReport       = items.FirstOrDefault(x => x.Text == insertDetailReport);

            if (addNewReport == null)
            {
                return;
            }

            // Grouping needs more than ten entries and one whose text contains Languages in double
            // quotes; with ten or fewer entries the submenu is only sorted.
            if (addNewReport.SubItems.Length > 10 && addNewReport.SubItems.Any(x => x.Text.Contains(@"""Languages""")))
            {
                // The grouped menu is a new descriptor, so it replaces the old one at the same
                // index to keep its position in the menu.
                int index = items.IndexOf(addNewReport);
                items.Remove(addNewReport);
                items.Insert(index, GroupAllSubMenuItems(addNewReport));
            }
            else
            {
                OrderAllSubMenuItems(addNewReport);
            }
        }

        private void OrderAllSubMenuItems(MenuItemDescription menuItem)
        {
            if (menuItem.SubItems.Length < 2)
            {
                return;
            }

            // Sorting starts at index 2 and covers Length - 2 items, so the first two entries stay
            // on top; for example, with five entries only positions 2 to 4 are sorted by ordinal
            // text.
            Array.Sort(menuItem.SubItems, 2, menuItem.SubItems.Length - 2, new MenuItemComparer());
        }

        private MenuItemDescription GroupAllSubMenuItems(MenuItemDescription menuItem)
        {
            OrderAllSubMenuItems(menuItem);
            // Working on a copy lets FindMenuItems remove each matched entry, so an item lands in
            // at most one group and only the unmatched ones remain afterwards.
            List<MenuItemDescription> itemsToOrder = menuItem.SubItems.ToList();
            var filteredSubMenu = new List<MenuItemDescription>();

            filteredSubMenu.AddRange(FindMenuItems(itemsToOrder, "Attribute", "Selection lists", "Value sets"));
            filteredSubMenu.Add(MenuItemDescription.Separator);

            filteredSubMenu.AddRange(FindMenuItems(itemsToOrder, "Document"));
            filteredSubMenu.Add(MenuItemDescription.Separator);

            filteredSubMenu.AddRange(FindMenuItems(itemsToOrder, "Electrical"));
            filteredSubMenu.Add(MenuItemDescription.Separator);

            filteredSubMenu.AddRange(FindMenuItems(itemsToOrder, "IO"));
            filteredSubMenu.Add(MenuItemDescription.Separator);

            filteredSubMenu.AddRange(FindMenuItems(itemsToOrder, "Logical"));
            filteredSubMenu.Add(MenuItemDescription.Separator);

            filteredSubMenu.AddRange(FindMenuItems(itemsToOrder, "Scada"));
            // Entries that matched no group get a trailing separator and go ahead of all groups.
            // The result reads: leftovers, separator, Attribute/Selection lists/Value sets,
            // Document, Electrical, IO, Logical, Scada, with a separator after each group but the
            // last.
            itemsToOrder.Add(MenuItemDescription.Separator);
            filteredSubMenu.InsertRange(0, itemsToOrder);

            return new MenuItemDescription(menuItem.Text, menuItem.IconImage, menuItem.CommandID, filteredSubMenu.ToArray());
        }

        private IEnumerable<MenuItemDescription> FindMenuItems(ICollection<MenuItemDescription> itemsToOrder, params string[] textsItems)
        {
            // A search text matches only when it starts right after a double quote in the entry
            // text, so it works as a prefix of a quoted name; matched entries keep their sorted
            // order and are removed from the source collection.
            List<MenuItemDescription> foundItems = itemsToOrder.Where(x => textsItems.Any(text => x.Text.Contains($"\"{text}"))).ToList();
            foundItems.ForEach(x => itemsToOrder.Remove(x));

            return foundItems;
        }

        public MenuCommandDescription[] GetCustomMenuCommands()
        {
            return Array.Empty<MenuCommandDescription>();
        }

        private sealed class MenuItemComparer : IComparer<MenuItemDescription>
        {
            public int Compare(MenuItemDescription x, MenuItemDescription y)
            {
                // Equal references compare as 0 and null sorts before any item; non-null items are
                // ordered by ordinal, case-sensitive text comparison.
                if (ReferenceEquals(x, y))
                {
                    return 0;
                }

                if (ReferenceEquals(y, null))
                {
                    return 1;
                }

                if (ReferenceEquals(x, null))
                {
                    return -1;
                }

                return string.Compare(x.Text, y.Text, StringComparison.Ordinal);
            }
        }
    }
}
