/*
 * Keeps a GridPager's pager items in view state, allowing only NextPreviousGridPagerItem and
 * NumericGridPagerItem. Every insert, remove or clear, and every ItemChanged from a member item,
 * raises FieldsChanged. Each inserted item is tied to the owning pager through SetGridPager.
 */
using System;
using System.Web.UI;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	public class GridPagerItemCollection : StateManagedCollection
    {
		//Member variables
		GridPager _gridPager;
        
        /// <summary>
        /// The order must match CreateKnownType: index 0 builds NextPreviousGridPagerItem and index
        /// 1 builds NumericGridPagerItem.
        /// </summary>
        static readonly Type[] knownTypes = new Type[] { typeof(NextPreviousGridPagerItem), typeof(NumericGridPagerItem) };

   

		//Events
		public event EventHandler FieldsChanged;

		//Constructor
		public GridPagerItemCollection(GridPager gridPager) 
		{
			_gridPager = gridPager;
		}

		[System.ComponentModel.Browsable(false)]
		public GridPagerItem this[int index] 
		{
			get 
			{
				// Walks the items in enumeration order. An index out of range returns null instead
				// of throwing.
				int i = 0;
				GridPagerItem item = null;
				foreach(GridPagerItem current in this)
				{
					if(i==index)
					{
						item = current;
						break;
					}
					i++;
				}
				return item;
			}
		}

		public void Add(GridPagerItem item) 
		{
			((System.Collections.IList)this).Add(item);
		}

		public GridPagerItemCollection CloneItems(GridPager gridPager)
		{
			// The same item instances are added to the clone, not copies. Through
			// OnInsertComplete, each one is re-pointed to the new pager and also subscribed to the
			// clone's ItemChanged handling.
			GridPagerItemCollection clone  = new GridPagerItemCollection(gridPager);
			foreach(GridPagerItem item in this)
				clone.Add(item);
			return clone;
		}


		public bool Contains(GridPagerItem item) 
		{
			return ((System.Collections.IList)this).Contains(item);
		}


		public void CopyTo(GridPagerItem[] array, int index) 
		{
			base.CopyTo(array, index);
		}



		protected override object CreateKnownType(int index) 
		{
			// Called by the base class when restoring view state, using the index of the item's
			// type in GetKnownTypes.
			switch (index) 
			{
				case 0:
					return new NextPreviousGridPagerItem();
				case 1:
					return new NumericGridPagerItem();
				default:
					throw new ArgumentOutOfRangeException("index");
			}
		}


		protected override Type[] GetKnownTypes() 
		{
			return knownTypes;
		}


		public int IndexOf(GridPagerItem item) 
		{
			return ((System.Collections.IList)this).IndexOf(item);
		}


		public void Insert(int index, GridPagerItem item) 
		{
			((System.Collections.IList)this).Insert(index, item);
		}


		protected override void OnClearComplete() 
		{
			OnFieldsChanged();
		}


		protected override void OnInsertComplete(int index, object value) 
		{
			GridPagerItem item = value as GridPagerItem;
			if(item != null)
				item.ItemChanged += new EventHandler(OnFieldsChanged);
			item.SetGridPager(_gridPager);
			// An item added while the state is tracked is saved with its type, even with no state of its own.
			if (((IStateManager)this).IsTrackingViewState)
				SetDirty();
			OnFieldsChanged();
		}


		protected override void OnRemoveComplete(int index, object value) 
		{
			GridPagerItem item = value as GridPagerItem;
			if(item != null)
				item.ItemChanged -= new EventHandler(OnFieldsChanged);
			OnFieldsChanged();
		}


		protected override void OnValidate(object value) 
		{
			base.OnValidate(value);
			// After the base checks, any value that is not a GridPagerItem is rejected with an
			// ArgumentException.
			if (!(value is GridPagerItem))
				throw new ArgumentException("object is not of type GridPagerItem");
		}


		public void Remove(GridPagerItem item) 
		{
			((System.Collections.IList)this).Remove(item);
		}


		public void RemoveAt(int index) 
		{
			((System.Collections.IList)this).RemoveAt(index);
		}


		/// <summary>
		/// Called by the base class when the whole collection is marked dirty, so that each item
		/// saves its full state.
		/// </summary>
		protected override void SetDirtyObject(object o) 
		{
			((GridPagerItem)o).SetDirty();
		}


		private void OnFieldsChanged(object sender, EventArgs args) 
		{
			OnFieldsChanged();
		}


		private void OnFieldsChanged() 
		{
			if (FieldsChanged != null)
				FieldsChanged(this, EventArgs.Empty);
		}
	}
}
