using System.ComponentModel;
using Syncfusion.Grouping;
using Syncfusion.ComponentModel;
using System.Xml.Serialization;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Holds all GridRecordRow objects of Record.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Each <see cref="Record"/> has a RecordRowsPart to keep all its <see cref="RecordRow"/> objects.
	/// </para>
	/// <para>
	/// Each <see cref="Group"/> has a RecordsDetails to keep all its child <see cref="Record"/> objects.
	/// </para>
	/// </remarks>
	public class GridRecordRowsPart : RecordRowsPart, IGridTableCellAppearanceSource
	{
		private GridTableCellAppearance appearance;

		/// <summary>
		/// Creates a new GridRecordRowsPart object that belongs to
		/// specified table <paramref name="parent"/> Record.
		/// </summary>
		/// <param name="parent">Parent <see cref="Record"/> instance.</param>
		public GridRecordRowsPart(Record parent) :
			base(parent)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (appearance != null)
				appearance.Dispose();
			appearance = null;

			base.Dispose(disposing);
		}

		[XmlIgnore]
		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridTableDescriptor ParentTableDescriptor
		{
			get{ return (GridTableDescriptor)base.ParentTableDescriptor; }
		}

		public new GridEngine Engine
		{
			get{ return (GridEngine)base.Engine; }
		}

		public new GridTable EngineTable
		{
			get{ return (GridTable)base.EngineTable; }
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 XmlIgnore]
		public new GridRecord ParentRecord
		{
			get{ return (GridRecord)base.ParentRecord; }
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 XmlIgnore]
		public new GridChildTable ParentChildTable
		{
			get{ return (GridChildTable)base.ParentChildTable; }
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 XmlIgnore]
		public new GridTable ParentTable
		{
			get { return (GridTable)base.ParentTable; }
			set { base.ParentTable = value; }
		}


		public GridTableCellAppearance GetBaseAppearance()
		{
			for (Element e = this.ParentElement; e != null; e = e.ParentElement)
			{
				if (e is IGridTableCellAppearanceSource && ((IGridTableCellAppearanceSource)e).ShouldSerializeAppearance())
					return ((IGridTableCellAppearanceSource)e).GetAppearance();
			}
			return null;
		}

		// IGridTableCellAppearanceSource

		/// <summary>
		/// Gets the table cell appearance information that specifies how the data records will render in the Grid
		/// if <see cref="Appearance"/> is not initialized.
		/// </summary>
		/// <remarks>
		/// Use <see cref="GetBaseAppearance()"/> to get this instance based on hierarchy.
		/// </remarks>
		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 XmlIgnore]
		public GridTableCellAppearance ReadOnlyAppearance
		{
			get
			{
				if (appearance == null)
					return GetBaseAppearance();
				return Appearance;
			}
		}

		/// <summary>
		/// Gets or sets the table cell appearance of this element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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
				if(value != null)
					Appearance.InitializeFrom(value);
				else
					ResetAppearance();
			}
		}

		/// <summary>
		/// This function is for designer serialization. Whether to serialize the Appearance	value or not.
		/// </summary>
		/// <returns>True if the property want to be serialized.</returns>
		public bool ShouldSerializeAppearance()
		{
			return (appearance != null && appearance.IsModified);
		}
		
		/// <summary>
		/// Resets the Appearance value to default value.
		/// </summary>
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
		}

		void IGridTableCellAppearanceSource.RaiseAppearanceChanging(GridTableCellStyleInfoChangedEventArgs e)
		{
		}
	}
}
