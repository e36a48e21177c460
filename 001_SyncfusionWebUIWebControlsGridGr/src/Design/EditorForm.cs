/*
 * Runs the column editor dialog on a working copy of a grid's columns. Assigning GridControl
 * clones TableDescriptor.Columns into m_columnsArray and fills the list view with one row per
 * column, showing its index and cell type. Adding, editing, removing and moving rows change the
 * list and the copied collection together, so a row's position matches its column's index in the
 * collection. Column sets are edited separately in a CollectionEditor and held in a
 * PropertyValueSetter. Nothing reaches the grid until SaveChanges copies both back and refreshes
 * the designer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Web;
using Syncfusion.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using CollectionEditor = System.ComponentModel.Design.CollectionEditor;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Web.UI;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Designers;
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Design
{
    public partial class EditorForm : Form
    {
		#region Constants
			private const string m_cBitmapNamespace = "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Images.";
			private const string m_cUpImage = "hintarrowup.gif";
			private const string m_cDownImage = "hintarrowdown.gif";
		#endregion

		#region Fields
			private GridGroupingControl m_gridControl;
			/// <summary>
			/// Working copy of the grid's columns: replaced by a clone in LoadData and written back
			/// only by SaveChanges.
			/// </summary>
			private GridColumnDescriptorCollection m_columnsArray;
			private ArrayList m_columnSets;
			private bool m_bGridFilterEnabled;
			/// <summary>
			/// Holds the column-set collection being edited, with its descriptor and owning object;
			/// LoadData puts a copy of the grid's column sets in PropertyValue.
			/// </summary>
			private PropertyValueSetter m_columnSetsSetter;
		#endregion
		
		#region Ctor
    		public EditorForm()
    		{
    			// Must run first, because InitializeData and LoadImages use the controls it
    			// creates.
    			this.InitializeComponent();
    			this.InitializeData();
    			this.LoadImages();
    			this.m_columnsArray = new GridColumnDescriptorCollection();
    			this.m_columnSets = new ArrayList();
    			this.m_columnSetsSetter = new PropertyValueSetter();
    		} 
		#endregion

		#region Props
			internal PropertyValueSetter ColumnSetsSetter
			{
				get
				{
					return this.m_columnSetsSetter;
				}
				set
				{
					if(this.m_columnSetsSetter != value)
					{
						this.m_columnSetsSetter = value;
					}
				}
			}
		
			/// <summary>
			/// Keeps the Filter menu check mark in step with the flag, which the Filter menu item
			/// toggles.
			/// </summary>
			internal bool GridFilterEnabled
			{
				get
				{
					return this.m_bGridFilterEnabled;
				}
				set
				{
					if(this.m_bGridFilterEnabled != value)
					{
						this.m_bGridFilterEnabled = value;
						this.filterToolStripMenuItem.Checked = this.m_bGridFilterEnabled;
					}
				}
			}
		
			internal GridGroupingControl GridControl
			{
				get
				{
					return this.m_gridControl;
				}
				set
				{
					if(this.m_gridControl != value)
					{
						// The property grid shows the grid itself until a row is selected;
						// LoadData and ApplyLoadedData then add one row per cloned column.
						this.m_gridControl = value;
						if(this.pgDocking != null)
						{
							this.pgDocking.SelectedObject = value;
						}
						this.LoadData(this.m_gridControl);
						this.ApplyLoadedData();
					}
				}
			}
		#endregion
		
		#region Methods

		
		/// <summary>
		/// Requires GridControl to be set. The column sets are the copy LoadData took (or the
		/// edited one), and the Filter toggle goes to the table's AllowFilter.
		/// </summary>
		public void SaveChanges()
		{
			this.m_gridControl.TableDescriptor.SetColumnsCollection(this.m_columnsArray);
			this.m_gridControl.TableDescriptor.SetColumnSets(this.m_columnSetsSetter.PropertyValue as GridColumnSetDescriptorCollection);
			this.m_gridControl.TableDescriptor.AllowFilter = this.m_bGridFilterEnabled;
			this.m_gridControl.RefreshDesigner();
		}
		
		private void LoadImages()
		{
			// Both arrows are resources embedded in this assembly and are stretched to fill the
			// 19×19 buttons.
			Image upImage = Image.FromStream(Assembly.GetExecutingAssembly().
				GetManifestResourceStream(m_cBitmapNamespace + m_cUpImage)); 
			this.moveUpBtn.BackgroundImage = upImage;
			this.moveUpBtn.BackgroundImageLayout = ImageLayout.Stretch;
			Image downImage = Image.FromStream(Assembly.GetExecutingAssembly().
				GetManifestResourceStream(m_cBitmapNamespace + m_cDownImage)); 
			this.moveDownBtn.BackgroundImage = downImage;
			this.moveDownBtn.BackgroundImageLayout = ImageLayout.Stretch;
		}
		
		internal void InitializeData()
		{
			this.filterToolStripMenuItem.Checked = this.m_bGridFilterEnabled;
		}
		
		/// <summary>
		/// Rewrites each row's Index text to its current position: after row 1 is removed from rows
		/// 0, 1 and 2, the two rows left read 0 and 1.
		/// </summary>
		private void RefreshColumnsList()
		{
			foreach (ListViewItem item in this.columnsListView.Items)
			{
				item.SubItems[0].Text = this.columnsListView.Items.IndexOf(item).ToString();
			}
		}
		
		private void AddNewColumn()
		{
			GridColumnDescriptor column = new GridColumnDescriptor();
			// The new descriptor is tied to the working collection before the dialog opens, but it
			// is added to that collection only on OK; cancelling leaves the list and the
			// collection unchanged.
			column.SetCollection(this.m_columnsArray);
			using (EditColumnDialog ecDialog = new EditColumnDialog(column))
			{
				if (DialogResult.OK == ecDialog.ShowDialog())
				{
					ecDialog.ApplyChanges();
					// The label is the count before adding, which is the new row's index: with
					// three rows it reads 3.
					ListViewItem item = new ListViewItem(this.columnsListView.Items.Count.ToString());
					item.Tag = ecDialog.ColumnWrapper;
					item.SubItems.Add(ecDialog.ColumnWrapper.Appearance.AnyRecordFieldCell.CellType);
					this.m_columnsArray.Add(item.Tag as GridColumnDescriptor);
					this.columnsListView.Items.Add(item);
				}
			}
		}
		
		private void EditColumn(ListViewItem item)
		{
			// Rows whose Tag is not a GridColumnDescriptor are ignored; on OK only the Type text
			// is refreshed, because the index does not change.
			GridColumnDescriptor column = item.Tag as GridColumnDescriptor;
			if (column != null)
			{
				using (EditColumnDialog ecDialog = new EditColumnDialog(column))
				{
					DialogResult dlgResult = ecDialog.ShowDialog();
					if (dlgResult == DialogResult.OK)
					{
						ecDialog.ApplyChanges();
						item.SubItems[1].Text = ecDialog.ColumnWrapper.Appearance.AnyRecordFieldCell.CellType;
					}
				}
			}
		}
		
		private void EditColumnSets()
		{           
			// The collection editor runs through a WindowsFormsEditorServiceContainer, whose
			// DialogResult tells whether the user accepted.
			CollectionEditor editor = new CollectionEditor(typeof(GridColumnSetDescriptorCollection));
			WindowsFormsEditorServiceContainer editorService = new WindowsFormsEditorServiceContainer(null);
			PropertyDescriptor descriptor = null;
			if ((this.m_columnSetsSetter != null) && (this.m_columnSetsSetter.PropertyDescriptor != null))
			{
				descriptor = this.m_columnSetsSetter.PropertyDescriptor;
			}
			else
			{
				descriptor = TypeDescriptor.GetProperties(this.m_columnSetsSetter)["PropertyValue"];
			}
			if (this.m_columnSetsSetter == null)
			{
				this.m_columnSetsSetter = new PropertyValueSetter();
			}
			// Fills only the missing parts of an incomplete setter: the target defaults to the
			// grid's TableDescriptor and the value to a clone of its ColumnSets, so GridControl
			// must be set.
			if (!this.m_columnSetsSetter.IsComplete)
			{
				this.m_columnSetsSetter.PropertyDescriptor = descriptor;
				if (this.m_columnSetsSetter.ObjectInstance == null)
				{
					this.m_columnSetsSetter.ObjectInstance = this.m_gridControl.TableDescriptor;
				}
				if (this.m_columnSetsSetter.PropertyValue == null)
				{
					this.m_columnSetsSetter.PropertyValue = this.m_gridControl.TableDescriptor.ColumnSets.Clone();
				}
			}
			TypeDescriptorContext context = new TypeDescriptorContext(this.m_columnSetsSetter, descriptor);
			context.ServiceProvider = editorService;
			// The editor works on a further clone, so cancelling leaves PropertyValue as it was;
			// on OK the edited collection replaces it, but the grid sees it only after
			// SaveChanges.
			object inst = (this.m_columnSetsSetter.PropertyValue as GridColumnSetDescriptorCollection).Clone();
			object value = editor.EditValue(context, editorService, inst);
			if (editorService.DialogResult == DialogResult.OK)
			{
				this.m_columnSetsSetter.PropertyValue = value;
			}            
		}
		
		private void MoveColumn(ListViewItem columnItem, int index)
		{
			int i = this.columnsListView.Items.IndexOf(columnItem);
			// Does nothing when index is outside 0..Count-1, so moving the top row up or the
			// bottom row down is ignored. Removing before inserting makes index the final
			// position: with four rows, moving row 2 to 1 removes it, leaving three, and inserts
			// it at 1. The collection is then moved from i to index so it stays in step with the
			// list.
			if ((index >= 0) && (index < this.columnsListView.Items.Count))
			{
				this.columnsListView.Items.Remove(columnItem);
				this.columnsListView.Items.Insert(index, columnItem);
				this.RefreshColumnsList();
				this.m_columnsArray.Move(i, index);
			}
		}
		
		private void LoadData(GridGroupingControl gridControl)
		{
			// When the grid or its TableDescriptor is null, the current working collection is
			// kept.
			if ((gridControl != null) && (gridControl.TableDescriptor != null))
			{
				PropertyDescriptor cPd = TypeDescriptor.GetProperties(gridControl.TableDescriptor)["Columns"];
				this.m_columnsArray = gridControl.TableDescriptor.Columns.Clone();
				this.m_columnSetsSetter.PropertyValue = gridControl.TableDescriptor.ColumnSets.Clone();
				this.GridFilterEnabled = gridControl.TableDescriptor.AllowFilter;
			}
		}
		
		private void ApplyLoadedData()
		{
			ListViewItem item;

			// Each row carries its descriptor in Tag, which later edits, moves, removals and the
			// property grid use.
			foreach (GridColumnDescriptor columnWrapper in this.m_columnsArray)
			{
				item = new ListViewItem(this.columnsListView.Items.Count.ToString());
				item.SubItems.Add(columnWrapper.Appearance.AnyRecordFieldCell.CellType);
				item.Tag = columnWrapper;
				this.columnsListView.Items.Add(item);
			}
		}

		/// <summary>
		/// Moves the row one place toward the top (its index minus one); DecrementColumnPosition
		/// moves it one place down.
		/// </summary>
		private void IncrementColumnPosition(ListViewItem item)
		{
			this.MoveColumn(item, this.columnsListView.Items.IndexOf(item) - 1);
		}
		
		private void DecrementColumnPosition(ListViewItem item)
		{
			this.MoveColumn(item, this.columnsListView.Items.IndexOf(item) + 1);
		}

		private void RemoveColumn(ListViewItem toDelete)
		{
			// The column leaves the collection and the list together, then the remaining rows are
			// renumbered.
			this.m_columnsArray.Remove(toDelete.Tag as GridColumnDescriptor);
			this.columnsListView.Items.Remove(toDelete);
			this.RefreshColumnsList();
		}
		#endregion
		
		#region Event handlers

		private void editColumnToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.columnsListView.SelectedItems.Count > 0)
			{
				ListViewItem item = this.columnsListView.SelectedItems[0];
				this.EditColumn(item);
			}
		}
		
		private void editCSBoxButton_Click(object sender, EventArgs e)
		{
			this.EditColumnSets();
		}

		private void addColumnToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewColumn();
		}
		
		private void columnsListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When the selection is cleared, the property grid keeps showing the last object.
			if (this.columnsListView.SelectedItems.Count > 0)
			{
				this.pgDocking.SelectedObject = this.columnsListView.SelectedItems[0].Tag;
			}
		}

		private void filterToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.GridFilterEnabled = !this.GridFilterEnabled;
		}
		
		private void removeColumnToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.columnsListView.SelectedItems.Count > 0)
			{
				ListViewItem toRemove = this.columnsListView.SelectedItems[0];
				this.RemoveColumn(toRemove);
			}
		}
		
		private void moveUpBtn_Click(object sender, EventArgs e)
		{
			if (this.columnsListView.SelectedItems.Count > 0)
			{
				this.IncrementColumnPosition(this.columnsListView.SelectedItems[0]);
			}
			// Gives focus back to the list, which the button click took, so the selected row stays
			// highlighted for the next move.
			this.columnsListView.Select();
		}
		
		private void moveDownBtn_Click(object sender, EventArgs e)
		{
			if (this.columnsListView.SelectedItems.Count > 0)
			{
				this.DecrementColumnPosition(this.columnsListView.SelectedItems[0]);
			}
			this.columnsListView.Select();
		}
		#endregion

		#region Nested types
		/// <summary>
		/// Bundles a property descriptor, the object that owns the property and a pending value.
		/// IsComplete is true only when all three are non-null, and ApplyValue writes the value
		/// through the descriptor only then; otherwise it does nothing.
		/// </summary>
		internal class PropertyValueSetter
		{
			public PropertyDescriptor PropertyDescriptor;
			public object ObjectInstance;
			public object PropertyValue;

			#region Props
			internal bool IsComplete
			{
				get
				{
					return ((this.PropertyDescriptor != null) && (this.ObjectInstance != null) && (this.PropertyValue != null));
				}
			}
			#endregion
			
			#region Ctors
			public PropertyValueSetter(PropertyDescriptor pd, object instance, object value)
			{
				this.PropertyDescriptor = pd;
				this.ObjectInstance = instance;
				this.PropertyValue = value;
			}

			public PropertyValueSetter()
			{
			} 
			#endregion

			#region Methods
			internal void ApplyValue()
			{
				if (this.IsComplete)
				{
					this.PropertyDescriptor.SetValue(this.ObjectInstance, this.PropertyValue);
				}
			}
			#endregion

		}
		#endregion
	}
}
