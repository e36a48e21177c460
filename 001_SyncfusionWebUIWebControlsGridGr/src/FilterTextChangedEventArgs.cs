/*
 * Event data carrying a filter string and the column it applies to. It derives from
 * CancelEventArgs, so a handler can set Cancel; both values are read-only after construction.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    using System.ComponentModel;

    public class FilterTextChangedEventArgs : CancelEventArgs
    {
        private GridColumnDescriptor _colDesc;
        private string _filterString;

        public FilterTextChangedEventArgs(string filterString, GridColumnDescriptor column)
        {
            this._colDesc = column;
            this._filterString = filterString;
        }

        public GridColumnDescriptor Column
        {
            get
            {
                return this._colDesc;
            }
        }

        public string FilterString
        {
            get
            {
                return this._filterString;
            }
        }
    }
}
