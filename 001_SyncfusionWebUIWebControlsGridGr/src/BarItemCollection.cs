/*
 * The items of a Bar. Each item that enters the collection gets the collection as its Owner and
 * leaves it again when removed, so an item finds its bar (Owner.Owner) and through it the grid.
 * Items keep their view state through the Collection base class.
 */
using System;
using Syncfusion.Collections.Web;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Holds the <see cref="BarItem"/>s of a <see cref="Bar"/>.
	/// </summary>
	public class BarItemCollection : Collection
	{
		private Bar owner;

		/// <summary>
		/// Initializes a collection for the items of <paramref name="owner"/>.
		/// </summary>
		public BarItemCollection(Bar owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// The bar the items belong to.
		/// </summary>
		public Bar Owner
		{
			get { return owner; }
		}

		protected override void AddHandlers(object item)
		{
			BarItem barItem = item as BarItem;
			if (barItem == null)
				throw new ArgumentException("BarItemCollection can only take items of type BarItem.", "item");

			barItem.SetOwner(this);

			base.AddHandlers(item);
		}

		protected override void ReleaseHandler(object item)
		{
			BarItem barItem = item as BarItem;
			if (barItem != null && barItem.Owner == this)
				barItem.SetOwner(null);

			base.ReleaseHandler(item);
		}
	}
}
