// Stand-in for the grouping engine's event argument classes and delegates (Syncfusion.Grouping),
// plus FieldValueEventArgs (Syncfusion.Grid). The engine raises these through ITableEventsTarget.
using System;
using System.ComponentModel;

namespace Syncfusion.Grid
{
	/// <summary>Carries a field value that is read (QueryValue) or written (SaveValue) for a record.</summary>
	public class FieldValueEventArgs : EventArgs
	{
		private Syncfusion.Grouping.Record record;
		private Syncfusion.Grouping.FieldDescriptor field;
		private object value;
		private bool handled;

		public FieldValueEventArgs(Syncfusion.Grouping.Record record, Syncfusion.Grouping.FieldDescriptor field, object value)
		{
			this.record = record;
			this.field = field;
			this.value = value;
		}

		public Syncfusion.Grouping.Record Record { get { return record; } }
		public Syncfusion.Grouping.FieldDescriptor Field { get { return field; } }
		public object Value { get { return value; } set { this.value = value; } }
		public bool Handled { get { return handled; } set { handled = value; } }
	}
}

namespace Syncfusion.Grouping
{
	public delegate void FieldValueEventHandler(object sender, Syncfusion.Grid.FieldValueEventArgs e);
	public delegate void GroupEventHandler(object sender, GroupEventArgs e);
	public delegate void TableEventHandler(object sender, TableEventArgs e);
	public delegate void RecordEventHandler(object sender, RecordEventArgs e);
	public delegate void RecordChangedEventHandler(object sender, RecordChangedEventArgs e);
	public delegate void RecordValueChangedEventHandler(object sender, RecordValueChangedEventArgs e);
	public delegate void RecordValueChangingEventHandler(object sender, RecordValueChangingEventArgs e);
	public delegate void SelectedRecordsChangedEventHandler(object sender, SelectedRecordsChangedEventArgs e);
	public delegate void TableListChangedEventHandler(object sender, TableListChangedEventArgs e);
	public delegate void DisplayElementChangedEventHandler(object sender, DisplayElementChangedEventArgs e);
	public delegate void DisplayElementChangingEventHandler(object sender, DisplayElementChangingEventArgs e);
	public delegate void CurrentRecordContextChangeEventHandler(object sender, CurrentRecordContextChangeEventArgs e);
	public delegate void ExceptionRaisedEventHandler(object sender, ExceptionRaisedEventArgs e);
	public delegate void DescriptorPropertyChangedEventHandler(object sender, DescriptorPropertyChangedEventArgs e);

	/// <summary>An event about a table.</summary>
	public class TableEventArgs : EventArgs
	{
		private Table table;
		public TableEventArgs(Table table) { this.table = table; }
		public Table Table { get { return table; } }
	}

	/// <summary>An event about a group (expand/collapse, added, removing, summaries).</summary>
	public class GroupEventArgs : EventArgs
	{
		private Group group;
		private bool cancel;
		public GroupEventArgs(Group group) { this.group = group; }
		public Group Group { get { return group; } }
		public Table Table { get { return group != null ? group.ParentTable : null; } }
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}

	/// <summary>An event about a record (expand/collapse, delete).</summary>
	public class RecordEventArgs : EventArgs
	{
		private Record record;
		private bool cancel;
		public RecordEventArgs(Record record) { this.record = record; }
		public Record Record { get { return record; } }
		public Table Table { get { return record != null ? record.ParentTable : null; } }
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}

	/// <summary>A record of the source list was added, changed or removed.</summary>
	public class RecordChangedEventArgs : EventArgs
	{
		private ListChangedType action;
		private Record record;
		public RecordChangedEventArgs(ListChangedType action, Record record)
		{
			this.action = action;
			this.record = record;
		}
		public ListChangedType Action { get { return action; } }
		public Record Record { get { return record; } }
	}

	/// <summary>A field value of a record is about to change (Record.SetValue). Set Cancel to keep the old value.</summary>
	public class RecordValueChangingEventArgs : EventArgs
	{
		private Record record;
		private string column;
		private object oldValue;
		private object newValue;
		private bool cancel;
		public RecordValueChangingEventArgs(Record record, string column, object oldValue, object newValue)
		{
			this.record = record;
			this.column = column;
			this.oldValue = oldValue;
			this.newValue = newValue;
		}
		public Record Record { get { return record; } }
		public string Column { get { return column; } }
		public object OldValue { get { return oldValue; } }
		public object NewValue { get { return newValue; } set { newValue = value; } }
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}

	/// <summary>A field value of a record changed (Record.SetValue).</summary>
	public class RecordValueChangedEventArgs : EventArgs
	{
		private Record record;
		private string column;
		public RecordValueChangedEventArgs(Record record, string column)
		{
			this.record = record;
			this.column = column;
		}
		public Record Record { get { return record; } }
		public string Column { get { return column; } }
	}

	/// <summary>The selection of a table changes: a record was added to or removed from SelectedRecords, or it was cleared.</summary>
	public class SelectedRecordsChangedEventArgs : EventArgs
	{
		private Table table;
		private ListChangedType action;
		private SelectedRecord selectedRecord;
		public SelectedRecordsChangedEventArgs(Table table, ListChangedType action, SelectedRecord selectedRecord)
		{
			this.table = table;
			this.action = action;
			this.selectedRecord = selectedRecord;
		}
		public Table Table { get { return table; } }
		public ListChangedType Action { get { return action; } }
		public SelectedRecord SelectedRecord { get { return selectedRecord; } }
	}

	/// <summary>The source list of a table raised ListChanged.</summary>
	public class TableListChangedEventArgs : EventArgs
	{
		private Table table;
		private ListChangedEventArgs listChangedEventArgs;
		public TableListChangedEventArgs(Table table, ListChangedEventArgs e)
		{
			this.table = table;
			this.listChangedEventArgs = e;
		}
		public Table Table { get { return table; } }
		public ListChangedEventArgs ListChangedEventArgs { get { return listChangedEventArgs; } }
	}

	/// <summary>The list of display elements of a table is about to be rebuilt.</summary>
	public class DisplayElementChangingEventArgs : EventArgs
	{
		private Table table;
		private Element element;
		private bool cancel;
		public DisplayElementChangingEventArgs(Table table, Element element)
		{
			this.table = table;
			this.element = element;
		}
		public Table Table { get { return table; } }
		public Element Element { get { return element; } }
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}

	/// <summary>The list of display elements of a table was rebuilt.</summary>
	public class DisplayElementChangedEventArgs : EventArgs
	{
		private Table table;
		private Element element;
		public DisplayElementChangedEventArgs(Table table, Element element)
		{
			this.table = table;
			this.element = element;
		}
		public Table Table { get { return table; } }
		public Element Element { get { return element; } }
	}

	/// <summary>The current record is moving, has moved, or is being saved (Action). Set Cancel to stop the move or the save.</summary>
	public class CurrentRecordContextChangeEventArgs : EventArgs
	{
		private CurrentRecordAction action;
		private Table table;
		private Element element;
		private bool cancel;
		private bool canCancel;
		public CurrentRecordContextChangeEventArgs(CurrentRecordAction action, Table table, Element element, bool canCancel)
		{
			this.action = action;
			this.table = table;
			this.element = element;
			this.canCancel = canCancel;
		}
		public CurrentRecordAction Action { get { return action; } }
		public Table Table { get { return table; } }
		public Element Element { get { return element; } }
		public Record Record { get { return element != null ? element.ParentRecord : null; } }
		public bool CanCancel { get { return canCancel; } }
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}

	/// <summary>An exception happened inside an engine operation (the operation failed). A handler sets Cancel when it
	/// dealt with the error itself; otherwise the grid shows the message.</summary>
	public class ExceptionRaisedEventArgs : EventArgs
	{
		private Table table;
		private object context;
		private Exception exception;
		private bool cancel;
		public ExceptionRaisedEventArgs(Table table, object context, Exception exception)
		{
			this.table = table;
			this.context = context;
			this.exception = exception;
		}
		public Table Table { get { return table; } }
		public object Context { get { return context; } }
		public Exception Exception { get { return exception; } }
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}

	/// <summary>A property of a descriptor (or one of its collections) changed.</summary>
	public class DescriptorPropertyChangedEventArgs : EventArgs
	{
		private string propertyName;
		private object source;
		public DescriptorPropertyChangedEventArgs(string propertyName, object source)
		{
			this.propertyName = propertyName;
			this.source = source;
		}
		public string PropertyName { get { return propertyName; } }
		public object Source { get { return source; } }
	}

	/// <summary>Asks whether a record meets the filter criteria; Result holds the engine's answer and may be changed.</summary>
	public class QueryRecordMeetsFilterCriteriaEventArgs : EventArgs
	{
		private Record record;
		private bool result;
		public QueryRecordMeetsFilterCriteriaEventArgs(Record record, bool result)
		{
			this.record = record;
			this.result = result;
		}
		public Record Record { get { return record; } }
		public bool Result { get { return result; } set { result = value; } }
	}
}
