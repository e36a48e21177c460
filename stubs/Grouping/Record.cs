// Stand-in for the grouping engine's Record, AddNewRecord, ChangedFieldInfo(Collection) (Syncfusion.Grouping): a record
// wraps one item of the bound list; values are read by field (property or column name) and written back to the
// item (DataRowView column / object property) between BeginEdit and EndEdit. EndEdit, add and delete go through the
// current record manager's IRecordUpdateHelper and raise the ITableEventsTarget events.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace Syncfusion.Grouping
{
	/// <summary>A record of a table: one item of the source list. Created through Engine.CreateRecord.</summary>
	public class Record : Element
	{
		internal object data;
		internal int sourceIndex = -1;
		private bool isExpanded;
		private NestedTableList nestedTables;
		internal bool isEditing;
		private Hashtable editSnapshot;
		private RecordRowsPart recordRowsPart;

		public Record(Table parentTable) : base(parentTable)
		{
		}

		/// <summary>Adds the record to a display list: itself, or its rows when its table shows a record in several
		/// rows (the rows are made again when that number changes).</summary>
		internal void AddDisplayElements(ElementList list)
		{
			int rowCount = ParentTable.GetRecordRowCount();
			if (rowCount < 2)
			{
				list.Add(this);
				return;
			}
			if (recordRowsPart == null)
				recordRowsPart = Engine.CreateRecordRowsPart(this);
			if (recordRowsPart.rows.Count != rowCount)
			{
				recordRowsPart.rows.Clear();
				for (int i = 0; i < rowCount; i++)
					recordRowsPart.rows.Add(Engine.CreateRecordRow(recordRowsPart));
			}
			foreach (Element row in recordRowsPart.rows)
				list.Add(row);
		}

		public override DisplayElementKind Kind { get { return DisplayElementKind.Record; } }

		/// <summary>The list item this record stands for.</summary>
		public override object GetData()
		{
			return data;
		}

		/// <summary>Position of the item in the source list.</summary>
		public int GetSourceIndex()
		{
			return sourceIndex;
		}

		public static Record GetParentRecord(Element element)
		{
			return element != null ? element.ParentRecord : null;
		}

		// Values

		/// <summary>Reads a field of the item.</summary>
		public virtual object GetValue(FieldDescriptor fieldDescriptor)
		{
			if (fieldDescriptor == null || data == null)
				return null;
			return fieldDescriptor.GetValue(data);
		}

		/// <summary>Reads a field of the item by field (or property/column) name.</summary>
		public object GetValue(string fieldName)
		{
			TableDescriptor td = ParentTableDescriptor;
			FieldDescriptor fd = td != null ? td.Fields[fieldName] : null;
			if (fd != null)
				return GetValue(fd);
			return data == null ? null : new FieldDescriptor(fieldName, fieldName).GetValue(data);
		}

		/// <summary>The value the list holds for a field (the grid's value cache overrides this).</summary>
		public virtual object GetOldValue(int fieldIndex)
		{
			TableDescriptor td = ParentTableDescriptor;
			return td != null && data != null ? td.Fields[fieldIndex].GetValue(data) : null;
		}

		public virtual void ResetValues()
		{
		}

		public virtual void EnsureValues()
		{
		}

		public virtual ChangedFieldInfoCollection CompareAndUpdateValues()
		{
			return null;
		}

		public virtual void UpdateValues(IEnumerable changedFields)
		{
		}

		/// <summary>Writes a field (begins editing if needed). Raises RecordValueChanging (cancelable) and RecordValueChanged.</summary>
		public virtual void SetValue(FieldDescriptor fieldDescriptor, object value)
		{
			if (!isEditing)
				BeginEdit();
			if (data == null)
				return;
			Engine engine = Engine;
			RecordValueChangingEventArgs e = new RecordValueChangingEventArgs(this, fieldDescriptor.Name, GetValue(fieldDescriptor), value);
			if (engine != null)
				engine.RaiseRecordValueChanging(e);
			if (e.Cancel)
				return;
			try
			{
				fieldDescriptor.SetValue(data, e.NewValue);
			}
			catch (Exception ex)
			{
				if (engine != null && engine.HandleException(ParentTable, this, ex))
					return;
				throw;
			}
			ResetValues();
			if (engine != null)
				engine.RaiseRecordValueChanged(new RecordValueChangedEventArgs(this, fieldDescriptor.Name));
		}

		public void SetValue(string fieldName, object value)
		{
			TableDescriptor td = ParentTableDescriptor;
			FieldDescriptor fd = td != null ? td.Fields[fieldName] : null;
			if (fd == null)
				fd = new FieldDescriptor(fieldName, fieldName);
			SetValue(fd, value);
		}

		// State

		public bool IsCurrent
		{
			get
			{
				Table t = ParentTable;
				return t != null && t.CurrentRecordManager.CurrentRecord == this;
			}
		}

		public bool IsEditing { get { return isEditing; } }

		public bool IsSelected()
		{
			Table t = ParentTable;
			return t != null && t.SelectedRecords.Contains(this);
		}

		public void SetSelected(bool selected)
		{
			Table t = ParentTable;
			if (t == null)
				return;
			if (selected)
				t.SelectedRecords.Add(this);
			else
				t.SelectedRecords.Remove(this);
		}

		/// <summary>Makes this record the current record of its table.</summary>
		public bool SetCurrent()
		{
			Table t = ParentTable;
			if (t == null)
				return false;
			t.CurrentElement = this;
			return t.CurrentRecord == this;
		}

		// Editing

		/// <summary>Starts editing: the item enters edit mode (DataRowView/IEditableObject) or its values are kept for CancelEdit.</summary>
		public virtual bool BeginEdit()
		{
			if (isEditing)
				return true;
			Table t = ParentTable;
			if (t != null)
				t.CurrentRecordManager.OnBeginEdit(this);
			if (data is DataRowView)
				((DataRowView)data).BeginEdit();
			else if (data is IEditableObject)
				((IEditableObject)data).BeginEdit();
			else if (data != null)
			{
				editSnapshot = new Hashtable();
				TableDescriptor td = ParentTableDescriptor;
				if (td != null)
					foreach (FieldDescriptor fd in td.Fields)
						if (fd.IsPropertyField() && !fd.GetPropertyDescriptor().IsReadOnly)
							editSnapshot[fd] = fd.GetValue(data);
			}
			isEditing = true;
			return true;
		}

		/// <summary>
		/// Ends editing and saves: raises CurrentRecordContextChange(Update) (cancelable), hands the item to the update
		/// helper (SaveRecord) and commits it to the list.
		/// </summary>
		public virtual bool EndEdit()
		{
			if (!isEditing)
				return true;
			Table t = ParentTable;
			Engine engine = Engine;
			if (engine != null)
			{
				CurrentRecordContextChangeEventArgs e = new CurrentRecordContextChangeEventArgs(CurrentRecordAction.Update, t, this, true);
				engine.RaiseCurrentRecordContextChange(e);
				if (e.Cancel)
					return false;
			}
			RecordChangedEventArgs changed = new RecordChangedEventArgs(ListChangedType.ItemChanged, this);
			if (engine != null)
				engine.RaiseSourceListRecordChanging(changed);
			try
			{
				IRecordUpdateHelper helper = t != null ? t.CurrentRecordManager.UpdateHelper : null;
				if (helper != null && helper.CanSaveRecord(data))
					helper.SaveRecord(data, t);
				if (data is DataRowView)
				{
					DataRowView drv = (DataRowView)data;
					if (drv.IsEdit)
						drv.EndEdit();
				}
				else if (data is IEditableObject)
					((IEditableObject)data).EndEdit();
			}
			catch (Exception ex)
			{
				if (engine != null && engine.HandleException(t, this, ex))
					return false;
				throw;
			}
			editSnapshot = null;
			isEditing = false;
			if (t != null)
			{
				t.CurrentRecordManager.OnEndEdit(this);
				t.OnRecordChanged(this);
			}
			if (engine != null)
				engine.RaiseSourceListRecordChanged(changed);
			return true;
		}

		/// <summary>Ends editing and restores the values the item had at BeginEdit.</summary>
		public virtual void CancelEdit()
		{
			if (!isEditing)
				return;
			if (data is DataRowView)
			{
				DataRowView drv = (DataRowView)data;
				if (drv.IsEdit)
					drv.CancelEdit();
			}
			else if (data is IEditableObject)
				((IEditableObject)data).CancelEdit();
			else if (editSnapshot != null)
			{
				foreach (DictionaryEntry de in editSnapshot)
					((FieldDescriptor)de.Key).SetValue(data, de.Value);
			}
			editSnapshot = null;
			isEditing = false;
			ResetValues();
			Table t = ParentTable;
			if (t != null)
			{
				t.CurrentRecordManager.OnEndEdit(this);
				t.OnRecordChanged(this);
			}
		}

		/// <summary>Deletes the record: RecordDeleting, the update helper's DeleteRecord (false keeps it), removal from the list, RecordDeleted.</summary>
		public virtual void Delete()
		{
			Table t = ParentTable;
			if (t == null)
				return;
			try
			{
				t.DeleteRecord(this);
			}
			catch (Exception ex)
			{
				if (!t.engine.HandleException(t, this, ex))
					throw;
			}
		}

		// Nested tables

		/// <summary>Shows the nested tables of the record's relations below it. Raises RecordExpanding/Expanded or Collapsing/Collapsed.</summary>
		public bool IsExpanded
		{
			get { return isExpanded; }
			set
			{
				if (value == isExpanded)
					return;
				Engine engine = Engine;
				RecordEventArgs e = new RecordEventArgs(this);
				if (engine != null)
				{
					if (value)
						engine.RaiseRecordExpanding(e);
					else
						engine.RaiseRecordCollapsing(e);
					if (e.Cancel)
						return;
				}
				isExpanded = value;
				Table t = ParentTable;
				if (t != null)
					t.OnExpandStateChanged(this);
				if (engine != null)
				{
					if (value)
						engine.RaiseRecordExpanded(new RecordEventArgs(this));
					else
						engine.RaiseRecordCollapsed(new RecordEventArgs(this));
				}
			}
		}

		public bool HasNestedTables { get { return NestedTables.Count > 0; } }

		/// <summary>One nested table per relation of the table (master-details, uniform child list).</summary>
		public NestedTableList NestedTables
		{
			get
			{
				if (nestedTables == null)
				{
					nestedTables = new NestedTableList();
					Table t = ParentTable;
					Engine engine = Engine;
					if (t != null && engine != null && !(this is AddNewRecord))
						foreach (RelationDescriptor rd in t.TableDescriptor.Relations)
							if (rd.RelationKind == RelationKind.RelatedMasterDetails || rd.RelationKind == RelationKind.UniformChildList)
								nestedTables.Add(engine.CreateNestedTable(this, rd));
				}
				return nestedTables;
			}
		}

		/// <summary>The child table with this record's related records for a relation.</summary>
		public ChildTable GetRelatedChildTable(RelationDescriptor rd)
		{
			foreach (NestedTable nt in NestedTables)
				if (nt.RelationDescriptor == rd || nt.RelationDescriptor.Name == rd.Name)
					return nt.ChildTable;
			Table related = ParentTable != null ? ParentTable.RelatedTables[rd.Name] : null;
			if (related == null)
				return null;
			object[] keys = new object[rd.RelationKeys.Count];
			for (int i = 0; i < keys.Length; i++)
				keys[i] = GetValue(rd.RelationKeys[i].ParentKeyFieldName);
			return related.AddChildTableIfNotExists(keys);
		}

		/// <summary>The record of the related table whose key field (matching parentKeyField) has the given value.</summary>
		public Record GetRelatedRecord(RelationDescriptor rd, FieldDescriptor parentKeyField, object value)
		{
			Table related = ParentTable != null ? ParentTable.RelatedTables[rd.Name] : null;
			if (related == null)
				return null;
			string childField = null;
			foreach (RelationKey key in rd.RelationKeys)
				if (parentKeyField == null || key.ParentKeyFieldName == parentKeyField.Name)
					childField = key.ChildKeyFieldName;
			if (childField == null)
				return null;
			foreach (Record r in related.Records)
				if (FilterEvaluator.Compare(r.GetValue(childField), FilterCompareOperator.Equals, value))
					return r;
			return null;
		}

		internal void ResetNestedTables()
		{
			nestedTables = null;
		}
	}

	/// <summary>
	/// The add-new record of a group: empty until BeginEdit creates a new item, kept apart from the list (a new row of a
	/// view of its own over a DataView's table, or a new instance of the item type); EndEdit adds it to the list (through
	/// the update helper's AddRecord).
	/// </summary>
	public class AddNewRecord : Record
	{
		public AddNewRecord(Table parentTable) : base(parentTable)
		{
		}

		public override DisplayElementKind Kind { get { return DisplayElementKind.AddNewRecord; } }

		public override bool BeginEdit()
		{
			if (isEditing)
				return true;
			Table t = ParentTable;
			if (t == null)
				return false;
			t.CurrentRecordManager.OnBeginEdit(this);
			try
			{
				data = t.CreateNewItem();
			}
			catch (Exception ex)
			{
				if (!t.engine.HandleException(t, this, ex))
					throw;
				data = null;
			}
			isEditing = data != null;
			if (!isEditing)
				t.CurrentRecordManager.OnEndEdit(this);
			return isEditing;
		}

		public override bool EndEdit()
		{
			if (!isEditing)
				return true;
			Table t = ParentTable;
			Engine engine = Engine;
			CurrentRecordContextChangeEventArgs e = new CurrentRecordContextChangeEventArgs(CurrentRecordAction.Update, t, this, true);
			engine.RaiseCurrentRecordContextChange(e);
			if (e.Cancel)
				return false;
			object item = data;
			try
			{
				t.CommitNewItem(item);
			}
			catch (Exception ex)
			{
				if (engine.HandleException(t, this, ex))
					return false;
				throw;
			}
			data = null;
			isEditing = false;
			t.CurrentRecordManager.OnEndEdit(this);
			return true;
		}

		public override void CancelEdit()
		{
			if (!isEditing)
				return;
			Table t = ParentTable;
			t.DiscardNewItem(data);
			data = null;
			isEditing = false;
			t.CurrentRecordManager.OnEndEdit(this);
			t.OnRecordChanged(this);
		}

		public override void Delete()
		{
			CancelEdit();
		}
	}

	/// <summary>A field whose value differs between the grid's value cache and the list.</summary>
	public class ChangedFieldInfo
	{
		private int fieldIndex = -1;
		private string name;
		private object newValue;
		private object oldValue;
		private bool hasValue;

		public ChangedFieldInfo(TableDescriptor tableDescriptor, string name, object newValue, object oldValue)
		{
			this.name = name;
			this.newValue = newValue;
			this.oldValue = oldValue;
			this.hasValue = true;
			if (tableDescriptor != null)
				fieldIndex = tableDescriptor.Fields.IndexOf(name);
		}

		public string Name { get { return name; } }
		public int FieldIndex { get { return fieldIndex; } }
		public bool HasValue { get { return hasValue && fieldIndex != -1; } }
		public object NewValue { get { return newValue; } }
		public object OldValue { get { return oldValue; } }
	}

	/// <summary>The changed fields of a record.</summary>
	public class ChangedFieldInfoCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();

		public int Count { get { return list.Count; } }
		public ChangedFieldInfo this[int index] { get { return (ChangedFieldInfo)list[index]; } }

		public void Add(ChangedFieldInfo info)
		{
			list.Add(info);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
