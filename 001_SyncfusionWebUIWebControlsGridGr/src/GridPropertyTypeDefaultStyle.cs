/*
 * A default style for all cells of one kind in a grid engine, kept in a collection that knows the
 * engine. GridPropertyTypeDefaultStyleInfoIdentity reads the engine's appearance and base styles
 * through Owner.Collection.engine.
 */
using System;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The default styles of a grid engine.
	/// </summary>
	public class GridPropertyTypeDefaultStyleCollection
	{
		private readonly GridEngine owner;

		public GridPropertyTypeDefaultStyleCollection(GridEngine engine)
		{
			this.owner = engine;
		}

		/// <summary>
		/// The engine whose appearance the styles fall back to.
		/// </summary>
		public GridEngine engine
		{
			get { return owner; }
		}
	}

	/// <summary>
	/// A default style in a <see cref="GridPropertyTypeDefaultStyleCollection"/>.
	/// </summary>
	public class GridPropertyTypeDefaultStyle
	{
		private readonly GridPropertyTypeDefaultStyleCollection collection;

		public GridPropertyTypeDefaultStyle(GridPropertyTypeDefaultStyleCollection collection)
		{
			this.collection = collection;
		}

		public GridPropertyTypeDefaultStyleCollection Collection
		{
			get { return collection; }
		}
	}
}
