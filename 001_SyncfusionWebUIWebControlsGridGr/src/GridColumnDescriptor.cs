/*
 * A column of a grid table: which field it shows (MappingName), its name, header text, width,
 * whether it can be edited, sorted, grouped and filtered, its cell appearance and the templates
 * that replace its default cells. Columns live in GridTableDescriptor.Columns; the field they show
 * is looked up by MappingName in the table descriptor's fields.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Describes a column of a grid table.
	/// </summary>
	[TypeConverter(typeof(DescriptorBaseConverter))]
	public class GridColumnDescriptor : DescriptorBase, IGridTableCellAppearanceSource
	{
		/// <summary>Width of a column whose width was never set.</summary>
		public const int DefaultWidth = 100;

		private string name;
		private string mappingName;
		private string headerText;
		private bool readOnly;
		private int width = DefaultWidth;
		private bool allowFilter = true;
		private bool allowSort = true;
		private bool allowGroupByColumn = true;
		private int editFormColumnIndex;
		private GridTableCellAppearance appearance;
		private ITemplate itemTemplate;
		private ITemplate editItemTemplate;
		private ITemplate headerTemplate;
		private GridColumnDescriptorCollection collection;

		public GridColumnDescriptor()
		{
		}

		public GridColumnDescriptor(string name, string mappingName, string headerText)
		{
			this.name = name;
			this.mappingName = mappingName;
			this.headerText = headerText;
		}

		/// <summary>
		/// The name of the column; the mapping name when no name was given.
		/// </summary>
		public string Name
		{
			get { return name != null ? name : (mappingName != null ? mappingName : string.Empty); }
			set { name = value; }
		}

		/// <summary>
		/// The name of the field the column shows; the column name when no mapping name was given.
		/// </summary>
		public string MappingName
		{
			get { return mappingName != null ? mappingName : (name != null ? name : string.Empty); }
			set { mappingName = value; }
		}

		/// <summary>
		/// The text of the column header; the column name when no header text was given.
		/// </summary>
		public string HeaderText
		{
			get { return headerText != null ? headerText : Name; }
			set { headerText = value; }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		/// <summary>
		/// Width of the column in pixels.
		/// </summary>
		public int Width
		{
			get { return width; }
			set
			{
				if (width != value)
				{
					width = value;
					OnChanged("Width");
				}
			}
		}

		/// <summary>
		/// Sets the width without telling the table descriptor (e.g. when the width comes from the client).
		/// </summary>
		public void SetWidthInt(int value)
		{
			width = value;
		}

		/// <summary>
		/// Whether the column can be filtered; a column without a field of the table (unbound) has no values to filter.
		/// </summary>
		public bool AllowFilter
		{
			get { return allowFilter && (TableDescriptor == null || TableDescriptor.Fields.Count == 0 || FieldDescriptor != null); }
			set { allowFilter = value; }
		}

		public bool AllowSort
		{
			get { return allowSort; }
			set { allowSort = value; }
		}

		public bool AllowGroupByColumn
		{
			get { return allowGroupByColumn; }
			set { allowGroupByColumn = value; }
		}

		/// <summary>
		/// The column of the edit form the column's editor is placed in.
		/// </summary>
		public int EditFormColumnIndex
		{
			get { return editFormColumnIndex; }
			set { editFormColumnIndex = value; }
		}

		[Browsable(false), XmlIgnore, PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridCellTemplated))]
		public ITemplate ItemTemplate
		{
			get { return itemTemplate; }
			set { itemTemplate = value; }
		}

		[Browsable(false), XmlIgnore, PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridCellTemplated))]
		public ITemplate EditItemTemplate
		{
			get { return editItemTemplate; }
			set { editItemTemplate = value; }
		}

		[Browsable(false), XmlIgnore, PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridCellTemplated))]
		public ITemplate HeaderTemplate
		{
			get { return headerTemplate; }
			set { headerTemplate = value; }
		}

		public ITemplate GetItemTemplate()
		{
			return itemTemplate;
		}

		/// <summary>
		/// The template of the cell while its record is edited; the item template when there is none.
		/// </summary>
		public ITemplate GetEditItemTemplate()
		{
			return editItemTemplate != null ? editItemTemplate : itemTemplate;
		}

		public ITemplate GetHeaderTemplate()
		{
			return headerTemplate;
		}

		/// <summary>
		/// The position of the column in its collection (-1 when it is in none).
		/// </summary>
		[Browsable(false), XmlIgnore]
		public int index
		{
			get { return collection != null ? collection.IndexOf(this) : -1; }
		}

		/// <summary>
		/// The table descriptor whose Columns hold this column.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public GridTableDescriptor TableDescriptor
		{
			get { return collection != null ? collection.TableDescriptor : null; }
		}

		/// <summary>
		/// The field the column shows (null when the table has no field of that name).
		/// </summary>
		[Browsable(false), XmlIgnore]
		public FieldDescriptor FieldDescriptor
		{
			get
			{
				GridTableDescriptor td = TableDescriptor;
				if (td == null)
					return null;
				return td.Fields[MappingName];
			}
		}

		/// <summary>
		/// Puts the column in a collection (the designer's working copy of the columns).
		/// </summary>
		public void SetCollection(GridColumnDescriptorCollection collection)
		{
			this.collection = collection;
		}

		internal GridColumnDescriptorCollection Collection
		{
			get { return collection; }
		}

		public override string GetName()
		{
			return Name;
		}

		/// <summary>
		/// The appearance of the column's cells; it takes precedence over the table's appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public GridTableCellAppearance Appearance
		{
			get
			{
				if (appearance == null)
					appearance = new GridTableCellAppearance(this);
				return appearance;
			}
			set
			{
				if (value != null)
					Appearance.InitializeFrom(value);
				else
					ResetAppearance();
			}
		}

		/// <summary>
		/// The column's own appearance, or null when it was never touched.
		/// </summary>
		internal GridTableCellAppearance GetAppearanceIfCreated()
		{
			return appearance;
		}

		public bool ShouldSerializeAppearance()
		{
			return appearance != null && appearance.IsModified;
		}

		public void ResetAppearance()
		{
			if (appearance != null && appearance.IsModified)
				appearance.Reset();
		}

		GridTableCellAppearance IGridTableCellAppearanceSource.GetAppearance()
		{
			return Appearance;
		}

		void IGridTableCellAppearanceSource.RaiseAppearanceChanged(GridTableCellStyleInfoChangedEventArgs e)
		{
			OnChanged("Appearance");
		}

		void IGridTableCellAppearanceSource.RaiseAppearanceChanging(GridTableCellStyleInfoChangedEventArgs e)
		{
		}

		/// <summary>
		/// Creates a copy of the column (without its collection).
		/// </summary>
		public GridColumnDescriptor Clone()
		{
			GridColumnDescriptor cd = new GridColumnDescriptor();
			cd.name = name;
			cd.mappingName = mappingName;
			cd.headerText = headerText;
			cd.readOnly = readOnly;
			cd.width = width;
			cd.allowFilter = allowFilter;
			cd.allowSort = allowSort;
			cd.allowGroupByColumn = allowGroupByColumn;
			cd.editFormColumnIndex = editFormColumnIndex;
			cd.itemTemplate = itemTemplate;
			cd.editItemTemplate = editItemTemplate;
			cd.headerTemplate = headerTemplate;
			if (appearance != null && appearance.IsModified)
				cd.Appearance.InitializeFrom(appearance);
			return cd;
		}

		private void OnChanged(string propertyName)
		{
			GridTableDescriptor td = TableDescriptor;
			if (td != null)
				td.OnColumnChanged(this, propertyName);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
