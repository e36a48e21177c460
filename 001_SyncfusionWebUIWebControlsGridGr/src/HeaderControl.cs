/*
 * Renders one column header as a div holding a one-row table. The first cell holds a label with
 * the header text, and an optional second cell holds either a group-by image that runs a client
 * onclick script or a sort image. Owners set text, alignment, image sources and the grouping
 * cell's id and script before the child controls are built. The image-source setters and the Inner
 * accessors call EnsureChildControls, which builds the table only once, so values set afterwards
 * are not reflected in it.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Summary description for HeaderControl.
	/// </summary>
	[ ToolboxItem(false)]
	internal class HeaderControl : WebControl
	{
		private string _key;
		private GridGroupingControl _ggc;
        // the image links to show the sort glyph (up/down)
        private string sortingImgSrc = string.Empty;
        // the image links to show the 'group by' glyph
        private string groupingImgSrc = string.Empty;
		private string text;
		private string headerTextCssClass = string.Empty;
		private string groupingBtnId;
		private string groupingBtnClass;
		private string groupingBtnOnClick;
		private HorizontalAlign horizontalAlign;
		private VerticalAlign verticalAlign;
        private int m_nColumnWidth;

		public HeaderControl(GridGroupingControl ggc, string key)
		{
			_ggc = ggc;
			_key = key;
		}

        internal int ColumnWidth
        {
            get
            {
                return m_nColumnWidth;
            }
            set
            {
                m_nColumnWidth = value;
            }
        }

		internal string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}
		/// <summary>
		/// Makes the outer element render as a div instead of the WebControl default span.
		/// </summary>
		protected override HtmlTextWriterTag TagKey
		{
			get 
			{
				return  HtmlTextWriterTag.Div; 
			}
		}

        internal string SortingImgSrc
        {
            get
            {
                return sortingImgSrc;
            }
            set
            {
                sortingImgSrc = value;
                // Builds the child table immediately, so Text and the grouping settings must
                // already be set.
                EnsureChildControls();
            }
        }

        internal string GroupingImgSrc
        {
            get
            {
                return groupingImgSrc;
            }
            set
            {
                groupingImgSrc = value;
                this.EnsureChildControls();
            }
        }


        internal void EnsureControls()
        {
            this.EnsureChildControls();
        }

		internal string GroupingBtnId
		{
			get
			{
				return groupingBtnId;
			}
			set
			{
				groupingBtnId = value;
			}
		}

		internal string GroupingBtnClass
		{
			get
			{
				return groupingBtnClass;
			}
			set
			{
				groupingBtnClass = value;
			}
		}

		internal string GroupingBtnOnClick
		{
			get
			{
				return groupingBtnOnClick;
			}
			set
			{
				groupingBtnOnClick = value;
			}
		}

		internal HorizontalAlign HorizontalAlign
		{
			get
			{
				return horizontalAlign;
			}
			set
			{
				horizontalAlign = value;
			}
		}

		internal VerticalAlign VerticalAlign
		{
			get
			{
				return verticalAlign;
			}
			set
			{
				verticalAlign = value;
			}
		}


		internal void SetCssToInnerLabel(string cssClass)
		{
			if (InnerLabel != null)
			{
				InnerLabel.CssClass = cssClass;
			}
		}

		internal void SetCssToInnerTable(string cssClass)
		{
			if (InnerTable != null)
			{
				InnerTable.CssClass = cssClass;
			}
		}
		/// <summary>
		/// A TableItemStyle lets the control style carry table-cell settings such as alignment and
		/// wrapping.
		/// </summary>
		protected override Style CreateControlStyle()
		{
			return new TableItemStyle();
		}

        /// <summary>
        /// Returns true if either the grouping or sorting images are visible.
        /// </summary>
        /// <returns></returns>
		private bool NeedInnerTable()
		{
			// This only decides whether a second cell is needed at all; CreateChildControls picks
			// which image to render.
			if (sortingImgSrc != string.Empty || groupingImgSrc != string.Empty)
			{
				return true;
			}
			return false;
		}

		internal Label InnerLabel
		{
			get
			{
				// The table is always Controls[0] because CreateChildControls adds it first; the
				// label sits in the first cell of the first row.
				EnsureChildControls();
				Table t = this.Controls[0] as Table;
				if (t != null)
				{
					return t.Rows[0].Cells[0].Controls[0] as Label;
				}
				return null;
			}
		}

		internal TableCell InnerCell
		{
			get
			{
				EnsureChildControls();
				Table t = this.Controls[0] as Table;
				if (t != null)
				{
					return t.Rows[0].Cells[0];
				}
				return null;
			}
		}

		internal Table InnerTable
		{
			get
			{
				EnsureChildControls();
				return this.Controls[0] as Table;
			}
		}
		/// <summary>
		/// Builds a table with one row and a header cell with the text label. It then adds one
		/// image cell: the grouping image if a grouping source is set, otherwise the sort image if
		/// that is set.
		/// </summary>
		protected override void CreateChildControls()
		{
			base.CreateChildControls();

			Table table = new Table();
            Controls.Add(table);
			TableRow tableRow = new TableRow();
            table.Rows.Add(tableRow);

			if (!Height.IsEmpty)
			{
				// Height is written with its unit, e.g. a height of 30px gives the style value
				// "30px".
				table.Style.Add(HtmlTextWriterStyle.Height, Height.ToString());
			}

			// add the header text cell
			TableHeaderCell headerTextCell = new TableHeaderCell();
			tableRow.Cells.Add(headerTextCell);
			if (verticalAlign != VerticalAlign.NotSet)
			{
				// The attribute name comes from the enum name and the value from the alignment
				// name, e.g. Middle.
				headerTextCell.Attributes.Add(HtmlTextWriterAttribute.Valign.ToString(), verticalAlign.ToString());
			}
			Label header = new Label();
			header.Text = Text;
			headerTextCell.Controls.Add(header);

			if (NeedInnerTable())
			{
				// The grouping image takes precedence: when both sources are set, only the
				// grouping cell is rendered.
				if (!String.IsNullOrEmpty(groupingImgSrc))
				{
					// add the grouping cell with a link
					TableHeaderCell groupingCell = new TableHeaderCell();
					tableRow.Cells.Add(groupingCell);
					// The cell, not the image, carries the ID and the onclick script, so a click
					// anywhere in the cell runs it.
					groupingCell.ID = groupingBtnId;
					groupingCell.Attributes.Add("onclick", groupingBtnOnClick);

					// add the url
					Image image = new Image();
					image.AlternateText = "";
					image.ImageAlign = ImageAlign.Middle;
					image.ImageUrl = groupingImgSrc;
					groupingCell.Controls.Add(image);
				}
				else if (!String.IsNullOrEmpty(sortingImgSrc))
				{
					// add the sorting cell
					TableHeaderCell sortingCell = new TableHeaderCell();
					tableRow.Controls.Add(sortingCell);
					// The sort cell is centred vertically through an inline style and gets no ID
					// or click handler.
					sortingCell.Style.Add(HtmlTextWriterStyle.VerticalAlign, "middle");

					Image image = new Image();
					image.AlternateText = "";
					image.ImageUrl = sortingImgSrc;
					sortingCell.Controls.Add(image);
				}
			}
		}
	}
}
