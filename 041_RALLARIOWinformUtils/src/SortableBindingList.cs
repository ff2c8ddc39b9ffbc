/*
 * Extends BindingList<T> with sorting by one property. ApplySortCore sorts the underlying list in
 * place, stores the sort state that the Core overrides report, and raises a Reset change so bound
 * controls redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALLARIO.Winform.Utils
{
	public class SortableBindingList<T> : BindingList<T>
	{
		/// <summary>
		/// These public members mirror the protected Core ones.
		/// </summary>
		public bool SupportsSorting { get { return true; } }

		protected override bool SupportsSortingCore { get { return true; } }

		protected override bool IsSortedCore { get { return _isSorted; } }

		protected override PropertyDescriptor SortPropertyCore { get { return _sortProperty; } }

		protected override ListSortDirection SortDirectionCore { get { return _sortDirection; } }

		public bool IsSorted { get { return _isSorted; } }

		public PropertyDescriptor SortProperty { get { return _sortProperty; } }

		public ListSortDirection SortDirection { get { return _sortDirection; } }

		public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			_sortProperty = property;
			_sortDirection = direction;
			ApplySortCore(_sortProperty, _sortDirection);
		}

		/// <summary>
		/// This only clears the flag; the items keep their current order and no change event is
		/// raised.
		/// </summary>
		public void RemoveSort()
		{
			_isSorted = false;
		}

		protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
		{
			List<T> items = (List<T>)this.Items;

			// Items are reordered only when the property type implements IComparable, yet the list
			// is still marked sorted either way.
			if (property.PropertyType.GetInterface("IComparable") != null)
			{
				items.Sort(delegate(T x, T y)
				{
					// By the usual IComparable rule that any value compares greater than null,
					// nulls come first ascending and last descending.
					if (property.GetValue(x) != null)
						// x is not null, compare with y (y can be null safely)
						return ((IComparable)property.GetValue(x)).CompareTo(property.GetValue(y)) * (direction == ListSortDirection.Descending ? -1 : 1);
					else
						if (property.GetValue(y) != null)
							// here x is null and y is not null, swap the comparison
							return ((IComparable)property.GetValue(y)).CompareTo(property.GetValue(x)) * (direction == ListSortDirection.Descending ? 1 : -1);
						else
							return 0;
				});
			}

			_isSorted = true;
			_sortProperty = property;
			_sortDirection = direction;
			// Reset with index -1 makes bound controls rebuild from the whole list.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		private bool _isSorted = false;
		private PropertyDescriptor _sortProperty = null;
		private ListSortDirection _sortDirection = ListSortDirection.Ascending;
	}
}
