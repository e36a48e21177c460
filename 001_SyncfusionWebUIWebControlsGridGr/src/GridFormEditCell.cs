#region Using directives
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
	/// Renders the form edit cell.
	/// </summary>
	public class GridFormEditCell : TableCell,INamingContainer
	{
		private Record curRecord;
		/// <summary>
		/// Initializes a new instance of the <see cref="GridFormEditCell"/> class.
		/// </summary>
		/// <param name="curRecord">The cur record.</param>
		public GridFormEditCell(Record curRecord)
		{
			this.curRecord = curRecord;
			ID = "FrmEdCell";
		}

		/// <summary>
		/// Gets the current record.
		/// </summary>
		public Record CurrentRecord
		{
			get
			{
				return this.curRecord;
			}
		}

        /// <summary>
        /// Gets current edit record.
        /// </summary>
        public GridRecord CurrentEditRecord
		{
			get
			{
				return curRecord as GridRecord;
			}
		}

        /// <summary>
        /// Gets current addnew record.
        /// </summary>
        public GridAddNewRecord CurrentAddNewRecord
		{
			get
			{
				return curRecord as GridAddNewRecord;
			}
		}
	}
}
