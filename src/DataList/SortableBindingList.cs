/*
 * Extends BindingList so bound views can sort on any property. ApplySortCore reorders the
 * underlying list in place and records the sort state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MiscLib.DataList
{
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => isSorted;
        protected override PropertyDescriptor SortPropertyCore => sortProperty;
        protected override ListSortDirection SortDirectionCore => sortDirection;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction) {
            // No constructor is declared, so the list is always backed by a List<T> and this cast
            // holds.
            List<T> items = (List<T>)Items;

            items.Sort((a, b) => {
                object valueA = prop.GetValue(a);
                object valueB = prop.GetValue(b);
                // Comparer<object>.Default needs the property values to be IComparable. A
                // descending sort negates each result.
                return Comparer<object>.Default.Compare(valueA, valueB) * (direction == ListSortDirection.Ascending ? 1 : -1);
            });

            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;

            // A Reset tells bound controls to reread every row.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore() {
            // Clears the flag only; the items keep their sorted order.
            isSorted = false;
        }
    }
}
