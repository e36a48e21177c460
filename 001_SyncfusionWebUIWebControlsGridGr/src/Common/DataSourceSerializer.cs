/*
 * Turns a grid data source into a compressed Base64 string and back, and reports which of three
 * shapes it was stored as so that Deserialize can rebuild the same shape. Serialize first turns an
 * IDataSource into a DataTable and a DataView into a DataTable. DataSet and DataTable sources are
 * then written as XML with their schema, and any other object goes through binary serialization.
 * The DataSourceType that Serialize puts out must be passed unchanged to Deserialize, because the
 * string does not record its own type.
 */
using System.Data;
using System.Web.UI;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Common
{
    public class DataSourceSerializer
    {
        internal static string Serialize(object oDataSource,
            out DataSourceType dstType)
        {
            // if the datasource is IDataSource type, then convert 
            // it to DataTable and continue
            if (oDataSource is IDataSource)
            {
                // The conversion runs the source's default view, so from here on the source is
                // handled as a DataTable.
                oDataSource = Syncfusion.Web.UI.WebControls.Grid.Grouping.
                    Common.Utils.ConvertIDataSourceToDataTable(
                    oDataSource as IDataSource);
            }

            if (oDataSource is DataSet)
            {
                dstType = DataSourceType.DataSet;
                return Syncfusion.Web.UI.WebControls.Grid.Grouping.
                    Common.Utils.ConvertDataSetToString(oDataSource, 
                    XmlWriteMode.WriteSchema);
            }
            else if (oDataSource is DataTable)
            {
                DataTable dt = oDataSource as DataTable;
                DataSet ds = new DataSet();
                // A copy is added because a DataTable can belong to only one DataSet, and adding
                // one that already has a DataSet would throw. The copy also leaves the caller's
                // table untouched.
                ds.Tables.Add(dt.Copy());
                dstType = DataSourceType.DataTable;
                return Syncfusion.Web.UI.WebControls.Grid.Grouping.
                    Common.Utils.ConvertDataSetToString(ds, 
                    XmlWriteMode.WriteSchema);
            }
            else if (oDataSource is DataView)
            {
                DataView dv = oDataSource as DataView;
                DataTable dtChild = Syncfusion.Web.UI.WebControls.Grid.Grouping.
                    Common.Utils.ConvertDataViewToDataTable(dv);

                // The recursive call sets dstType to DataTable, so a DataView comes back as a
                // DataTable holding only the rows the view showed, in the view's order.
                return Serialize(dtChild, out dstType);
            }
            else
            {
                dstType = DataSourceType.Other;
                return Syncfusion.Web.UI.WebControls.Grid.Grouping.
                    Common.Utils.ConvertObjectToString(oDataSource);
            }
        }

        internal static object Deserialize(string sDataSource,
            DataSourceType dstType)
        {
            switch (dstType)
            {
                case DataSourceType.DataSet:
                    return Syncfusion.Web.UI.WebControls.Grid.Grouping.
                        Common.Utils.ConvertDataSetFromString(
                        sDataSource, XmlReadMode.ReadSchema);
                case DataSourceType.DataTable:
                    DataSet ds = Syncfusion.Web.UI.WebControls.Grid.Grouping.
                        Common.Utils.ConvertDataSetFromString(
                        sDataSource, XmlReadMode.ReadSchema);
                    // Reads the single table that Serialize wrapped for the DataTable case.
                    // Copying it lets the temporary DataSet be disposed without taking the
                    // returned table with it.
                    DataTable dt = ds.Tables[0].Copy();
                    // Marks every loaded row as Unchanged, so the rebuilt table reports no pending
                    // changes.
                    dt.AcceptChanges();
                    ds.Dispose();
                    return dt;
                case DataSourceType.Other:
                default:
                    return Syncfusion.Web.UI.WebControls.Grid.Grouping.
                        Common.Utils.ConvertObjectFromString(sDataSource);
            }
        }
    }
}
