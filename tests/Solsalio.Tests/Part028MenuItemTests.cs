/*
 * Builds DataSets shaped like the menu-access result and feeds them to
 * MenuItemCollection.GetMenuItemCollection or MenuItem.FillProperties. The tests then check the
 * fields copied from each row, how shortcut_key_id maps to Ctrl+letter shortcuts, and the lookups
 * by ID, name and parent. MenuRows fixes the column order and Row fills it by position, so the two
 * must change together. Each test builds its own rows, so no state is shared between tests.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using MenuItem = Tortara.Framework.Common.Forms.MenuItem;
using MenuItemCollection = Tortara.Framework.Common.Forms.MenuItemCollection;

namespace Solsalio.Tests
{
    /// <summary>
    /// The menu rows (proc common_menu_access_p) the main window builds its menus, toolbar and
    /// menu tags "assembly;caption;ID;lockable" from (Tortara.Framework.Common.Forms MenuItem/MenuItemCollection): the row's
    /// fields, the shortcut keys, and the lookups by ID, by name and by parent.
    /// </summary>
    public class Part028MenuItemTests
    {
        /// <summary>
        /// Every column is typed object so that any field can hold DBNull, which the all-empty row
        /// in the first test relies on.
        /// </summary>
        private static DataSet MenuRows(params object[][] rows)
        {
            var table = new DataTable("data");
            foreach (string column in new[] { "ID", "menu_name", "menu_caption", "parent", "level", "order", "assembly", "lockable",
                "resource_type", "resource_name", "resource_index", "toolbar_name", "partial_help_url", "common_property_root_type_id",
                "shortcut_key_id", "top_level_parent_id", "is_top_level_parent", "is_sub_menu_parent" })
                table.Columns.Add(column, typeof(object));
            foreach (object[] row in rows)
                table.Rows.Add(row);
            var ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        /// <summary>
        /// Values follow the MenuRows column order one by one. Caption and assembly come from the
        /// id, so id 10 gives "Caption 10" and "Solsalio.Client.Screen10". top_level_parent_id
        /// repeats parent, and toolbar_name and common_property_root_type_id are DBNull.
        /// </summary>
        private static object[] Row(int id, string name, int parent, int order, object shortcut, bool topLevel = false) =>
            new object[] { id, name, "Caption " + id, parent, 1, order, "Solsalio.Client.Screen" + id, true,
                2, "icon", 0, DBNull.Value, "help/" + id, DBNull.Value, shortcut, parent, topLevel, false };

        [Fact]
        public void MenuRows_BecomeItemsWithTheFieldsTheMenuTagsAreBuiltFrom()
        {
            var rows = MenuRows(
                Row(10, "mnuPatients", 0, 1, 0, topLevel: true),
                new object[] { 11, "mnuEmpty", DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value,
                    DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value });

            MenuItemCollection items = new MenuItemCollection().GetMenuItemCollection(rows);

            // The lookup by ID takes a long key, and an ID that is not present yields null, as the
            // lookup test checks.
            MenuItem patients = items[10L];
            Assert.Equal("mnuPatients", patients.MenuName);
            // The fields are joined in menu-tag order, assembly;caption;ID;lockable, and a true
            // Lockable prints as True.
            Assert.Equal("Solsalio.Client.Screen10;Caption 10;10;True",
                patients.Assembly + ";" + patients.MenuCaption + ";" + patients.ID + ";" + patients.Lockable);
            Assert.Equal("help/10", patients.PartialHelpURL);
            Assert.True(patients.IsTopLevelParent);

            // Empty fields fall back to zero, empty and false.
            MenuItem empty = items[11L];
            Assert.Equal("", empty.Assembly);
            Assert.False(empty.Lockable);
            Assert.Equal(0, empty.Order);
            Assert.Equal(Shortcut.None, empty.ShortcutKey);
        }

        /// <summary>
        /// Ids 1 to 26 map to Ctrl+A to Ctrl+Z in alphabet order, so 19, the nineteenth letter,
        /// gives CtrlS. Both 0 and 27 give Shortcut.None.
        /// </summary>
        [Theory]
        [InlineData(0, Shortcut.None)]
        [InlineData(1, Shortcut.CtrlA)]
        [InlineData(19, Shortcut.CtrlS)]
        [InlineData(26, Shortcut.CtrlZ)]
        [InlineData(27, Shortcut.None)]
        public void ShortcutKeyIds_MapOntoCtrlAndALetter(int shortcutKeyId, Shortcut expected)
        {
            // FillProperties reads a one-row DataSet and returns the filled item, so each case
            // needs only one row.
            MenuItem item = new MenuItem().FillProperties(MenuRows(Row(1, "mnuA", 0, 1, shortcutKeyId)));

            Assert.Equal(expected, item.ShortcutKey);
        }

        [Fact]
        public void Lookups_ByIdByNameAndByParentInMenuOrder()
        {
            // Order values differ from ID order: under File, Save (order 1) comes before Open
            // (order 3), and at top level Help has order 1 while File has order 2.
            MenuItemCollection items = new MenuItemCollection().GetMenuItemCollection(MenuRows(
                Row(1, "mnuFile", 0, 2, 0, topLevel: true),
                Row(2, "mnuOpen", 1, 3, 0),
                Row(3, "mnuSave", 1, 1, 0),
                Row(4, "mnuHelp", 0, 1, 0, topLevel: true)));

            Assert.Null(items[99L]);
            // The name lookup takes the collection to search as its second argument; here it is
            // the same collection.
            Assert.Equal(3, items["mnuSave", items].ID);
            Assert.Null(items["mnuNone", items]);
            // Children of parent 1 come back sorted by order, so Save (ID 3, order 1) comes before
            // Open (ID 2, order 3).
            Assert.Equal(new long[] { 3, 2 }, items.GetItemsWithParentID(1).Select(i => i.ID));
            // Top-level menus are not sorted by the order column here: File (ID 1, order 2) comes
            // before Help (ID 4, order 1), as in the rows.
            Assert.Equal(new long[] { 1, 4 }, items.GetTopLevelMenus().Select(i => i.ID));
            Assert.True(items.Contains(4));
            Assert.False(items.Contains(5));
        }
    }
}
