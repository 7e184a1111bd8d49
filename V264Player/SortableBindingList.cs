using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using V264Player.Utility;

namespace V264Player
{
    /// <summary>
    /// A binding list that a grid can sort by column, and that code can sort by property name.
    /// With naturalStringSort, string properties sort with NaturalStringComparer.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private readonly bool _naturalStringSort;
        private bool _isSorted;
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        public SortableBindingList()
        {
        }

        public SortableBindingList(bool naturalStringSort)
        {
            _naturalStringSort = naturalStringSort;
        }

        public SortableBindingList(IList<T> list)
            : base(list)
        {
        }

        public SortableBindingList(IList<T> list, bool naturalStringSort)
            : base(list)
        {
            _naturalStringSort = naturalStringSort;
        }

        /// <summary>
        /// An unknown property name leaves the list as it is.
        /// </summary>
        public void Sort(string propertyName, ListSortDirection direction)
        {
            // The name is matched with case, so "name" does not find a property called "Name".
            PropertyDescriptor property = propertyName == null ? null : TypeDescriptor.GetProperties(typeof(T)).Find(propertyName, false);
            if (property != null)
            {
                ApplySortCore(property, direction);
            }
        }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => _isSorted;
        protected override PropertyDescriptor SortPropertyCore => _sortProperty;
        protected override ListSortDirection SortDirectionCore => _sortDirection;

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            NaturalStringComparer naturalStringComparer = new NaturalStringComparer();
            Comparison<object> compare = _naturalStringSort && property.PropertyType == typeof(string)
                ? (x, y) => naturalStringComparer.Compare((string)x, (string)y)
                : (Comparison<object>)Comparer.Default.Compare;
            List<T> items = Items.ToList();
            // Descending multiplies each result by -1. List.Sort is not stable, so items with
            // equal keys may change places.
            items.Sort((a, b) => (direction == ListSortDirection.Ascending ? 1 : -1) * compare(property.GetValue(a), property.GetValue(b)));
            for (int i = 0; i < items.Count; i++)
            {
                // Writing through Items raises no per-item change events, so the grid gets only
                // the single Reset below.
                Items[i] = items[i];
            }

            _sortProperty = property;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
