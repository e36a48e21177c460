/*
 * Steps through a column-span descriptor collection by index from 0 to Count-1, returning each
 * item through a typed Current and the non-generic IEnumerator.Current. _cursor holds the index
 * last returned and _next the index to return next; Reset restores the starting state.
 */
using System;
using System.Collections;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// GridColumnSpanDescriptorCollectionEnumerator class allows enumerating the GridColumnSpanDescriptorCollection.
	/// </summary>
	public class GridColumnSpanDescriptorCollectionEnumerator:IEnumerator
	{
        private GridColumnSpanDescriptorCollection _coll;
        private int _cursor = -1;
        /// <summary>
        /// -1 means nothing is left, so an empty collection makes the first MoveNext return false.
        /// </summary>
        private int _next = -1;

        /// <summary>
        /// Creates an instance of the GridColumnSpanDescriptorCollectionEnumerator class.
        /// </summary>
        public GridColumnSpanDescriptorCollectionEnumerator(GridColumnSpanDescriptorCollection collection)
		{
			_coll = collection;
			_next = (_coll.Count > 0) ? 0 : -1;
		}

        /// <summary>
        /// Signals the enumerator to initialize its iterators.
        /// </summary>
        public virtual void Reset()
        {
            _cursor = -1;
            _next = (_coll.Count > 0) ? 0 : -1;
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        /// <summary>
        /// Gets the current GridColumnSpanDescriptor instance.
        /// </summary>
        public GridColumnSpanDescriptor Current
        {
            get
            {
                return _coll[_cursor];
            }
        }

        /// <summary>
        /// Advances the enumerator to the next GridColumnSpanDescriptor instance.
        /// </summary>
        public bool MoveNext()
        {
            if (_next == -1)
                return false;

            // With Count 2, the first call sets cursor 0 and next 1. The second sets cursor 1, and
            // next reaches 2, which becomes -1. The third call returns false and leaves cursor at
            // 1.
            _cursor = _next;
            _next++;
            if (_next >= _coll.Count)
                _next = -1;

            return (_cursor != -1);
        }
	}
}
