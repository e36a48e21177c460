/*
 * Steps through a GridSummaryRowCollection by wrapping a RowElementCollectionEnumerator over it as
 * an IList. Reset and MoveNext pass straight through, and the typed Current casts each element to
 * GridSummaryRow.
 */
using System.Collections;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	// Enumerator
	public class GridSummaryRowCollectionEnumerator : IEnumerator
	{
		private RowElementCollectionEnumerator inner;

        public GridSummaryRowCollectionEnumerator(GridSummaryRowCollection collection)
		{
			this.inner = new RowElementCollectionEnumerator(collection);
		}

		public virtual void Reset()
		{
			this.inner.Reset();
		}

		object IEnumerator.Current
		{
			get 
			{
				return this.inner.Current;
			}
		}

		public GridSummaryRow Current
		{
			get 
			{
				return (GridSummaryRow)this.inner.Current;
			}
		}

		public bool MoveNext()
		{
			return this.inner.MoveNext();
		}
	}
}
