/*
 * Wraps a row-element enumerator built over the stacked header row collection and forwards Reset,
 * MoveNext and Current to it. The public Current casts each element to GridStackedHeaderRow so
 * callers get typed rows, while the explicit IEnumerator.Current returns the same element uncast.
 */
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Implements a type-safe enumerator for GridStackedHeaderRowCollections
    /// </summary>
    public class GridStackedHeaderRowCollectionEnumerator: IEnumerator
    {
        /// <summary>
        /// All enumeration state lives in this inner enumerator; this class keeps no position of
        /// its own.
        /// </summary>
        private Syncfusion.Grouping.RowElementCollectionEnumerator inner;

        /// <summary>
        /// Initializes a new instance of the GridStackedHeaderRowCollectionEnumerator class.
        /// </summary>
        /// <param name="collection">the collection</param>
        public GridStackedHeaderRowCollectionEnumerator(GridStackedHeaderRowCollection collection)
        {
            // The inner enumerator is created once here, and Reset reuses it rather than building
            // a new one.
            inner = new Syncfusion.Grouping.RowElementCollectionEnumerator(collection);
        }
        /// <summary>
        /// Sets the enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        public virtual void Reset()
        {
            inner.Reset();
        }

        #region IEnumerator Members

        object IEnumerator.Current
        {
            get { return inner.Current; }
        }

        /// <summary>
        /// Gets a the current GridStackedHeaderRow object in the enumerator.
        /// </summary>
        public GridStackedHeaderRow Current
        {
            // The cast throws InvalidCastException if the inner enumerator yields an element that
            // is not a GridStackedHeaderRow; a null element passes through as null.
            get { return (GridStackedHeaderRow) inner.Current;  }
        }
        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns>
        /// true if the enumerator was successfully advanced to the next element; 
        /// false if the enumerator has passed the end of the collection.
        /// </returns>
        public bool MoveNext()
        {
            return inner.MoveNext();
        }

        #endregion
    }
}
