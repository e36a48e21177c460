/*
 * Presents a TableDescriptor as a property of GridGroupingControl in designer property grids.
 * GetValue returns the held descriptor whatever component is passed, and PropertyType is that
 * descriptor's runtime type. Both reset and serialization depend on the descriptor's GetModified
 * result.
 */
using System;
using System.ComponentModel;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Design
{
    class GridTableDescriptorPropertyDescriptor : PropertyDescriptor
    {
        TableDescriptor tableDescriptor;
        string name;
        public GridTableDescriptorPropertyDescriptor(string name, TableDescriptor tableDescriptor, System.Attribute[] attributes):base(name,attributes)
        {
            this.tableDescriptor = tableDescriptor;
            this.name = name;            
        }

        public override bool CanResetValue(object comp)
        {
            return tableDescriptor.GetModified();
        }

        public override object GetValue(object comp)
        {
            return tableDescriptor;
        }

        public override void ResetValue(object comp)
        {
            tableDescriptor.ResetTableDescriptor();
        }

        public override void SetValue(object comp, object value)
        {

       }

        /// <summary>
        /// The designer persists the value only while GetModified reports true, which is the same
        /// test CanResetValue uses to enable Reset.
        /// </summary>
        public override bool ShouldSerializeValue(object comp)
        {
            return tableDescriptor.GetModified();
        }


        public override Type ComponentType
        {
            get
            {
                return typeof(GridGroupingControl);
            }
        }

        public override string DisplayName
        {
            get
            {
                return name;
            }
        }
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }
        public override Type PropertyType
        {
            get
            {
                // The runtime type is used rather than typeof(TableDescriptor), so the lookup of a
                // converter or editor sees a derived descriptor's own type.
                return tableDescriptor.GetType();
            }
        }
    }
}
