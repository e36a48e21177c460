/*
 * The grid's grouping engine: the engine of Syncfusion.Grouping (bound data, table descriptor,
 * table, categorization, events) creating the grid's kinds of descriptors, tables, groups, records
 * and rows, plus what the grid needs around it: the cell appearance, base styles and the table and
 * group options, the grid control it belongs to, and the QueryCellStyleInfo event raised for every
 * cell style a GridTable builds. Version increases whenever appearance or options change, so cached
 * base styles know when to rebuild.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Syncfusion.Grouping;
using Syncfusion.Styles;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The engine behind a <see cref="GridGroupingControl"/>.
	/// </summary>
	public class GridEngine : Engine
	{
		private GridGroupingControl parentControl;
		private GridTableCellAppearance appearance;
		private GridTableBaseStyleCollection baseStyles;
		private GridTableOptionsStyleInfo tableOptions;
		private GridGroupOptionsStyleInfo topLevelGroupOptions;
		private GridGroupOptionsStyleInfo childGroupOptions;
		private GridGroupOptionsStyleInfo nestedTableGroupOptions;
		private int version;
		private GridTable mainTable;

		/// <summary>
		/// Default caption of sub-groups: the grouped column, the group's value and its record count.
		/// </summary>
		internal const string DefaultChildGroupCaptionText = "{CategoryName}: {Category} - {RecordCount} Items";

		public GridEngine()
		{
		}

		/// <summary>
		/// Reads an engine written with an XmlSerializer for GridEngine.
		/// </summary>
		public static GridEngine CreateFromXml(XmlReader xr)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(GridEngine));
			return (GridEngine)serializer.Deserialize(xr);
		}

		/// <summary>
		/// Occurs for every cell style a table of this engine builds; handlers may change the style.
		/// </summary>
		public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo;

		internal void RaiseQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
		{
			if (QueryCellStyleInfo != null)
				QueryCellStyleInfo(sender, e);
		}

		/// <summary>
		/// The grid control the engine belongs to.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public GridGroupingControl ParentControl
		{
			get { return parentControl; }
		}

		/// <summary>
		/// Makes the grid control the owner of the engine and the receiver of its events.
		/// </summary>
		public void SetParentControl(GridGroupingControl control)
		{
			parentControl = control;
			TableEventsTarget = control;
			IncrementVersion();
		}

		/// <summary>
		/// Increases on every change of appearance, base styles or options.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public int Version
		{
			get { return version; }
		}

		private GridTableDescriptor schemaTableDescriptor;

		internal void IncrementVersion()
		{
			version++;
		}

		[XmlIgnore, Browsable(false)]
		public new GridTableDescriptor TableDescriptor
		{
			get { return (GridTableDescriptor)base.TableDescriptor; }
		}

		/// <summary>
		/// The table descriptor as the XML schema holds it (WriteXmlSchema, view state); InitializeFrom takes it over.
		/// </summary>
		[XmlElement("TableDescriptor"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public GridTableDescriptor SchemaTableDescriptor
		{
			get { return schemaTableDescriptor != null ? schemaTableDescriptor : TableDescriptor; }
			set { schemaTableDescriptor = value; }
		}

		[XmlIgnore, Browsable(false)]
		public new GridTable Table
		{
			get { return (GridTable)base.Table; }
		}

		#region Appearance and options

		[XmlIgnore]
		public GridTableCellAppearance Appearance
		{
			get
			{
				if (appearance == null)
				{
					appearance = new GridTableCellAppearance();
					appearance.Changed += new GridTableCellStyleInfoChangedEventHandler(Appearance_Changed);
				}
				return appearance;
			}
		}

		[XmlIgnore]
		public GridTableBaseStyleCollection BaseStyles
		{
			get
			{
				if (baseStyles == null)
					baseStyles = new GridTableBaseStyleCollection();
				return baseStyles;
			}
		}

		public bool ShouldSerializeBaseStyles()
		{
			return baseStyles != null && baseStyles.Count > 0;
		}

		public void ResetBaseStyles()
		{
			if (baseStyles != null)
				baseStyles.Clear();
			IncrementVersion();
		}

		[XmlIgnore]
		public GridTableOptionsStyleInfo TableOptions
		{
			get
			{
				if (tableOptions == null)
					tableOptions = NewOptions(new GridTableOptionsStyleInfo());
				return tableOptions;
			}
		}

		[XmlIgnore]
		public GridGroupOptionsStyleInfo TopLevelGroupOptions
		{
			get
			{
				if (topLevelGroupOptions == null)
					topLevelGroupOptions = NewOptions(new GridGroupOptionsStyleInfo());
				return topLevelGroupOptions;
			}
		}

		[XmlIgnore]
		public GridGroupOptionsStyleInfo ChildGroupOptions
		{
			get
			{
				if (childGroupOptions == null)
				{
					childGroupOptions = new GridGroupOptionsStyleInfo();
					childGroupOptions.CaptionText = DefaultChildGroupCaptionText;
					childGroupOptions = NewOptions(childGroupOptions);
				}
				return childGroupOptions;
			}
		}

		[XmlIgnore]
		public GridGroupOptionsStyleInfo NestedTableGroupOptions
		{
			get
			{
				if (nestedTableGroupOptions == null)
					nestedTableGroupOptions = NewOptions(new GridGroupOptionsStyleInfo());
				return nestedTableGroupOptions;
			}
		}

		private T NewOptions<T>(T options) where T : StyleInfoBase
		{
			options.Changed += new StyleChangedEventHandler(Options_Changed);
			return options;
		}

		/// <summary>
		/// An option changed: the tables show their elements anew, unless only a caption text
		/// changed (captions are read when shown) or the table does not exist yet.
		/// </summary>
		private void Options_Changed(object sender, StyleChangedEventArgs e)
		{
			IncrementVersion();
			if (e.Property != null && e.Property.PropertyName == "CaptionText")
				return;
			ClearDisplayCaches();
		}

		private void Appearance_Changed(object sender, GridTableCellStyleInfoChangedEventArgs e)
		{
			IncrementVersion();
		}

		/// <summary>
		/// Makes the tables build their display elements again (an option changed what is shown).
		/// </summary>
		private void ClearDisplayCaches()
		{
			if (mainTable != null)
				ClearDisplayCaches(mainTable);
		}

		private static void ClearDisplayCaches(GridTable table)
		{
			table.ClearCollectionCaches();
			foreach (Table related in table.RelatedTables)
			{
				GridTable gt = related as GridTable;
				if (gt != null)
					ClearDisplayCaches(gt);
			}
		}

		#endregion

		/// <summary>
		/// Takes over the data source, settings, appearance and options of another engine.
		/// </summary>
		public override void InitializeFrom(Engine other)
		{
			base.InitializeFrom(other);
			GridEngine otherEngine = other as GridEngine;
			if (otherEngine == null || otherEngine == this)
				return;
			if (otherEngine.appearance != null)
				Appearance.InitializeFrom(otherEngine.appearance);
			if (otherEngine.baseStyles != null)
			{
				BaseStyles.Clear();
				foreach (GridTableBaseStyle bs in otherEngine.baseStyles)
					BaseStyles.Add(bs);
			}
			if (otherEngine.tableOptions != null)
				TableOptions.CopyFrom(otherEngine.tableOptions);
			if (otherEngine.topLevelGroupOptions != null)
				TopLevelGroupOptions.CopyFrom(otherEngine.topLevelGroupOptions);
			if (otherEngine.childGroupOptions != null)
				ChildGroupOptions.CopyFrom(otherEngine.childGroupOptions);
			if (otherEngine.nestedTableGroupOptions != null)
				NestedTableGroupOptions.CopyFrom(otherEngine.nestedTableGroupOptions);
			if (otherEngine.schemaTableDescriptor != null && otherEngine.schemaTableDescriptor.Columns.Count > 0)
			{
				GridTableDescriptor from = otherEngine.schemaTableDescriptor;
				GridTableDescriptor td = TableDescriptor;
				// the columns of the schema, keeping the templates the page gave them before, and the appearances the schema does not set
				ArrayList columns = new ArrayList();
				foreach (GridColumnDescriptor cd in from.Columns)
				{
					GridColumnDescriptor copy = cd.Clone();
					GridColumnDescriptor live = td.Columns[cd.Name];
					if (live != null)
					{
						copy.ItemTemplate = live.ItemTemplate;
						copy.EditItemTemplate = live.EditItemTemplate;
						copy.HeaderTemplate = live.HeaderTemplate;
						if (live.ShouldSerializeAppearance())
							copy.Appearance.ModifyAppearance(live.Appearance, StyleModifyType.ApplyNew);
					}
					columns.Add(copy);
				}
				td.Columns.Clear();
				foreach (GridColumnDescriptor cd in columns)
					td.Columns.Add(cd);
				td.VisibleColumns.Clear();
				foreach (GridVisibleColumnDescriptor vc in from.VisibleColumns)
					td.VisibleColumns.Add(vc.Name);
				// the summary rows of the schema that the page has not declared again (markup, with its templates)
				ArrayList summaryRows = new ArrayList(from.SummaryRows);
				foreach (GridSummaryRowDescriptor row in td.SummaryRows)
				{
					foreach (GridSummaryRowDescriptor saved in from.SummaryRows)
					{
						if (saved.Name == row.Name)
							summaryRows.Remove(saved);
					}
				}
				foreach (GridSummaryRowDescriptor row in summaryRows)
					td.SummaryRows.Add(row);
				td.InitializeFrom(from);
				td.Appearance.ModifyAppearance(from.GetAppearanceIfCreated(), StyleModifyType.Override);
				td.AllowFilter = from.AllowFilter;
				td.AllowColumnResize = from.AllowColumnResize;
				td.StackedHeaderRows.Clear();
				foreach (GridStackedHeaderRowDescriptor row in from.StackedHeaderRows)
					td.StackedHeaderRows.Add(row);
				td.ColumnSets.Clear();
				foreach (GridColumnSetDescriptor cs in from.ColumnSets)
					td.ColumnSets.Add(cs);
			}
			IncrementVersion();
		}

		#region Factories

		public override TableDescriptor CreateTableDescriptor()
		{
			return new GridTableDescriptor();
		}

		public override Table CreateTable(TableDescriptor tableDescriptor, Table relationParentTable)
		{
			GridTable table = new GridTable(this, tableDescriptor, relationParentTable);
			if (relationParentTable == null)
				mainTable = table;
			return table;
		}

		public override RelationDescriptor CreateRelationDescriptor()
		{
			return new GridRelationDescriptor();
		}

		public override ChildTable CreateChildTable(Element parent)
		{
			return new GridChildTable(parent);
		}

		public override Group CreateGroup(Section parent)
		{
			return new GridGroup(parent);
		}

		public override Record CreateRecord(Table table)
		{
			return new GridRecord(table);
		}

		public override Record CreateAddNewRecord(Table table)
		{
			return new GridAddNewRecord(table);
		}

		public override RecordRowsPart CreateRecordRowsPart(Record parent)
		{
			return new GridRecordRowsPart(parent);
		}

		public override RecordRow CreateRecordRow(RecordRowsPart parent)
		{
			return new GridRecordRow(parent);
		}

		public override NestedTable CreateNestedTable(Record parent, RelationDescriptor relation)
		{
			return new GridNestedTable(parent, relation);
		}

		public override CaptionSection CreateCaptionSection(Group parent)
		{
			return new GridCaptionSection(parent);
		}

		public override CaptionRow CreateCaptionRow(CaptionSection parent)
		{
			return new GridCaptionRow(parent);
		}

		/// <summary>
		/// The rows of a column header section: the stacked header rows first (as many as
		/// GridTable.GetColumnHeaderRowCount counts), then a column header row per row of a record.
		/// </summary>
		public override ColumnHeaderRow CreateColumnHeaderRow(ColumnHeaderSection parent)
		{
			int index = parent.RowElements.Count;
			if (index < parent.ParentTable.GetColumnHeaderRowCount(parent.ParentGroup) - parent.ParentTable.GetRecordRowCount())
				return new GridStackedHeaderRow(parent, ((GridTableDescriptor)parent.ParentTableDescriptor).StackedHeaderRows[index]);
			return new GridColumnHeaderRow(parent);
		}

		public override AddNewRecordSection CreateAddNewRecordSection(Group parent)
		{
			return new GridAddNewRecordSection(parent);
		}

		public override RecordsDetails CreateRecordsDetails(Group parent)
		{
			return new GridRecordsDetails(parent);
		}

		public override SummaryRow CreateSummaryRow(SummarySection parent, SummaryRowDescriptor summaryRowDescriptor)
		{
			return new GridSummaryRow(parent, summaryRowDescriptor);
		}

		#endregion
	}
}
