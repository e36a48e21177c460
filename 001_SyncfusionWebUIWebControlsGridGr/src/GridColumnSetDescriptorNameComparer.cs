/*
 * Orders column set descriptors by Name, for use in sorting.
 */
using System;
using System.Collections;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public class GridColumnSetDescriptorNameComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            GridColumnSetDescriptor gridColumnSetX = (GridColumnSetDescriptor)x;
            GridColumnSetDescriptor gridColumnSetY = (GridColumnSetDescriptor)y;
            // Both arguments are cast directly, so any other type throws.
            return gridColumnSetX.Name.CompareTo(gridColumnSetY.Name);
        }
    }
}
