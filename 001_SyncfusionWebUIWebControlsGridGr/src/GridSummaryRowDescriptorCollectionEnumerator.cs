/*
 * Walks a GridSummaryRowDescriptorCollection by index using two positions: _cursor is the element
 * Current returns, and _next is the element the next MoveNext moves to, with -1 in _next meaning
 * the walk is over. The constructor and Reset both set _next to 0 only when the collection has
 * items, so on an empty collection the first MoveNext returns false. Current reads the collection
 * at _cursor on every access, so callers must get true from MoveNext before reading it.
 */
using System;
using System.Collections;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Provides an <see cref="IEnumerator"/> implementation to iterate through the collection of <see cref="GridSummaryRowDescriptor"/> objects. Instances of this class can only be created by calling the <b>GetEnumerator</b> instance member method on the <see cref="GridSummaryRowDescriptorCollection"/> type.
    /// </summary>
	public class GridSummaryRowDescriptorCollectionEnumerator : IEnumerator
	{
        /// <summary>
        /// Represents the parent <see cref="GridSummaryRowDescriptorCollection"/> being enumerated.
        /// </summary>
        private GridSummaryRowDescriptorCollection _coll;

        /// <summary>
        /// Represents the zero-based index into the collection, denoting the current position of the enumerator.
        /// </summary>
        private int _cursor = -1;

        /// <summary>
        /// Represents the zero-based index into the collection, denoting the position the cursor will be incremented to when the next call to <see cref="MoveNext()"/> is made.
        /// </summary>
        private int _next = -1;

        /// <summary>
        /// Creates a new instance of the GridSummaryRowDescriptorCollectionEnumerator class to iterate through the specified <see cref="GridSummaryRowDescriptorCollection"/>.
        /// </summary>
        /// <param name="parentCollection">The <see cref="GridSummaryRowDescriptorCollection"/> to be iterated over.</param>
        public GridSummaryRowDescriptorCollectionEnumerator(GridSummaryRowDescriptorCollection parentCollection)
        {
            _coll = parentCollection;
            // An empty collection leaves _next at -1, so MoveNext returns false at once and never
            // changes _cursor.
            _next = (_coll.Count > 0) ? 0 : -1;
        }

        /// <summary>
        /// Implements the <see cref="IEnumerator.Reset()"/> method to restore the enumerator back to its default uninitialized state with respect to the enumerated collection.
        /// </summary>
        public virtual void Reset()
        {
            _cursor = -1;
            // Count is read again here, so items added or removed since construction change where
            // the restarted walk ends.
            _next = (_coll.Count > 0) ? 0 : -1;
        }

        /// <summary>
        /// Implements the <see cref="IEnumerator.Current"/> property.
        /// </summary>
        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        /// <summary>
        /// Retrieves the current <see cref="GridSummaryRowDescriptor"/>.
        /// </summary>
        public GridSummaryRowDescriptor Current
        {
            // Before the first successful MoveNext _cursor is -1, and after the walk ends it stays
            // on the last index, so Current keeps returning the last item.
            get { return _coll[_cursor]; }
        }

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns>Returns <b>true</b> if the enumerator was successfully advanced to the next element and is pointing at a valid item in the collection; otherwise, returns <b>false</b>, if the enumerator has passed the end of the collection.</returns>
        public bool MoveNext()
        {
            if (_next == -1)
            {
                return (false);
            }
            _cursor = _next;
            _next++;
            // Count is checked on each step. With 3 items, successive calls move _cursor to 0, 1
            // and 2, and set _next to -1 after 2, so a fourth call returns false at the first
            // check.
            if (_next >= _coll.Count)
            {
                _next = -1;
            }
            // _cursor was just copied from a _next that was not -1, so this returns true whenever
            // it is reached.
            return (_cursor != -1);
        }
	}
}
