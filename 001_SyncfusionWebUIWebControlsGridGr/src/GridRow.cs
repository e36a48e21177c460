#region Using directives

using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;

using Syncfusion.Windows.Forms.Grid;


#endregion

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Represents a row in a <see cref="GridGroupingControl"/> control.
	/// </summary>
    public class GridRowBase:TableRow 
    {
        /// <summary>
        /// Defines the grouping grid.
        /// </summary>
        protected GridGroupingControl grid;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridRowBase"/> class.
        /// </summary>
        /// <param name="grid">The GridGrouping instance.</param>
        public GridRowBase(GridGroupingControl grid)
        {
            this.grid = grid;
        }
    }

    /// <summary>
    /// Represents a table row in grid with record.
    /// </summary>
    public class GridRow:GridRowBase 
    {
        #region Fields

        private GridCaptionRow captionRow;
        private Record record;
        private int level;
        private Element displayElement;
        private string rowKey = string.Empty;

        #endregion 
        #region CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="GridRow"/> class.
        /// </summary>
        /// <param name="e">The DisplayElement.</param>
        /// <param name="gTable">The GridTable .</param>
        /// <param name="parent">The GridGroupingControl.</param>
        /// <param name="eIndex">The Index of Element in the Table.</param>
        /// <remarks>
        /// <para>
        /// The element index is used for the empty table notification row, which
        /// only gets its style when the element is found at the given index.
        /// </para>
        /// </remarks>
		public GridRow(Element e,GridTable gTable,GridGroupingControl parent,int eIndex):base(parent)
		{
			this.displayElement = e;
			
			string cssclassName = string.Empty;
		
			switch(e.Kind)
			{
				case DisplayElementKind.Caption:
				{
					this.captionRow = e as GridCaptionRow;
					this.level = this.captionRow.ParentGroup.GroupLevel;
					this.rowKey = Utils.GetTableElementKey(captionRow.ParentGroup);
                    cssclassName = "GTR";

                    // Disable default selection on group rows.
                    parent.Scripter.AddElementEvent(this.rowKey, "onselectstart", "return false;", true);
                    parent.Scripter.AddStyleAttribute(this.rowKey, "-moz-user-select", "none");
					break;
				}
					
				case DisplayElementKind.AddNewRecord:
				{
					int rowindex = -1;

					if(e is GridAddNewRecord)
					{
						this.record = e as GridAddNewRecord;
					}
					else
					{
						GridRecordRow recordRow = e as GridRecordRow;
						rowindex = recordRow.ParentElement.RecordRows.IndexOf(recordRow);

						if(e.ParentSection is GridAddNewRecordSection)
							this.record = ((AddNewRecordSection)e.ParentSection).Records[0];
						else
							this.record = recordRow.ParentGroup.FindAddNewRecord();
					}
					this.level = this.record.ParentGroup.GroupLevel + 1;
					this.rowKey = Utils.GetTableElementKey(this.record);
					if(rowindex != -1)
						this.rowKey = this.rowKey + "*R" + rowindex;
                    cssclassName = "TR";
					break;
				}
				case DisplayElementKind.Record:
				{
					int rowindex = -1;

					if(e is GridRecordRow)
					{
						GridRecordRow recordRow = e as GridRecordRow;
						rowindex = recordRow.ParentElement.RecordRows.IndexOf(recordRow);
						this.record = recordRow.ParentRecord;
					}
					else
					{
						this.record = e as Record;
					}
					this.level = this.record.ParentGroup.GroupLevel + 1;
					this.rowKey = Utils.GetTableElementKey(this.record);
					if(rowindex != -1)
						this.rowKey = this.rowKey + "*R" + rowindex;
                    cssclassName = "TR";

                    if (parent.IsSelectionOn() 
                        && this.record.IsEditing == false)
                    {
                        parent.Scripter.AddElementEvent(this.rowKey, "onselectstart", "return false;", true);
                        parent.Scripter.AddStyleAttribute(this.rowKey, "-moz-user-select", "none");
                    }

					break;
				}
				case DisplayElementKind.RecordPreview:
				{
					if(e is GridRecordPreviewRow)
					{
						GridRecordPreviewRow previewRow = e as GridRecordPreviewRow;
						this.record = previewRow.ParentRecord;
						this.rowKey = Utils.GetTableElementKey(this.record);
                        cssclassName = "preview";

                        if (parent.IsSelectionOn()
                            && this.record.IsEditing == false)
                        {
                            parent.Scripter.AddElementEvent(this.rowKey, "onselectstart", "return false;", true);
                            parent.Scripter.AddStyleAttribute(this.rowKey, "-moz-user-select", "none");
                        }
					}

					break;
				}
				case DisplayElementKind.ColumnHeader:
				{
					this.level = -1;
					this.rowKey = Utils.GetTableKey(gTable);
					string postfix = "";
					int index = rowKey.IndexOf("+");
					if(index != -1)
						postfix = this.rowKey.Substring(index);
					this.rowKey = Utils.GetTableElementKey(e.ParentGroup) + postfix;
					cssclassName = "header-row";
                    if ( e as GridColumnHeaderRow != null )
					{
                        GridColumnHeaderRow gridColumnHeaderRow = ( e as GridColumnHeaderRow );
						if(gridColumnHeaderRow.ParentElement.RowElements.Count > 1)
						{
							int curRow = gridColumnHeaderRow.ParentElement.RowElements.IndexOf( gridColumnHeaderRow as RowElement );
							this.rowKey = this.rowKey + "*R" + curRow;
						}
					}

                    // Disable default selection on header rows.
                    parent.Scripter.AddElementEvent(this.rowKey, "onselectstart", "return false;", true);
                    parent.Scripter.AddStyleAttribute(this.rowKey, "-moz-user-select", "none");
					break;
				}

                case DisplayElementKind.Summary:
                    {
                        cssclassName = "SM";
                        GridSummaryRow gridSummaryRow = e as GridSummaryRow;
                           this.rowKey = Utils.GetTableElementKey(gridSummaryRow.ParentGroup)+ ((GridTableDescriptor)gridSummaryRow.ParentTableDescriptor).SummaryRows.IndexOf(((GridSummaryRow)e).
                                SummaryRowDescriptor);
                        break;
                    }
				case DisplayElementKind.Empty:
					if(e.ParentChildTable.DisplayElements.IndexOf(e) == eIndex)
                        cssclassName = "NT";
					break;

				case DisplayElementKind.FilterBar:
                    {
                        cssclassName = "FB";
                        FilterBarRow filterBarRow = e as FilterBarRow;
                        this.rowKey = Utils.GetTableElementKey(filterBarRow.ParentGroup);
                        if (filterBarRow.ParentElement.RowElements.Count > 1)
                            this.rowKey = this.rowKey + "*R" + filterBarRow.ParentElement.RowElements.IndexOf(filterBarRow);
                        break;
                    }
			}

			if(rowKey != string.Empty)
				ID = parent.CreateElementId(cssclassName,level,rowKey);
		}

        #endregion

        #region Overridden Mehtods

		/// <summary>
		/// Handles event of bubbling.
		/// </summary>
		/// <param name="source">The source of the event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.
		/// </param>
		/// <returns>Returns a Boolean value that indicates whether the event bubbled up the control’s containment hierarchy.</returns>
		protected override bool OnBubbleEvent(object source, EventArgs e)
		{
            if (e is CellCommandEventArgs)
            {
                CellCommandEventArgs cce = e as CellCommandEventArgs;
                TemplateCommandEventArgs ce = new TemplateCommandEventArgs(this, cce.GridCell, cce.OriginalEventArgs);
                RaiseBubbleEvent(this, ce);
                return true;
            }

            return false;
		}

		/// <summary>
		/// Gets the client ID of the row.
		/// </summary>
		[Browsable(false)]
		public override string ClientID 
		{
			get
			{
				return ID;
			}
        }

		/// <summary>
		/// Gets the Uniqueid of the row.
		/// </summary>
		[Browsable(false)]
		public override string UniqueID 
		{
			get
			{
				return ID;
			}
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets the corresponding display element.
        /// </summary>
        public Element DisplayElement
        {
            get
            {
                return this.displayElement;
            }
        }

        /// <summary>
        /// Gets the level of the row.
        /// </summary>
        public int Level
        {
            get
            {
                return this.level;
            }
        }

        /// <summary>
        /// Gets the corresponding record.
        /// </summary>
        public Record Record
        {
            get
            {
                return this.record;
            }
        }


        #endregion

		/// <summary>
		/// Gets the rowKey.
		/// </summary>
		public string GetKey()
		{
			return rowKey;
        }
    }
}
