/*
 * Checks that two SortableBindingList types, one from MiscLib.DataGridView and one from
 * MiscLib.DataList, reorder their own items when a bound DataGridView sorts by a column. BoundGrid
 * gives the grid its own BindingContext, so it binds to the list without being placed on a form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MiscLib.Tests
{
    public class SortableBindingListTests
    {
        public class Row
        {
            public string Name { get; set; }
            public int Size { get; set; }
        }

        private static System.Windows.Forms.DataGridView BoundGrid(object list)
        {
            var grid = new System.Windows.Forms.DataGridView { BindingContext = new BindingContext(), DataSource = list };
            return grid;
        }

        [Fact]
        public void GridSortsTheListByAColumnWithNullsFirst()
        {
            var list = new MiscLib.DataGridView.SortableBindingList<Row>(new List<Row>
            {
                new Row { Name = "b", Size = 2 }, new Row { Name = null, Size = 3 }, new Row { Name = "a", Size = 1 },
            });
            using (var grid = BoundGrid(list))
            {
                // Ascending by Name puts the null name first, then a and b, and the grid rows
                // follow the new list order.
                grid.Sort(grid.Columns["Name"], ListSortDirection.Ascending);
                Assert.Equal(new string[] { null, "a", "b" }, list.Select(r => r.Name));
                Assert.Equal("a", grid.Rows[1].Cells["Name"].Value);

                // Descending by Size reorders the same list in place to 3, 2, 1, and the grid
                // reports the descending direction.
                grid.Sort(grid.Columns["Size"], ListSortDirection.Descending);
                Assert.Equal(new[] { 3, 2, 1 }, list.Select(r => r.Size));
                Assert.Equal(SortOrder.Descending, grid.SortOrder);
            }
        }

        [Fact]
        public void DataListSortsThroughTheGrid()
        {
            var list = new MiscLib.DataList.SortableBindingList<Row>();
            list.Add(new Row { Name = "b", Size = 2 });
            list.Add(new Row { Name = "c", Size = 1 });
            list.Add(new Row { Name = "a", Size = 3 });
            using (var grid = BoundGrid(list))
            {
                // Ascending by Size gives sizes 1, 2, 3, which are the names c, b, a.
                grid.Sort(grid.Columns["Size"], ListSortDirection.Ascending);
                Assert.Equal(new[] { "c", "b", "a" }, list.Select(r => r.Name));
                // Descending by Name puts c in the top row.
                grid.Sort(grid.Columns["Name"], ListSortDirection.Descending);
                Assert.Equal("c", grid.Rows[0].Cells["Name"].Value);
            }
        }
    }
}
