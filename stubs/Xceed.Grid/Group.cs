// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// a group of data rows sharing the value of the field they are grouped by, headed by its header
// rows (a group manager row showing its title), which may be collapsed.
using System;
using System.Collections.Generic;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
    public class Group
    {
        private string title;
        private bool collapsed;

        public Group()
        {
            HeaderRows = new RowList(row => row.ParentGroup = this, row => row.ParentGroup = null);
        }

        // A group template: the rows are grouped by the value of this field.
        public Group(string groupBy) : this()
        {
            GroupBy = groupBy;
        }

        internal string GroupBy { get; }

        public RowList HeaderRows { get; }

        // The value the group's rows share.
        public object Key { get; internal set; }

        public string Title
        {
            get { return title ?? (Convert.ToString(Key) ?? string.Empty); }
            set { title = value; Level?.GridControl?.Invalidate(); }
        }

        internal bool Collapsed
        {
            get { return collapsed; }
        }

        public void Collapse()
        {
            collapsed = true;
            Level?.GridControl?.LayoutChanged();
        }

        internal void Expand()
        {
            collapsed = false;
            Level?.GridControl?.LayoutChanged();
        }

        internal void KeepStateOf(Group previous)
        {
            collapsed = previous.collapsed;
            title = previous.title;
        }

        internal void Toggle()
        {
            if (collapsed)
            {
                Expand();
            }
            else
            {
                Collapse();
            }
        }

        // The grid level the group was made in.
        internal DetailGrid Level { get; set; }

        // The data rows in the group (when it is the innermost), in shown order.
        internal List<DataRow> Rows { get; } = new List<DataRow>();

        // The groups inside this one, when rows are grouped by more than one field.
        internal List<Group> SubGroups { get; } = new List<Group>();

        internal int RowCount
        {
            get
            {
                int count = Rows.Count;
                foreach (var sub in SubGroups)
                {
                    count += sub.RowCount;
                }
                return count;
            }
        }

        // A group for one key made from this template: its header rows are copies of the
        // template's, or one group manager row when the template has none.
        internal Group CreateFromTemplate(object key, DetailGrid level)
        {
            var group = new Group(GroupBy) { Key = key, Level = level };
            if (HeaderRows.Count == 0)
            {
                group.HeaderRows.Add(new GroupManagerRow { ParentGrid = level });
            }
            else
            {
                foreach (Row row in HeaderRows)
                {
                    var copy = row.CloneRow();
                    level.PrepareHeaderRow(copy);
                    group.HeaderRows.Add(copy);
                }
            }
            return group;
        }
    }
}
