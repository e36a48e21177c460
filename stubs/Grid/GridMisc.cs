// Stand-in for small grid library types (Syncfusion.Windows.Forms.Grid) that the project only names:
// GridCellInfo, GridEventArgs/GridEventHandler, GridSelectionRegion, GridTableCellBorder(s),
// GridStyleModel, GridStyleProperty, StyleModelInfo, GridFileFormat, ITableProvider,
// FilterLogicalOperator; and GridUtil's two checks.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>A cell of a grid (only named by the project).</summary>
	public class GridCellInfo
	{
	}

	public class GridEventArgs : EventArgs
	{
	}

	public delegate void GridEventHandler(object sender, GridEventArgs e);

	/// <summary>A selected region of a grid (only named by the project).</summary>
	public class GridSelectionRegion
	{
	}

	/// <summary>A border of a table cell (only named by the project).</summary>
	public class GridTableCellBorder
	{
	}

	/// <summary>The borders of a table cell (only named by the project).</summary>
	public class GridTableCellBorders
	{
	}

	/// <summary>The model of the named styles of a grid (only named by the project).</summary>
	public class GridStyleModel
	{
	}

	/// <summary>A property of a named style (only named by the project).</summary>
	public class GridStyleProperty
	{
	}

	/// <summary>A named style as written to XML (only named by the project).</summary>
	public class StyleModelInfo
	{
	}

	/// <summary>File formats a grid can be saved in (only named by the project).</summary>
	public enum GridFileFormat
	{
		Xml,
		Binary
	}

	/// <summary>Marks an object that provides a table (no members are used).</summary>
	public interface ITableProvider
	{
	}

	public enum FilterLogicalOperator
	{
		And,
		Or
	}

	public static class GridUtil
	{
		public static bool IsEmpty(string s)
		{
			return s == null || s.Length == 0;
		}

		/// <summary>True for NaN and infinities, i.e. a bound that is not set.</summary>
		public static bool IsNotValidNumber(double d)
		{
			return double.IsNaN(d) || double.IsInfinity(d);
		}
	}
}
