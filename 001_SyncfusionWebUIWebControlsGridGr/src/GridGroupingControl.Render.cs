/*
 * Builds and renders the grouping grid's web control hierarchy, plus the hidden inputs, images and
 * drag-header samples that its client script uses. Render calls CreateControlHierarchy and then
 * lets the base class render the children. CreateControlHierarchy guards itself with
 * m_bControlsCreated, so only the first call per build does the work, and it raises BeforeRender
 * once that build is done. While the hierarchy is built, header cells are kept per table in
 * headerSamples, and RenderDraggingHeader later renders them again as hidden drag images. Table
 * paths are recorded in htTablesByTdid. The current sort order is saved at the start of each build
 * and put back at the end.
 */
using System;
using System.Web;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MwtUtils = Syncfusion.Web.UI.WebControls.Shared.Utilities;
using Table = System.Web.UI.WebControls.Table;

using Syncfusion.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Web.UI.WebControls.Shared.Common;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;
using CellButton = Syncfusion.Web.UI.WebControls.Grid.Grouping.HeaderControl;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	public partial class GridGroupingControl:  CallbackDataBoundControl, IAutoFormat, IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor, ITableEventsTarget
	{
		#region Member variables & private constants

		// fires when the table is the point of being displayed

		/// <summary>Occurs after Control hierarchy is created, but before rendering.</summary>
		[Description("Occurs after Control hierarchy is created, but before rendering."), Category("Look and Feel")]
        public event BeforeRenderEventHandler BeforeRender
        {
            // BeforeRender stores its subscribers in the beforeRenderHandler delegate field, which
            // OnBeforeRender invokes.
            add
            {
                beforeRenderHandler += value;
            }
            remove
            {
                beforeRenderHandler -= value;
            }
        }
        #endregion



		/// <summary>
		/// Renders layout
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			// At design time the markup is wrapped in a one-cell table with zero padding and
			// spacing. ControlDesigner is cleared while the hierarchy is built and rendered, and
			// restored afterwards.
			if (this.DesignTime)
			{
                GridGroupingWebControlDesigner _controlDesigner = ControlDesigner;
                this.ControlDesigner = null;

				writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0", false);
				writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0", false);
				writer.RenderBeginTag(HtmlTextWriterTag.Table);
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				// Create the control hierarchy
				this.CreateControlHierarchy();

				// Now ask the controls to render
				base.Render(writer);

				writer.RenderEndTag(); // Td
				writer.RenderEndTag(); // Tr
				writer.RenderEndTag(); // Table

                // Auto-format CSS is written inline at design time, because the runtime style
                // registration in the other branch does not run here.
                if (this.UseAutoFormat)
                   this.RenderDesignTimeAutoFormatStyles(writer);
                    
                this.ControlDesigner = _controlDesigner;
			}
			else
			{
				// Create the control hierarchy
				this.CreateControlHierarchy();

				// Now ask the controls to render
				base.Render(writer);

				// At runtime, styles are rendered after the children. They are also registered
				// when no DataSource object is set, for example when the grid is bound through
				// DataSourceID.
				RenderStyles(writer);

				if (this.DataSource == null)
					RegisterStyles();
			}
		}

        /// <summary>
        /// Assigns a new resource manager to ggwrmWebResourceManager and uses it to read the CSS
        /// body linked to the current AutoFormat. If that text is empty, nothing is written.
        /// </summary>
        private void RenderDesignTimeAutoFormatStyles(HtmlTextWriter writer)
        {
            this.ggwrmWebResourceManager = new GroupingGridWebResourceManager(this);
            IAutoFormat iAF = (IAutoFormat)this;
            String resourceID = iAF.GetAutoFormatCSSLink(iAF.AutoFormat);
            String styleData = ggwrmWebResourceManager.GetResourceBodyString(EResourceFileType.CSS, EResourceScope.Year3000, resourceID);
            
            if (!MwtUtils.IsStringEmpty(styleData))
            {
                HtmlStyleElement hseStyle = new HtmlStyleElement();
                hseStyle.InnerHtml = styleData;
                hseStyle.RenderControl(writer);
            }
        }

		// creates hidden controls for preserving focus and accessing in javascript
		private void CreateHiddenControls(HtmlTextWriter writer)
		{
			// Each hidden field's id is RenderID plus a fixed suffix, so client script can find it
			// for this grid instance. CurrentRow holds the client id of the current row, or is
			// left empty when there is no current row.
			CreateHiddenInput(writer, this.RenderID + "CurrentRow", this.RenderID + "CurrentRow", 
				CurrentRow != null ? CurrentRow.ClientID : string.Empty);			
			// An empty name means no name attribute is written, so this input keeps the "Edit"
			// state only on the client page and is not posted back as a named form field.
			CreateHiddenInput(writer, this.RenderID + "State", "", this.IsEditing ? "Edit" : "");
			CreateHiddenInput(writer, this.RenderID + "ShiftPressed", this.RenderID + "ShiftPressed", "");
			CreateHiddenInput(writer, this.RenderID + "CtrlPressed", this.RenderID + "CtrlPressed", "");
			// The sort arrow images are emitted hidden, so script can copy their sources when a
			// header's sort direction changes.
			CreateHiddenImage(writer, this.RenderID + "arrowup", this.Images.ArrowUp);
			CreateHiddenImage(writer, this.RenderID + "arrowdown", this.Images.ArrowDown);
			CreateHiddenInput(writer, this.RenderID + "SelectedRows", this.RenderID + "SelectedRows", "");
			CreateHiddenInput(writer, this.RenderID + "UnSelectedRows", this.RenderID + "UnSelectedRows", "");
			CreateHiddenInput(writer, this.RenderID + "ResizedColumns", this.RenderID + "ResizedColumns", "");
			CreateHiddenInput(writer, this.RenderID + "DataSourceID", this.RenderID + "DataSourceID", this.DataSourceID);
			CreateHiddenInput(writer, this.RenderID + "DataMember", this.RenderID + "DataMember", this.DataMember);
			// The sizer line and the hidden column-state field go between the hidden inputs and
			// the dragging headers. RenderDraggingHeaders then walks the top-level table and all
			// of its child relations.
			this.CreateColumnSizerImage(writer);
			this.CreateHiddenInput(writer, this.RenderID + "HiddenColState", this.RenderID + "HiddenColState", "");  
			this.RenderDraggingHeaders(writer, this.Table);
		}

		/// <summary>
		/// Type is always added, while id, name and value are each added only when they are
		/// non-empty, so empty values produce no attributes at all. The input tag is written only
		/// when an id is given.
		/// </summary>
		private void CreateHiddenInput(HtmlTextWriter writer, string id, string name, string val)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			if (id != "")
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
				if (name != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Name, name);
				if (val != null && val != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Value, val);
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				writer.WriteLine();
			}
		}

        /// <summary>
        /// The image is hidden through RenderUtils, and its Alt is set to empty text.
        /// </summary>
        private void CreateHiddenImage(HtmlTextWriter writer, string name, string imgSrc)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, name);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, imgSrc);
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
            RenderUtils.AddHiddenElementAttributes(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.WriteLine();
        }

		/// <summary>
		/// Renders the empty div that script shows as the column resize line. Its class is CssClass
		/// plus c_sColumnSizerSuffix, and text selection on it is turned off in both the IE and
		/// Mozilla ways.
		/// </summary>
		private void CreateColumnSizerImage(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.RenderID + "sizerline");
            writer.AddAttribute("onselectstart", "return false;");
            writer.AddStyleAttribute("-moz-user-select", "none");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, this.CssClass + GridGroupingControl.c_sColumnSizerSuffix);
            RenderUtils.AddHiddenElementAttributes(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.RenderEndTag();
			writer.WriteLine();
		}

		// allowdraggcol or allowsort = true and visible in top-level table or visible in a group dropp area
		private bool IsVisibleOrInGroupDropArea(GridColumnDescriptor column, GridTable table)
		{
			// A column qualifies when its header is shown in the body, or when it is grouped and
			// the group drop area is visible. Because && binds tighter than ||, a grouped column
			// in a visible drop area qualifies even when column headers are hidden.
			GridTableDescriptor tableDesc = table.TableDescriptor;
			bool colHeaders = tableDesc.TopLevelGroupOptions.ShowColumnHeaders;	// headers visible?
			bool isVisible = false;

			// With one row per record, only VisibleColumns is searched. With multi-row records,
			// the column can also qualify through a column set, which is found by MappingName
			// rather than Name.
			if (tableDesc.RowsPerRecord == 1)
				isVisible = !(tableDesc.VisibleColumns.Find(column.Name) == -1);
			else 
				isVisible = tableDesc.ColumnSets.ContainsColumn(column.MappingName) || tableDesc.VisibleColumns.Find(column.Name) != -1;

			// show sample only if col header are visible
			if (colHeaders && isVisible != false   // column must be rendered in body
				|| tableDesc.GroupedColumns.IndexOf(column.Name) != -1 && this.ShowGroupDropArea)
				return true;
			return false;
		}

		/// <summary>
		/// Renders one hidden drag header for each qualifying column without a HeaderTemplate, but
		/// only for tables that allow dragging or sorting columns. It then recurses into every
		/// child relation, so nested tables get their own headers too.
		/// </summary>
		private void RenderDraggingHeaders(HtmlTextWriter writer, GridTable table)
		{
			int nNoRenderedHeaders = 0;

			if (table.TableDescriptor.TableOptions.AllowDragColumns ||
				table.TableDescriptor.TableOptions.AllowSortColumns)
			{
				for (int i=0; i<table.TableDescriptor.Columns.Count; i++)
				{
					GridColumnDescriptor column = table.TableDescriptor.Columns[i];
					if (IsVisibleOrInGroupDropArea(column, table) &&
						column.HeaderTemplate == null)
					{
						// Each header gets its own style. It is copied from the control style,
						// given the dragging back colour, and has all border settings cleared, so
						// changing one header never affects the others.
						TableItemStyle draggingHeaderStyle = new TableItemStyle();

						draggingHeaderStyle.CopyFrom(this.ControlStyle);
						// initialize draggingHeaderStyle
						draggingHeaderStyle.BackColor = this.DraggingHeaderBackColor;
						draggingHeaderStyle.BorderColor = System.Drawing.Color.Empty;
						draggingHeaderStyle.BorderStyle = BorderStyle.NotSet;
						draggingHeaderStyle.BorderWidth = Unit.Empty;
						
						RenderDraggingHeader(writer, table, column, draggingHeaderStyle);
						nNoRenderedHeaders++;
					}
				}
			}

			// Only Child relations are followed. The related table is looked up by relation name
			// in RelatedTables.
			foreach (RelationDescriptor rel in table.TableDescriptor.Relations)
			{
				if (rel.RelationKind == RelationKind.Child)
					RenderDraggingHeaders(writer, table.RelatedTables[rel.Name] as GridTable);
			}
		}

		private void RenderDraggingHeader(HtmlTextWriter writer, GridTable table, GridColumnDescriptor gcd, TableItemStyle draggingHeaderStyle)
		{
			// Header samples are gathered by AddSampleColHeaderCell while the hierarchy is built.
			// If a table has no entry, for example because its headers were never rendered,
			// nothing is emitted for it.
			Hashtable tableSample = this.headerSamples[table] as Hashtable;
			if (tableSample == null)
				return ;

			// The id is RenderID, a plus sign, and the drag-header key for this table and column,
			// so script can link a drag image to its source header.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.RenderID + "+" + Utils.GetDragHeaderKey(table, gcd));
			String cellId = this.RenderID + "+" + Utils.GetDragHeaderKey(table, gcd);

            Scripter.AddElementID(cellId);

            // Mouse and selection handlers are attached only while the grid is enabled. Hot-track
            // move and mouse-down handlers are added only for the flat style.
            if (Enabled)
            {
                Scripter.AddElementEvent(cellId, "onselectstart", "return false;", true);
                Scripter.AddStyleAttribute(cellId, "-moz-user-select", "none");

                Scripter.AddElementEvent(cellId, "onmouseout", "OnDragHeaderMouseOut(event)", false);
                Scripter.AddElementEvent(cellId, "onmouseup", "OnDragHeaderMouseUp(event)", false);
                if (this.HotTrack && this.FlatStyle && Enabled)
                {
                    Scripter.AddElementEvent(cellId, "onmousemove", "OnHeaderMouseMove(event, false, false, \"\", \"\")", false);
                    Scripter.AddElementEvent(cellId, "onmousedown", "OnDHMDown(event)", false);
                }
            }

            RenderUtils.AddHiddenElementAttributes(cellId, Scripter);
			// The sample cell is looked up by column name. If no sample exists, the handlers above
			// are still registered, but no div is rendered.
			TableCell tc = tableSample[gcd.Name] as TableCell;

			if (null != tc)
			{
				draggingHeaderStyle.AddAttributesToRender(writer);
				writer.RenderBeginTag(HtmlTextWriterTag.Div);

				for (int i=0; i<tc.Controls.Count; i++)
				{
					string backgroundColor = null;
					string borderColor = null;
					WebControl wc = tc.Controls[i] as WebControl;
					
					if (wc != null)
					{
                        // The background colour, and for the flat style the border colour, are
                        // read from the child's style and registered with the dragging colours
                        // before it renders. Afterwards they are registered again with the values
                        // read here, so the same controls in the visible header keep their normal
                        // colours.
                        backgroundColor = wc.Style["background-color"];
                        Scripter.AddElementID(wc.ClientID);
                        Scripter.AddStyleAttribute(wc.ClientID, "background-color", System.Drawing.ColorTranslator.ToHtml(DraggingHeaderBackColor));
						if (!this.DraggingHeaderBorderColor.IsEmpty && this.FlatStyle)
						{
                            borderColor = wc.Style["border-color"];
                            Scripter.AddStyleAttribute(wc.ClientID, "border-color", System.Drawing.ColorTranslator.ToHtml(DraggingHeaderBorderColor));
						}
					}
					

					CellButton cb = null;
					string cssClass = "";
					// For the 3D hot-track look, a header button's CssClass is switched to
					// RenderID plus "DH" only while it renders, then set back, so the real header
					// keeps its own class.
					if (!this.FlatStyle && this.HotTrack)
					{
						cb = tc.Controls[i] as CellButton;
						if (cb != null)
						{
							cssClass = cb.CssClass;
							cb.CssClass = this.RenderID + "DH";
						}
					}
					tc.Controls[i].RenderControl(writer);

					if (cb != null)
					{
						cb.CssClass = cssClass;
					}
					if (wc != null)
					{
                        Scripter.AddStyleAttribute(wc.ClientID, "background-color", backgroundColor);
                        if (!this.DraggingHeaderBorderColor.IsEmpty && this.FlatStyle)
                        {
                            Scripter.AddStyleAttribute(wc.ClientID, "border-color", borderColor);
                        }
					}
				}

				writer.RenderEndTag();
				writer.WriteLine();
			}
		}
        #region save headers for dragging bar
        /// <summary>
        /// Keeps the first cell seen for each table and column name. Later cells for the same
        /// column never replace it, and the hashtable for a table is created on first use.
        /// </summary>
        private void AddSampleColHeaderCell(GridTable table, GridColumnDescriptor gcd, TableCell cell)
        {
            if (this.headerSamples[table] == null)
                this.headerSamples[table] = new Hashtable();

            Hashtable tableSample = this.headerSamples[table] as Hashtable;

            if (tableSample[gcd.Name] == null)
                tableSample[gcd.Name] = cell;
        }
        #endregion

        #region ScrollerControl support
        /// <summary>
        /// CurrentRecord is checked first, so the CurrentFormEditMode call after it never reads the
        /// descriptor of a null record.
        /// </summary>
        private bool IsInFormEditMode()
        {
            return this.CurrentTable.CurrentRecord != null &&
                   this.IsEditing &&
                   CurrentFormEditMode() != TableEditMode.Normal;
        }

        /// <summary>
        /// Reads CurrentRecord without a null check. In CreateControlHierarchy it is reached only
        /// after IsInFormEditMode has returned true, which means a current record exists there.
        /// </summary>
        private bool IsInlineFormEditMode()
        {
            TableEditMode mode = CurrentFormEditMode();
            return mode == TableEditMode.UseInlineForm ||
                   mode == TableEditMode.UseInlineTemplateForm;
        }

        /// <summary>
        /// The edit mode and the two templates below come from the descriptor of the table that
        /// owns the current record, which may be a nested table rather than the top-level one.
        /// </summary>
        private TableEditMode CurrentFormEditMode()
        {
            return ((GridTableDescriptor)CurrentTable.CurrentRecord.ParentTableDescriptor).FormEditMode;
        }

        private ITemplate CurrentFormEditTemplate()
        {
            return ((GridTableDescriptor)this.CurrentTable.CurrentRecord.ParentTableDescriptor).FormModeTemplate;
        }

        private ITemplate CurrentInlineFormEditTemplate()
        {
            return ((GridTableDescriptor)this.CurrentTable.CurrentRecord.ParentTableDescriptor).InlineFormModeTemplate;
        }

        // creates controls that are available
        protected override void EnsureChildControls()
		{
			// Nothing is added beyond the base call, which builds the children if they are not
			// built yet.
			base.EnsureChildControls();							// make shure Control Hierarchy is created at this point
		}

		/// <summary>
		/// Children must exist early when the grid is editing or holds any template, since those
		/// controls have to be in place to receive posted values.
		/// </summary>
		private bool ShouldCreateChildrenOnLoad()
		{
			return this.IsEditing || AreTemplatesAvailable();
		}

		// if there are any templates defined, that might be marked as "X of Y"

		private bool AreTemplatesAvailable()
		{
			// Only the button template, the top-level descriptor, its direct child relations (one
			// level deep) and the button bars are checked.
			if (this.ButtonTemplate != null)
				return true;

			if (Table != null)
			{
				GridTableDescriptor tableDescriptor = Table.TableDescriptor;
				if (tableDescriptor.AreTemplatesAvailable())
					return true;

				// if any child table has templates attached, we have to build up a control hierarchy, so this is also a hint
				// to find out that we must build up the control hierachy before page load
				foreach (RelationDescriptor relationDescriptor in tableDescriptor.Relations)
				{
					GridRelationDescriptor gRelationDescriptor = (GridRelationDescriptor) relationDescriptor;
					if (gRelationDescriptor.RelationKind == RelationKind.Child &&
						gRelationDescriptor.ChildTableDescriptor.AreTemplatesAvailable())
						return true;
				}
			}

			foreach (ButtonBar buttonBar in (ArrayList)this.ButtonBars)
				if (buttonBar.AreTemplatesAvailable())
					return true;
			return false;
		}
		#endregion


		/// <summary>
		/// The order matters: control values are saved before the old controls are removed and
		/// restored into the new ones after they are built. Called in any other order, values typed
		/// into edit controls would be lost.
		/// </summary>
		public void RecreateControlHierarchy()
		{
			SaveControlValues();			
			ClearControlHierarchy();
			CreateControlHierarchy();
			UpdateControlValues();
		}

        /// <summary>
        /// Paging arguments are set only when the view can page. The start index comes from the
        /// 1-based CurrentPage: PageSize 10 and CurrentPage 3 give StartRowIndex 20.
        /// </summary>
        protected override DataSourceSelectArguments CreateDataSourceSelectArguments()
        {
            DataSourceSelectArguments args = new DataSourceSelectArguments();
            DataSourceView view = GetData();

            if (view.CanPage)
            {
                // When the total row count can be fetched, the page size limits the rows.
                // Otherwise MaximumRows is -1 while StartRowIndex is still set.
                if (view.CanRetrieveTotalRowCount)
                {
                    args.RetrieveTotalRowCount = true;
                    args.MaximumRows = PageSize;
                    if (TableDescriptor.SortedColumns.Count > 0)
                    {
                        // The sort expression joins the sorted columns in order and strips the
                        // trailing comma. Columns Name ascending and Amount descending give
                        // "Name,Amount DESC".
                        string sortExp = string.Empty;
                        foreach (SortColumnDescriptor col in TableDescriptor.SortedColumns)
                        {
                            sortExp += col.Name;
                            if (col.SortDirection == ListSortDirection.Descending)
                                sortExp += " DESC";
                            sortExp += ",";
                        }

                        args.SortExpression = sortExp.TrimEnd(',');
                    }
                }
                else
                    args.MaximumRows = -1;
                args.StartRowIndex = PageSize * (CurrentPage - 1);
            }

            return args;
        }

        public virtual void CreateControlHierarchy()
		{
            // The sort order is saved before the guard below, so every call refreshes the saved
            // copy that RestoreSortedColumn later applies.
            this.StoreSortedColumns();
            if (this.m_bControlsCreated)
                return ;

			// Use AutoFormat
			if (UseAutoFormat)
			{
				// With auto-format, CssClass comes from the chosen format. Its appearance is
				// copied wholesale at design time, and at runtime it is applied as a new
				// modification on top of the current appearance.
				GridAutoFormatSettingBase af = OwnAutoFormatImpl.GetCurrentAutoFormat();
				CssClass = af.BaseCssClass;
				if (DesignTime)
				{
					Appearance.InitializeFrom(af.Appearance);
				}
				else
					Appearance.ModifyAppearance(af.Appearance, Syncfusion.Styles.StyleModifyType.ApplyNew);
			}
            else if (DesignTime)
            {
                // take appearance from default layout
                GridTableOptionsStyleInfo.Reset();
				GridTableOptionsStyleInfo optionsStyle = GridTableOptionsStyleInfo.Default;
                Appearance.Reset();
            }
            
			// consider that there are LiveResources in the attributes... GridTableOptionsStyleInfo.ExpandedButton
			this.ResolveResourceFiles();

			// Sets the RenderID and the IDs of the RecordEngines
			EnsureEngineInit();

			// check CurrentElement
			EnsureCurrentElement();

			// recreate everthing else
			this._currentRow = null;
            // Per-build state is reset here, so rows, samples, table paths and edit cells from an
            // earlier build are not reused. The record engines must already be set up by
            // EnsureEngineInit.
            this.visibleSelectedRows.Clear();
            this.headerSamples.Clear();
            pic = null;

			// record engine objects must be created before this point
			htTablesByTdid.Clear();

			curFormEditCell = null;
			topLevelTable = null;
			nestedTableRendered = false;

			// Use our own flag to make sure we have not already created the control hierarchy.
			m_bControlsCreated = true;

			// The upper button-bar table is created, at most once, as soon as any visible bar sits
			// above the grid. It is added before the grid table, so it renders above it.
			for (int i=0; i<((ArrayList)this.ButtonBars).Count; i++)
			{
				if (((ButtonBar)((ArrayList)this.ButtonBars)[i]).Visible &&
					((ButtonBar)((ArrayList)this.ButtonBars)[i]).RelativePosition == RelativePosition.AboveGrid)
				{
					if (tableButtonBarUp == null)
					{
						tableButtonBarUp = new Table();
						this.Controls.Add(tableButtonBarUp);
					}
					break;
				}
			}

            // The normal table path is used unless the grid is in a non-inline form edit mode.
            // Inline form modes still render the full grid.
            if (this.IsInFormEditMode() == false ||
                this.IsInlineFormEditMode())
            {
                bool addTableToControlHierarchy = true;
                // When CreateWebTable makes a TableScroller, the table is parented under the
                // scroller only while its rows are built, and is detached again below. The
                // scroller already holds the table from its constructor.
                this.topLevelTable = CreateWebTable(Table.TopLevelGroup, false, out addTableToControlHierarchy, this.ClientID + "~OT~");
                this.topLevelTable.ID = this.ID + "~OT~";

                if (addTableToControlHierarchy == true)
                    this.Controls.Add(topLevelTable);
                else
                    this.tableScroller.Controls.Add(topLevelTable);

                if (this.ShowGroupDropArea == true)
                    InitializeGroupDropArea(topLevelTable, Table);

                EnsureCurrentElementVisible();
                InitHtmlTableFromGridTable(topLevelTable, Table, Table.TopLevelGroup, this.CurrentPage, PageSize);

                if (addTableToControlHierarchy == false)
                    this.tableScroller.Controls.Remove(topLevelTable);
            }
            else
            {
                // In full-form edit mode the grid shows a single cell holding the edit form for
                // the current record. CurrentRow is set to that record's position in its parent's
                // display elements.
                Record curRecord = CurrentTable.CurrentRecord;

                CurrentRow = new GridRow(curRecord, curRecord.ParentTable as GridTable, this, curRecord.ParentChildTable.DisplayElements.IndexOf(curRecord));                
                curFormEditCell = new GridFormEditCell(curRecord);
                topLevelTable = new Table();
                topLevelTable.Rows.Add(new TableRow());
                topLevelTable.Rows[0].Cells.Add(curFormEditCell);                
                this.Controls.Add(this.topLevelTable);
                
                ITemplate template = CurrentFormEditTemplate();
                // The form template is used only in UseTemplateForm mode and only when one is set.
                // Otherwise the default edit form is built.
                if (CurrentFormEditMode() == TableEditMode.UseTemplateForm && template != null)
                {
                    template.InstantiateIn(curFormEditCell);
                    curFormEditCell.DataBind();
                }
                else
                    InitDefaultEditModeForm();
            }

			// The lower table is created on the first visible bar of any position. Bars marked
			// BelowGrid go into it, and every other visible bar goes into the upper table.
			for(int j=0; j<((ArrayList)ButtonBars).Count; j++)
			{
				if (((ButtonBar)((ArrayList)ButtonBars)[j]).Visible)
				{
					if (tableButtonBarDown == null)
					{
						tableButtonBarDown = new Table();
						this.Controls.Add(tableButtonBarDown);
					}
					AddButtonBarRow(((ButtonBar)((ArrayList)ButtonBars)[j]).RelativePosition == RelativePosition.BelowGrid ? tableButtonBarDown : tableButtonBarUp, 
						((ButtonBar)((ArrayList)ButtonBars)[j]));
				}
			}
            SetPagingContainers();

			if (tableScroller != null)
			{

                // With a scroller, Firefox stretches the table to 100% in each dimension that the
                // grid sets. Other browsers get auto width and height.
                if (Page.Request.Browser.Browser == "Firefox")
                {
                    if (Width != Unit.Empty) 
                        topLevelTable.Width = Unit.Percentage(100);

                    if (Height != Unit.Empty) 
                        topLevelTable.Height = Unit.Percentage(100);
                }
                else
                {
                    topLevelTable.Style.Add("width", "auto");
                    topLevelTable.Style.Add("height", "auto");
                }

				// Nested tables turn off frozen rows and columns.
				if (nestedTableRendered)
				{
					tableScroller.FrozenCols = 0;
					tableScroller.FrozenRows = 0;
				}
				tableScroller.EnsureChildControls();
				tableScroller.ShouldRestoreScrollPosition = m_bShouldRestoreScrollPosition;

				// Scrolling to the current record happens only after the scroller's children
				// exist.
				if (this.EnsureCurrentRowVisibility)
					ScrollToCurrentRecord();
			}
			// The sort order saved at the start is put back, and BeforeRender is raised. Neither
			// step runs when the early-return guard skips the build.
			RestoreSortedColumn();
            OnBeforeRender(EventArgs.Empty);
		}

		/// <summary>
		/// Only the id is written, because the base attributes are not added here.
		/// </summary>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// id attribute is required by callbacks
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
		}

		private void RestoreSortedColumn()
		{
			// The saved sort columns are copied back into the descriptor's collection.
			this.TableDescriptor.SortedColumns.InitializeFrom(m_scdcStoredSortedColumns , false);
		}


		private void StoreSortedColumns()
		{
            m_scdcStoredSortedColumns = this.TableDescriptor.SortedColumns.Clone();
        }

		/// <summary>
		/// Sets the descriptor's sort columns to the empty collection.
		/// </summary>
		private void ClearSortedColumns()
		{
			TableDescriptor.SortedColumns.InitializeFrom(SortColumnDescriptorCollection.Empty, false);
		}
		
        protected virtual void OnBeforeRender(EventArgs e)
        {
            if (beforeRenderHandler != null)
                beforeRenderHandler(this, e);
        }

        #region MISC
		private void ScrollToCurrentRecord()
		{
			// Scrolls only on postbacks and callbacks. The row key is built from "TR", the row
			// level and the row key, in the same way as the row ids.
			if (this.CurrentRow != null)
            {
				if (Page.IsPostBack || Page.IsCallback)
				{
					// Setting of EnsureCurrentRowVisibility is useless if page has not been posted back or customCallback
					// took place because on first rendering is already visible
					string key = this.CreateElementId("TR", CurrentRow.Level, CurrentRow.GetKey());
					this.tableScroller.ScrollToRow(key);
				}
			}
		}
        #endregion

        #region HTML rendering

        /// <summary>
        /// Builds the HTML table for a group and registers its client attributes and events under
        /// tableID. For the top-level table at runtime, with Width or Height set, it also creates a
        /// TableScroller, adds it to Controls and reports through the out flag that the table
        /// itself must not be added.
        /// </summary>
        private Table CreateWebTable(ChildTable ctable, bool bIsChildTable, out bool addTableToControlHierarchy,string tableID)
        {
            ChildTable baseTable = ctable;
            Table dataTable = new TableWithColGroups(this);

            addTableToControlHierarchy = true;

            if ( this.DesignTime == false && 
                 bIsChildTable == false)
            {
                if (Width != Unit.Empty || Height != Unit.Empty)
                {
                    tableScroller = new TableScroller(dataTable, this.DesignTime);
                    if (!Height.IsEmpty)
                    {
                        tableScroller.Height = this.Height;
                        Scripter.AddStyleAttribute(tableID, "height", "100%");
                    }
                    if (!this.Width.IsEmpty)
                    {
                        tableScroller.Width = this.Width;
                        Scripter.AddStyleAttribute(tableID,  "width", "100%"); 
                    }
                    tableScroller.FrozenCols = FrozenColumns;
                    tableScroller.FrozenRows = FrozenRows;
                    tableScroller.ID = this.ID + "XXtablescrollerXX";
                    this.Controls.Add(tableScroller);
                    addTableToControlHierarchy = false;
                }
            }

            // Builds the path of relation names from the innermost table outward by prepending
            // each parent. For a table under relation Orders at the top level, this gives
            // TopGroupTag + "+" + "Orders".
            string tdId = string.Empty;
            while (ctable != null)
            {
                if (tdId == string.Empty)
                    tdId = GetRelationName(ctable);
                else
                    tdId = GetRelationName(ctable) + "+" + tdId;

                if (ctable.ParentNestedTable != null)
                    ctable = ctable.ParentNestedTable.ParentRecord.ParentChildTable;
                else
                    ctable = null;
            }

            Scripter.AddElementID(tableID);
            Scripter.AddElementAttribute(tableID, "tdid", tdId);
            if (this.AllowDragOnSelect)
            {
                Scripter.AddElementEvent(tableID, "onmousedown", "_sfSelectMgr.Register( this, 4, _sfGridSelectionManager.BeginDragging, "
					+ "_sfGridSelectionManager.DoDragging, _sfGridSelectionManager.StopDragging, null );", true);           //, 4 = SELECTLAYER_SELECTEDONLY
            }

            // Only the first ChildTable found for each path is kept, so later tables with the same
            // path do not replace it.
            if (htTablesByTdid[tdId] == null)
                htTablesByTdid[tdId] = baseTable;

			Scripter.AddStyleAttribute(tableID, "-moz-user-focus", "normal");	// Focus within div can be found	
			Scripter.AddStyleAttribute(tableID, "-moz-outline-style", "none");	// No outline on div

            if (this.BorderCollapse == global::Syncfusion.Web.UI.WebControls.Grid.Grouping.BorderCollapse.Separate)
            {
                Scripter.AddStyleAttribute(tableID, "border-collapse", "separate");
            }

            // The grid's style is applied only if it was created. Otherwise the table gets both
            // grid lines and zero padding and spacing.
            if (this.ControlStyleCreated)
            {
                dataTable.ApplyStyle(this.ControlStyle);

                if (this.UseAutoFormat)
                {
                    GridAutoFormatSettingBase currentAutoFormat = OwnAutoFormatImpl.GetCurrentAutoFormat();
                    dataTable.CssClass = currentAutoFormat.BaseCssClass;
                }
            }
            else
            {
                dataTable.GridLines = GridLines.Both;
                dataTable.CellPadding = 0;
                dataTable.CellSpacing = 0;
            }

            if (bIsChildTable)
                dataTable.Height = Unit.Empty;

            Scripter.AddElementAttribute(tableID, "tabindex", this.TabIndex.ToString());
            
            if (EnableRTL)
                Scripter.AddStyleAttribute(tableID, "direction", "rtl");
            else
                Scripter.AddStyleAttribute(tableID, "direction", "ltr");

			// Keyboard and focus handlers are attached only when the grid is enabled, and never at
			// design time or while printing.
			if (this.Enabled && !DesignTime && !m_bIsPrinting)
			{
                Scripter.AddElementAttribute(tableID, "hidefocus", "true");
                Scripter.AddElementEvent(tableID, "onkeydown", "OnGKeyDown(event);", false);
                Scripter.AddElementEvent(tableID, "onfocusin", "EG_OnFocusIn(event);", false);
                Scripter.AddElementEvent(tableID, "onfocusout", "EG_OnFocusOut(event);", false);
                Scripter.AddElementEvent(tableID, "onfocus", "EG_OnFocus(event);", false);
                Scripter.AddElementEvent(tableID, "onblur", "EG_OnBlur(event);", false);
			}

            return dataTable;
        }

        private string GetRelationName(ChildTable ctable)
        {
            if (ctable == Table.TopLevelGroup)
                return Utils.TopGroupTag;

            // The nested table's position among its parent record's NestedTables is used as the
            // index into the parent descriptor's Relations, so both lists must be in the same
            // order.
            int index = ctable.ParentNestedTable.ParentRecord.NestedTables.IndexOf(ctable.ParentNestedTable);
            return ctable.ParentNestedTable.ParentRecord.ParentTable.TableDescriptor.Relations[index].Name;
        }
        #endregion


		/// <summary>
		/// This method informs user about cases when grid binded to datatable with child records and
		/// moreover this datatable does not have records at all or has only child records but
		/// DataAdapter was not configured to obtain those child records.
		/// </summary>
		private bool AreRecordsFound(GridTable gTable)
		{
			// A grid with no filtered records still counts as having records when a pass-through
			// grouping result has children.
			if (gTable.GetFilteredRecordCount() > 0)
				return true;

			if (gTable.PassThroughGroupingResult != null)
				if (gTable.GetChildCount() > 0)
					return true;

			return false;
		}
	}
}
