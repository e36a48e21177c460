/*
 * Serializable cell model that adds nothing to GridCellModelBase; both constructors only pass
 * their arguments on to the base class.
 */
using System;
using System.Runtime.Serialization;

using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	[Serializable]
	public class GridTableIndentCellModel : GridCellModelBase
	{

		#region ctor

		public GridTableIndentCellModel(GridModel grid)
			: base(grid)
		{}

		/// <summary>
		/// Has the signature .NET serialization calls when it rebuilds an object from
		/// SerializationInfo.
		/// </summary>
		protected GridTableIndentCellModel(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{}
		#endregion
	}
}
