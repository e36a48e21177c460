/*
 * The grid's description of a table: the engine's TableDescriptor (fields, sorted, grouped and
 * primary key columns, record filters, relations, summary rows) plus the grid's columns, visible
 * columns, column sets, templates, edit form settings and options.
 *
 * Until the user changes Columns, they are made from the fields (one column per field, in field
 * order) whenever the fields are known; EnableOneTimePopulate makes them be made again from the
 * fields of a new data source. Once the user changes them (Clear, Add, ...) they are kept as given.
 *
 * The display columns of a row are: the row header (column 0), one indent column per grouped
 * column, one column for the expand buttons of nested tables when the table has master-details or
 * child list relations, then the visible columns, or with column sets the columns of their layout.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Xml.Serialization;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Describes a table of the grid: its columns and how they are shown.
	/// </summary>
	[ParseChildren(true), PersistChildren(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridTableDescriptor : TableDescriptor, IGridTableCellAppearanceSource
	{
		private GridColumnDescriptorCollection columns;
		private GridVisibleColumnDescriptorCollection visibleColumns;
		private GridColumnSetDescriptorCollection columnSets;
		private GridStackedHeaderRowDescriptorCollection stackedHeaderRows;
		private bool columnsModified;
		private bool populatePending = true;
		private int fieldsVersion = -1;
		private int itemPropertiesVersion;
		private GridTableCellAppearance appearance;
		private EditFormSettings editFormSettings;
		private bool allowFilter;
		private bool allowColumnResize = true;
		private string groupDropAreaCssClass = string.Empty;
		private string sortUpImage = string.Empty;
		private string sortDownImage = string.Empty;
		private ITemplate expandBtnTemplate;
		private ITemplate rowBtnTemplate;
		private ITemplate groupCaptionTemplate;
		private ITemplate formModeTemplate;
		private ITemplate inlineFormModeTemplate;

		public GridTableDescriptor()
		{
			columns = new GridColumnDescriptorCollection(this);
			visibleColumns = new GridVisibleColumnDescriptorCollection(this);
			columnSets = new GridColumnSetDescriptorCollection();
			stackedHeaderRows = new GridStackedHeaderRowDescriptorCollection(this);
			ItemPropertiesChanged += new EventHandler(OnItemPropertiesChanged);
		}

		/// <summary>
		/// The engine this descriptor belongs to.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public new GridEngine Engine
		{
			get { return base.Engine as GridEngine; }
		}

		/// <summary>
		/// The record filters; the XML schema (view state) holds them with the grid's filter and condition types.
		/// </summary>
		[XmlArrayItem(typeof(GridRecordFilterDescriptor)), XmlArrayItem(typeof(RecordFilterDescriptor))]
		public new RecordFilterDescriptorCollection RecordFilters
		{
			get { return base.RecordFilters; }
		}

		#region Columns

		/// <summary>
		/// The columns of the table.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridColumnDescriptorCollection Columns
		{
			get
			{
				EnsureColumns();
				return columns;
			}
		}

		/// <summary>
		/// The names of the columns shown, in display order.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridVisibleColumnDescriptorCollection VisibleColumns
		{
			get
			{
				EnsureColumns();
				return visibleColumns;
			}
		}

		/// <summary>
		/// Column sets that lay a record out over several rows (kept in the schema XML).
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridColumnSetDescriptorCollection ColumnSets
		{
			get { return columnSets; }
		}

		/// <summary>
		/// Rows of headers shown above the column headers, each header over the visible columns it names.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridStackedHeaderRowDescriptorCollection StackedHeaderRows
		{
			get { return stackedHeaderRows; }
		}

		internal void OnStackedHeaderRowsChanged()
		{
			OnDescriptorChanged("StackedHeaderRows");
		}

		/// <summary>
		/// Makes the columns from the fields when the user has not given columns and the fields changed.
		/// </summary>
		private void EnsureColumns()
		{
			if (columnsModified)
				return;
			if (!populatePending && fieldsVersion == itemPropertiesVersion)
				return;
			if (Fields.Count == 0)
				return;
			ArrayList made = new ArrayList();
			foreach (FieldDescriptor fd in Fields)
			{
				if (IsRelationField(fd))
					continue;
				GridColumnDescriptor cd = columns.FindByMappingName(fd.Name);
				if (cd == null)
					cd = new GridColumnDescriptor(fd.Name, fd.Name, null);
				made.Add(cd);
			}
			populatePending = false;
			fieldsVersion = itemPropertiesVersion;
			columns.InitializeSilently(made);
		}

		/// <summary>
		/// True for a field that holds related records (a DataSet relation, a child list) rather than a value.
		/// </summary>
		private bool IsRelationField(FieldDescriptor fd)
		{
			if (Relations.Contains(fd.Name))
				return true;
			Type type = fd.GetPropertyType();
			return type != typeof(string) && type != typeof(byte[]) && typeof(IEnumerable).IsAssignableFrom(type);
		}

		private void OnItemPropertiesChanged(object sender, EventArgs e)
		{
			itemPropertiesVersion++;
		}

		/// <summary>
		/// Lets the columns be made again from the fields (after the data source changed).
		/// </summary>
		public void EnableOneTimePopulate()
		{
			populatePending = true;
		}

		/// <summary>
		/// Replaces the columns (the designer's edited copy).
		/// </summary>
		public void SetColumnsCollection(GridColumnDescriptorCollection newColumns)
		{
			ArrayList items = new ArrayList();
			if (newColumns != null)
			{
				foreach (GridColumnDescriptor cd in newColumns)
					items.Add(cd);
			}
			columns.InitializeSilently(items);
			columnsModified = true;
			populatePending = false;
			OnDescriptorChanged("Columns");
		}

		/// <summary>
		/// Replaces the column sets (the designer's edited copy); null removes them.
		/// </summary>
		public void SetColumnSets(GridColumnSetDescriptorCollection newColumnSets)
		{
			columnSets = newColumnSets != null ? newColumnSets : new GridColumnSetDescriptorCollection();
			OnDescriptorChanged("ColumnSets");
		}

		internal void OnColumnsChanged(bool byUser)
		{
			if (!byUser)
				return;
			columnsModified = true;
			populatePending = false;
			OnDescriptorChanged("Columns");
		}

		internal void OnColumnRemoved(GridColumnDescriptor column)
		{
			visibleColumns.OnColumnRemoved(column.Name);
		}

		internal void OnColumnChanged(GridColumnDescriptor column, string propertyName)
		{
			GridEngine engine = Engine;
			if (engine != null)
				engine.IncrementVersion();
		}

		internal void OnVisibleColumnsChanged()
		{
			OnDescriptorChanged("VisibleColumns");
		}

		/// <summary>
		/// Number of display columns left of the visible columns: row header, group indents and the
		/// expand button column of nested tables.
		/// </summary>
		public int GetColumnIndentCount()
		{
			int count = 1 + GroupedColumns.Count;
			if (HasNestedTableRelations())
				count++;
			return count;
		}

		/// <summary>
		/// Number of display columns of a row.
		/// </summary>
		public int GetColCount()
		{
			GridColumnSpanDescriptor span;
			return GetColumnIndentCount() + (columnSets.Count > 0 ? LayOutColumnSets(-1, -1, out span) : VisibleColumns.Count);
		}

		/// <summary>
		/// With column sets, the column covering a cell of a record's layout (row in the record,
		/// column after the indent columns), with its range in the layout; null for none.
		/// </summary>
		internal GridColumnSpanDescriptor GetColumnSpanAt(int row, int col)
		{
			GridColumnSpanDescriptor span;
			LayOutColumnSets(row, col, out span);
			return span;
		}

		/// <summary>
		/// Lays out a record with column sets: the sets side by side (a span's Range.Top is its row
		/// in the record, Left and Width its columns in the set), then in the first row the visible
		/// columns that are in no set. Returns the number of columns; found is the span covering the
		/// cell (row, col) with its range in the layout.
		/// </summary>
		private int LayOutColumnSets(int row, int col, out GridColumnSpanDescriptor found)
		{
			found = null;
			int left = 0;
			foreach (GridColumnSetDescriptor cs in columnSets)
			{
				int width = 0;
				foreach (GridColumnSpanDescriptor span in cs.ColumnSpans)
				{
					GridRangeInfo range = span.Range;
					if (range.Contains(row, col - left))
						found = new GridColumnSpanDescriptor(span.Name, GridRangeInfo.Cells(range.Top, left + range.Left, range.Bottom, left + range.Right));
					width = Math.Max(width, range.Right + 1);
				}
				left += width;
			}
			foreach (GridVisibleColumnDescriptor vc in VisibleColumns)
			{
				if (Columns[vc.Name] == null || columnSets.ContainsColumn(Columns[vc.Name].MappingName))
					continue;
				if (row == 0 && col == left)
					found = new GridColumnSpanDescriptor(Columns[vc.Name].MappingName, GridRangeInfo.Cell(0, left));
				left++;
			}
			return left;
		}

		/// <summary>
		/// True when records show nested tables (a master-details or child list relation).
		/// </summary>
		internal bool HasNestedTableRelations()
		{
			foreach (RelationDescriptor rd in Relations)
			{
				if (rd.RelationKind == RelationKind.RelatedMasterDetails || rd.RelationKind == RelationKind.UniformChildList)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The column shown in a visible column position (null when there is none or it names a column set).
		/// </summary>
		internal GridColumnDescriptor GetVisibleColumn(int visibleIndex)
		{
			GridVisibleColumnDescriptorCollection vc = VisibleColumns;
			if (visibleIndex < 0 || visibleIndex >= vc.Count)
				return null;
			return Columns[vc[visibleIndex].Name];
		}

		/// <summary>
		/// Number of rows a record takes (more than one with column sets).
		/// </summary>
		[Browsable(false), XmlIgnore]
		public int RowsPerRecord
		{
			get
			{
				int rows = 1;
				foreach (GridColumnSetDescriptor cs in columnSets)
				{
					if (cs.RowCount > rows)
						rows = cs.RowCount;
				}
				return rows;
			}
		}

		#endregion

		#region Related descriptors and options

		/// <summary>
		/// The relation whose child this descriptor is (null for the main table).
		/// </summary>
		[Browsable(false), XmlIgnore]
		public new GridRelationDescriptor ParentRelation
		{
			get { return base.ParentRelation as GridRelationDescriptor; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new GridSummaryRowDescriptorCollection SummaryRows
		{
			get { return (GridSummaryRowDescriptorCollection)base.SummaryRows; }
		}

		protected override SummaryRowDescriptorCollection CreateSummaryRowDescriptorCollection()
		{
			return new GridSummaryRowDescriptorCollection();
		}

		/// <summary>
		/// Table-wide options (the engine's).
		/// </summary>
		[Browsable(false), XmlIgnore]
		public GridTableOptionsStyleInfo TableOptions
		{
			get
			{
				GridEngine engine = Engine;
				return engine != null ? engine.TableOptions : GridTableOptionsStyleInfo.Default;
			}
		}

		/// <summary>
		/// Options of the table's top-level group: the engine's top-level options for the main table,
		/// its nested table options for a related table.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public GridGroupOptionsStyleInfo TopLevelGroupOptions
		{
			get
			{
				GridEngine engine = Engine;
				if (engine == null)
					return new GridGroupOptionsStyleInfo();
				return ParentRelation == null ? engine.TopLevelGroupOptions : engine.NestedTableGroupOptions;
			}
		}

		/// <summary>
		/// The appearance of the table's cells; it takes precedence over the engine's appearance.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridTableCellAppearance Appearance
		{
			get
			{
				if (appearance == null)
					appearance = new GridTableCellAppearance(this);
				return appearance;
			}
			set { Appearance.InitializeFrom(value); }
		}

		internal GridTableCellAppearance GetAppearanceIfCreated()
		{
			return appearance;
		}

		public bool ShouldSerializeAppearance()
		{
			return appearance != null && appearance.IsModified;
		}

		GridTableCellAppearance IGridTableCellAppearanceSource.GetAppearance()
		{
			return Appearance;
		}

		void IGridTableCellAppearanceSource.RaiseAppearanceChanged(GridTableCellStyleInfoChangedEventArgs e)
		{
			GridEngine engine = Engine;
			if (engine != null)
				engine.IncrementVersion();
		}

		void IGridTableCellAppearanceSource.RaiseAppearanceChanging(GridTableCellStyleInfoChangedEventArgs e)
		{
		}

		#endregion

		#region Behaviour

		/// <summary>
		/// Whether the filter bar is shown and records can be filtered from it (default false).
		/// </summary>
		[DefaultValue(false)]
		public bool AllowFilter
		{
			get { return allowFilter; }
			set
			{
				if (allowFilter != value)
				{
					allowFilter = value;
					OnDescriptorChanged("AllowFilter");
				}
			}
		}

		[DefaultValue(true)]
		public bool AllowColumnResize
		{
			get { return allowColumnResize; }
			set { allowColumnResize = value; }
		}

		[XmlIgnore, PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditFormSettings EditFormSettings
		{
			get
			{
				if (editFormSettings == null)
					editFormSettings = new EditFormSettings();
				return editFormSettings;
			}
		}

		/// <summary>
		/// How a record is edited (the edit form settings' mode).
		/// </summary>
		[Browsable(false), XmlIgnore]
		public TableEditMode FormEditMode
		{
			get { return EditFormSettings.FormEditMode; }
			set { EditFormSettings.FormEditMode = value; }
		}

		[DefaultValue("")]
		public string GroupDropAreaCssClass
		{
			get { return groupDropAreaCssClass; }
			set { groupDropAreaCssClass = value != null ? value : string.Empty; }
		}

		[DefaultValue("")]
		public string SortUpImage
		{
			get { return sortUpImage; }
			set { sortUpImage = value != null ? value : string.Empty; }
		}

		[DefaultValue("")]
		public string SortDownImage
		{
			get { return sortDownImage; }
			set { sortDownImage = value != null ? value : string.Empty; }
		}

		#endregion

		#region Templates

		[XmlIgnore, Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridCellTemplated))]
		public ITemplate ExpandBtnTemplate
		{
			get { return expandBtnTemplate; }
			set { expandBtnTemplate = value; }
		}

		[XmlIgnore, Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridCellTemplated))]
		public ITemplate RowBtnTemplate
		{
			get { return rowBtnTemplate; }
			set { rowBtnTemplate = value; }
		}

		[XmlIgnore, Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridCellTemplated))]
		public ITemplate GroupCaptionTemplate
		{
			get { return groupCaptionTemplate; }
			set { groupCaptionTemplate = value; }
		}

		[XmlIgnore, Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridFormEditCell))]
		public ITemplate FormModeTemplate
		{
			get { return formModeTemplate; }
			set { formModeTemplate = value; }
		}

		[XmlIgnore, Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridFormEditCell))]
		public ITemplate InlineFormModeTemplate
		{
			get { return inlineFormModeTemplate; }
			set { inlineFormModeTemplate = value; }
		}

		/// <summary>
		/// True when a template of the table or of one of its columns replaces default cells.
		/// </summary>
		public override bool AreTemplatesAvailable()
		{
			if (expandBtnTemplate != null || rowBtnTemplate != null || groupCaptionTemplate != null
				|| formModeTemplate != null || inlineFormModeTemplate != null)
				return true;
			foreach (GridColumnDescriptor cd in columns)
			{
				if (cd.ItemTemplate != null || cd.EditItemTemplate != null || cd.HeaderTemplate != null)
					return true;
			}
			foreach (GridSummaryRowDescriptor srd in SummaryRows)
			{
				if (srd.TitleTemplate != null)
					return true;
				foreach (GridSummaryColumnDescriptor scd in srd.SummaryColumns)
				{
					if (scd.DisplayTemplate != null)
						return true;
				}
			}
			return false;
		}

		#endregion

		/// <summary>
		/// Clears sort, group and filter settings and the user's columns; the columns are made from the fields again.
		/// </summary>
		public override void ResetTableDescriptor()
		{
			columnsModified = false;
			populatePending = true;
			columns.InitializeSilently(new ArrayList());
			visibleColumns = new GridVisibleColumnDescriptorCollection(this);
			columnSets = new GridColumnSetDescriptorCollection();
			base.ResetTableDescriptor();
		}
	}
}
