/*
 * Event data of a change in a GridTableCellAppearance: the name of the appearance style that
 * changed (e.g. "ColumnHeaderCell") and the style property (null when several changed).
 */
using System;
using Syncfusion.Styles;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Handles a change of an appearance style.
	/// </summary>
	public delegate void GridTableCellStyleInfoChangedEventHandler(object sender, GridTableCellStyleInfoChangedEventArgs e);

	/// <summary>
	/// Tells which appearance style changed.
	/// </summary>
	public class GridTableCellStyleInfoChangedEventArgs : EventArgs
	{
		private readonly string styleName;
		private readonly StyleInfoProperty property;

		public GridTableCellStyleInfoChangedEventArgs(string styleName, StyleInfoProperty property)
		{
			this.styleName = styleName;
			this.property = property;
		}

		public string StyleName
		{
			get { return styleName; }
		}

		public StyleInfoProperty Property
		{
			get { return property; }
		}
	}
}
