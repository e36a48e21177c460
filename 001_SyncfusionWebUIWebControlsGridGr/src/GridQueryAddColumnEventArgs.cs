#region Using directives
using Syncfusion.ComponentModel;
#endregion

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Provides information about the QueryAddColumn event.
    /// </summary>
    /// <remarks>An instance of this class is passed as a parameter to the event handler for the QueryAddColumn event.</remarks>
    public sealed class GridQueryAddColumnEventArgs:SyncfusionCancelEventArgs 
    {
        private GridTableDescriptor tableDescriptor;
        private GridColumnDescriptor column;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridQueryAddColumnEventArgs"/> class.
        /// </summary>
        /// <param name="tableDescriptor">The current <see cref="GridTableDescriptor"/> object.</param>
        /// <param name="column">The <see cref="GridColumnDescriptor"/> object to be added.</param>
        public GridQueryAddColumnEventArgs(GridTableDescriptor tableDescriptor,GridColumnDescriptor column)
        {
            this.tableDescriptor = tableDescriptor;
            this.column = column;
        }

        /// <summary>
        /// Gets the current TableDescriptor to which the column is being added.
        /// </summary>
        [TracePropertyAttribute(true)]
        public GridTableDescriptor GridTableDescriptor
        {
            get
            {
                return this.tableDescriptor;
            }
        }

        /// <summary>
        /// Gets the ColumnDescriptor to be added.
        /// </summary>
        [TracePropertyAttribute(true)]
        public GridColumnDescriptor GridColumn
        {
            get
            {
                return this.column;
            }
        }
    }
}
