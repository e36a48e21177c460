// Stand-in for the grid library's GridBordersInfo (Syncfusion.Windows.Forms.Grid): the four borders of
// a cell. Read through a style, an unset side falls back to the style's base styles; setting a side
// stores it on that style.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>
	/// Sides are indexed 0 to 3; with an owner, the properties read and write through it, else
	/// through the local array, and a null side reads as GridBorder.Empty. Clone keeps null sides,
	/// which FillUnsetParts then fills from the other instance.
	/// </summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(GridBordersInfoConverter))]
	public class GridBordersInfo : ICloneable, Syncfusion.Styles.IStyleValueParts
	{
		private const int TopSide = 0, LeftSide = 1, RightSide = 2, BottomSide = 3;

		private GridBorder[] sides = new GridBorder[4];
		[NonSerialized]
		private readonly GridStyleInfo owner;

		/// <summary>A detached set of borders (all sides unset).</summary>
		public GridBordersInfo()
		{
		}

		internal GridBordersInfo(GridStyleInfo owner)
		{
			this.owner = owner;
		}

		public GridBorder Top
		{
			get { return Get(TopSide); }
			set { Set(TopSide, value); }
		}

		public GridBorder Left
		{
			get { return Get(LeftSide); }
			set { Set(LeftSide, value); }
		}

		public GridBorder Right
		{
			get { return Get(RightSide); }
			set { Set(RightSide, value); }
		}

		public GridBorder Bottom
		{
			get { return Get(BottomSide); }
			set { Set(BottomSide, value); }
		}

		internal GridBorder GetSide(int side)
		{
			return sides[side];
		}

		internal void SetSide(int side, GridBorder border)
		{
			sides[side] = border;
		}

		private GridBorder Get(int side)
		{
			GridBorder b = owner != null ? owner.GetBorderOrNull(side) : sides[side];
			return b != null ? b : GridBorder.Empty;
		}

		private void Set(int side, GridBorder border)
		{
			if (owner != null)
				owner.SetBorder(side, border);
			else
				sides[side] = border;
		}

		public object Clone()
		{
			GridBordersInfo c = new GridBordersInfo();
			for (int side = 0; side < 4; side++)
				c.sides[side] = owner != null ? owner.GetBorderOrNull(side) : sides[side];
			return c;
		}

		object Syncfusion.Styles.IStyleValueParts.FillUnsetParts(object other)
		{
			GridBordersInfo c = (GridBordersInfo)Clone();
			GridBordersInfo o = other as GridBordersInfo;
			if (o != null)
				for (int side = 0; side < 4; side++)
					if (c.sides[side] == null)
						c.sides[side] = o.owner != null ? o.owner.GetBorderOrNull(side) : o.sides[side];
			return c;
		}

		public override string ToString()
		{
			return string.Format("Top: {0}; Left: {1}; Right: {2}; Bottom: {3}", Top, Left, Right, Bottom);
		}
	}
}
