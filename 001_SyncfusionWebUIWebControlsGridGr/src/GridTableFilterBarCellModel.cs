/*
 * Cell model of the filter bar cells. It fills the filter drop-down of a column with "(All)",
 * "(Custom...)", optionally "(Empty)", and then every distinct value of the column in the table's
 * records, in sorted order; the item values are what the grid's filter callback receives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Localization;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Model of a filter bar cell.
	/// </summary>
	[Serializable]
	public class GridTableFilterBarCellModel : GridCellModelBase
	{
		public GridTableFilterBarCellModel(GridModel grid)
			: base(grid)
		{
		}

		protected GridTableFilterBarCellModel(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Fills dl with the filter choices of the column of style's cell.
		/// </summary>
		/// <param name="dl">The drop-down list to fill (its items are replaced).</param>
		/// <param name="style">The style of the filter bar cell.</param>
		/// <param name="showEmptyOption">Whether "(Empty)" is offered.</param>
		/// <param name="choicesFilled">True when the list was filled.</param>
		internal void FillWithChoices(DerivedDropDownList dl, GridTableCellStyleInfo style, bool showEmptyOption, out bool choicesFilled)
		{
			dl.Items.Clear();
			dl.Items.Add(new ListItem(SR.GetString(SR.FilterBarAll), "(All)"));
			dl.Items.Add(new ListItem(SR.GetString(SR.FilterBarCustom), "(Custom...)"));
			if (showEmptyOption)
				dl.Items.Add(new ListItem(SR.GetString(SR.FilterBarEmpty), "(Empty)"));

			choicesFilled = false;
			GridTableCellStyleInfoIdentity id = style.TableCellIdentity;
			if (id == null || id.Table == null || id.Column == null || id.Column.FieldDescriptor == null)
				return;

			FieldDescriptor fd = id.Column.FieldDescriptor;
			CultureInfo culture = style.GetCulture(true);
			ArrayList values = new ArrayList();
			Dictionary<string, bool> seen = new Dictionary<string, bool>();
			foreach (Record r in ((Syncfusion.Grouping.Table)id.Table).Records)
			{
				object value = r.GetValue(fd);
				if (value == null || value is DBNull)
					continue;
				string text = Convert.ToString(value, culture);
				if (seen.ContainsKey(text))
					continue;
				seen[text] = true;
				values.Add(value);
			}
			values.Sort(new ValueComparer(culture));
			foreach (object value in values)
			{
				string text = Convert.ToString(value, culture);
				dl.Items.Add(new ListItem(text, text));
			}
			choicesFilled = true;
		}

		/// <summary>
		/// Orders values of one comparable type by value, anything else by text.
		/// </summary>
		private class ValueComparer : IComparer
		{
			private readonly CultureInfo culture;

			public ValueComparer(CultureInfo culture)
			{
				this.culture = culture;
			}

			public int Compare(object x, object y)
			{
				if (x.GetType() == y.GetType() && x is IComparable)
					return ((IComparable)x).CompareTo(y);
				return string.Compare(Convert.ToString(x, culture), Convert.ToString(y, culture), false, culture);
			}
		}
	}
}
