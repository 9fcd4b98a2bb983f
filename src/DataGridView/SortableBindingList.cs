/*
 * Adds in-place sorting by any property to a BindingList for bound views. ApplySortCore sorts the
 * underlying list with PropertyComparer and records the property and direction that the Core
 * properties report. It then raises a Reset so bound views reload every row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace MiscLib.DataGridView
{
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;

        public SortableBindingList() { }
        public SortableBindingList(IList<T> list) : base(list) { }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // A null property leaves both the order and the sort state unchanged.
            if (prop == null) return;
            var list = (List<T>)Items;

            var comparer = new PropertyComparer<T>(prop, direction);
            list.Sort(comparer);

            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;

            // A Reset with index -1 tells bound controls the whole list changed, since a sort
            // moves many items at once.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Clears the sort state only; items keep their current order and no change event is
            // raised.
            _isSorted = false;
            _sortProperty = null;
        }

        // Comparer for any property
        private class PropertyComparer<TItem> : IComparer<TItem>
        {
            private readonly PropertyDescriptor _property;
            private readonly ListSortDirection _direction;

            public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
            {
                _property = property;
                _direction = direction;
            }

            public int Compare(TItem x, TItem y)
            {
                object xVal = _property.GetValue(x);
                object yVal = _property.GetValue(y);

                int result;

                // Nulls sort before any value in ascending order, and values that are not
                // IComparable count as equal. Example: 3, null, 1 ascending gives null, 1, 3, and
                // descending gives 3, 1, null.
                if (xVal == null && yVal == null)
                    result = 0;
                else if (xVal == null)
                    result = -1;
                else if (yVal == null)
                    result = 1;
                else if (xVal is IComparable xComparable)
                    result = xComparable.CompareTo(yVal);
                else
                    result = 0;

                return _direction == ListSortDirection.Descending ? -result : result;
            }
        }
    }
}
