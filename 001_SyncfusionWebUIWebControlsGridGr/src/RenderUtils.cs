/*
 * Static helpers that build ASP.NET WebControl trees for the grid: borderless tables nested in
 * rows, indent rows and cells, select boxes and input controls. The hidden-element style can be
 * applied either to an HtmlTextWriter or to a JScriptSerializer under a key. Two list-control
 * subclasses turn off view state and, after data binding, select the item whose value equals
 * MySelectedValue. The drop-down also reports its plain ID as both ClientID and UniqueID.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	internal class RenderUtils
	{
		/// <summary>
		/// The styles apply to the next tag the writer begins. This overload uses a z-index of
		/// 10000, while the serializer overload below uses -1.
		/// </summary>
		public static void AddHiddenElementAttributes(HtmlTextWriter writer)
		{
			writer.AddStyleAttribute( "position", "absolute" );
			writer.AddStyleAttribute( "z-index", "10000" );
			writer.AddStyleAttribute( "visibility", "hidden" );
		}

		public static void AddHiddenElementAttributes(string key, Syncfusion.Web.UI.WebControls.Shared.Common.JScriptSerializer scripter)
		{
			scripter.AddStyleAttribute(key, "position", "absolute");
			scripter.AddStyleAttribute(key, "z-index", "-1");
			scripter.AddStyleAttribute(key, "visibility", "hidden");
		}

		/// <summary>
		/// Cells[0] is the newly added cell only when the row starts with no cells.
		/// </summary>
		public static Table CreateTableInsideRow(TableRow tableRow)
		{
			tableRow.Cells.Add(new TableCell());
			// A span of 100 lets this single cell stretch across rows that have up to 100 columns.
			tableRow.Cells[0].ColumnSpan = 100;
			Table table = RenderUtils.CreateTable() ;
			tableRow.Cells[0].Controls.Add(table);
			return table;
		}

		public static Table CreateTable()
		{
			// Inside cell:
			Table table = new Table();
			table.CellPadding = 0;
			table.CellSpacing = 0;
			table.BorderWidth = Unit.Pixel(0);
			table.GridLines = GridLines.None;
			return table;
		}

		/// <summary>
		/// values and displayStrings are paired by index, so displayStrings needs at least
		/// values.Count entries. selectedValue is an index, not a value: 2 marks the third option,
		/// and -1 marks none.
		/// </summary>
		public static void AddComboBoxToCell(TableCell cell, bool enabled, ArrayList values, ArrayList displayStrings, int selectedValue, string clickHandler, Style style, string css, short tabIndex)
		{
			// Add the WebControl of type Select to the cell.
			WebControl select = new WebControl(HtmlTextWriterTag.Select);
			// A tabIndex of 0 leaves the control's default tab order.
			if(tabIndex != 0)
				select.TabIndex = tabIndex;
			cell.Controls.Add(select);
			// When enabled is false, the select still renders but gets no onchange handler.
			if(enabled)
				select.Attributes.Add("onchange", clickHandler);

			for(int i=0; i < values.Count; i++)
			{
				// Add the WebControl of type Option to the select control.
				WebControl selOption = new WebControl(HtmlTextWriterTag.Option);
				select.Controls.Add(selOption);

				selOption.Attributes.Add("value", values[i].ToString());
				if(i == selectedValue)
				{
					selOption.Attributes.Add("selected", "selected");
				}
				selOption.Controls.Add(new LiteralControl(displayStrings[i].ToString()));
			}
			select.MergeStyle(style);
			// The CSS class is set only when css is neither null nor empty.
			if (css != string.Empty && css != null)
				select.CssClass = css;
		}

		public static TableCell AddIndentCellToRow(TableRow row, Unit indentWidth)
		{
			// Returns null for Unit.Empty, so callers must allow for getting no cell back.
			if(indentWidth != Unit.Empty)
			{
				TableCell cell = new TableCell();
				row.Cells.Add(cell);
				cell.Width = indentWidth;
				return cell;
			}
			return null;
		}

		public static TableCell AddCellToRow(TableRow row)
		{
			TableCell cell = new TableCell();
			row.Cells.Add(cell);
			return cell;
		}

		public static WebControl AddEditControlToCell(TableCell cell)
		{
			WebControl input = new WebControl(HtmlTextWriterTag.Input);
			cell.Controls.Add(input);
			return input;
		}

		public static void CreateIndentBetweenRows(Table table, Unit height)
		{
			TableRow topindent = new TableRow();
			topindent.Height = height;
			topindent.Width = Unit.Percentage(100);
			topindent.Cells.Add(new TableCell());
			topindent.Cells[0].ColumnSpan = 100;
			// The row height is always set, but the cell height is set only for non-percentage
			// units. For example, 5px sizes both the row and the cell, while 50% sizes only the
			// row.
			if(height.Type != UnitType.Percentage)
				topindent.Cells[0].Height = height;
			
			table.Rows.Add(topindent);
		}
	}

	[ ToolboxItem(false) ]
	internal class DerivedDropDownList : DropDownList
	{
		/// <summary>
		/// A null value, or a value not found in Items, leaves the selection unchanged.
		/// </summary>
		public string MySelectedValue;

		public DerivedDropDownList() : base()
		{
			EnableViewState = false;
		}

		private void ParseAndSelectValue()
		{
			if(MySelectedValue != null)
			{
				ListItem item = Items.FindByValue(MySelectedValue);
				if(item != null)
				{
					item.Selected = true;
				}
			}
		}

		/// <summary>
		/// The base call runs first so that Items is filled from the data source before the value
		/// lookup.
		/// </summary>
		protected override void OnDataBinding(EventArgs e)
		{
			base.OnDataBinding(e);
			ParseAndSelectValue();
		}

		/// <summary>
		/// Both IDs return ID unchanged, so the rendered id and the posted name carry no
		/// naming-container prefix.
		/// </summary>
		[ Browsable( false ) ]
		public override string ClientID 
		{
			get 
			{
				return this.ID;
			}
		}

		[ Browsable( false ) ]
		public override string UniqueID
		{
			get 
			{
				return this.ID;
			}
		}
	}

	[ ToolboxItem(false) ]
	internal class DerivedRadioButtonList : RadioButtonList
	{
		public string MySelectedValue;

		public DerivedRadioButtonList() : base()
		{
			EnableViewState = false;
		}

		private void ParseAndSelectValue()
		{
			if(MySelectedValue != null)
			{
				ListItem item = Items.FindByValue(MySelectedValue);
				if(item != null)
				{
					item.Selected = true;
				}
			}
		}

		protected override void OnDataBinding(EventArgs e)
		{
			base.OnDataBinding(e);
			ParseAndSelectValue();
		}
	}
	
}
