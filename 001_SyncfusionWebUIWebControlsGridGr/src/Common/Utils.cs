/*
 * Holds the helpers behind DataSourceSerializer and the grid's row counting. Each serialized form
 * is built the same way: the payload is written to a MemoryStream, compressed by CompressData and
 * returned as Base64. The matching readers decode the Base64 through DecompressData, decompress it
 * with CompressedStreamReader and then read XML or binary data. An IDataSource is read through a
 * select callback that leaves its result in a per-thread field, which the caller then reads.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Web.UI;
using Syncfusion.Grouping;
using Syncfusion.Compression;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Common
{
	internal class Utils
	{
        /// <summary>
        /// Set by OnDataSourceViewSelectExecuted and read back by ConvertIDataSourceToDataTable.
        /// Being ThreadStatic, each request thread sees only the table its own select produced.
        /// </summary>
        [ThreadStatic]
        private static object m_oDataSource = null;

		internal static DataTable ConvertDataViewToDataTable(DataView dv)
		{
			// Clone copies the columns and constraints but no rows. ImportRow then adds only the
			// rows the view exposes, after its filter and sort, keeping their values and row
			// states.
			DataTable dt = dv.Table.Clone();
			foreach (DataRowView ditem in dv)
			{
				dt.ImportRow( ditem.Row );
			}
			return dt;
		}

		/// <summary>
		/// Columns come from the first item's properties only. For a list of two objects with Name
		/// (string) and Age (int?), the columns are Name:String and Age:Int32. An Age of null is
		/// stored as DBNull. An empty list gives a table with no columns and no rows.
		/// </summary>
		internal static DataTable ConvertIListToDataTable(IList list)
		{
			DataTable dt = new DataTable();
			int iRow=0;
			foreach (object o in list)
			{
				dt.Rows.Add(dt.NewRow());
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(o);
				foreach (PropertyDescriptor pd in properties)
				{
					string sCol = pd.Name;
					if(iRow==0)
					{
						// A DataColumn cannot have a Nullable<T> type, so the underlying type is
						// used instead.
						Type dataType = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
						DataColumn dtCol = new DataColumn(sCol, dataType);
						dt.Columns.Add(dtCol);
					}

					dt.Rows[iRow][sCol] = pd.GetValue(o) ?? DBNull.Value;
				}
				iRow++;
			}
			return dt;
		}
        
		internal static DataTable ConvertIDataSourceToDataTable(IDataSource ds)
		{
            DataSourceView ds_view = ds.GetView(string.Empty);
            ds_view.Select(new DataSourceSelectArguments(),
                            new DataSourceViewSelectCallback(
                            OnDataSourceViewSelectExecuted));

            // Returns the table the select callback stored on this thread.
            return m_oDataSource as DataTable;
		}

        internal static string ConvertDataSetToString(object oDataSource, XmlWriteMode xwmMode)
        {
            MemoryStream sm = new MemoryStream();

            ((DataSet)oDataSource).WriteXml(sm, xwmMode);

            // CompressData closes the stream after copying its bytes.
            return CompressData(sm);
        }

        internal static DataSet ConvertDataSetFromString(
            string sDataSource, XmlReadMode xrmMode)
        {
            DataSet newDataSource = new DataSet();
            try
            {
                // Despite its name, DecompressData only decodes the Base64. The decompression
                // itself happens in the next two lines.
                MemoryStream memstrmSerialize = DecompressData(sDataSource);

                CompressedStreamReader csr = new CompressedStreamReader(memstrmSerialize, true);
                byte[] buffer = csr.ReadToBuffer();
                memstrmSerialize.Close();

                MemoryStream memstrmSerialize2 = new MemoryStream(buffer);
                newDataSource.ReadXml(memstrmSerialize2, xrmMode);
                memstrmSerialize2.Close();
            }
            catch (Exception)
            {
            }

            // If any step above throws, the empty DataSet created at the start is returned.
            return( newDataSource );
        }

        internal static string ConvertObjectToString(object obj) 
        {
            MemoryStream strSerialize = new MemoryStream();            
            BinaryFormatter objBF = new BinaryFormatter();

            objBF.Serialize(strSerialize, obj);
            
            return CompressData(strSerialize);
        }

        internal static object ConvertObjectFromString(string sData) 
        {            
            object obj=null;

            try
            {
                MemoryStream memstrmSerialize = DecompressData(sData);

                CompressedStreamReader csr = new CompressedStreamReader(memstrmSerialize, true);
                byte[] buffer = csr.ReadToBuffer();
                memstrmSerialize.Close();

                MemoryStream memstrmSerialize2 = new MemoryStream(buffer);
                BinaryFormatter objBF = new BinaryFormatter();
                obj = objBF.Deserialize(memstrmSerialize2);
                memstrmSerialize2.Close();
            }
            catch (Exception)
            {
            }

            // Null is returned if decoding, decompressing or deserializing throws.
            return obj;
        }

        private static string CompressData(MemoryStream strSerialize)
        {
            // Copies the whole written stream into a byte array, from position zero, before
            // compressing it.
            int size=(int)strSerialize.Length;
            byte[] buffer = new byte[size];

            strSerialize.Position=0;
            strSerialize.Read(buffer, 0, size);
            strSerialize.Close();

            MemoryStream newStream = new MemoryStream();
            CompressedStreamWriter csw = new CompressedStreamWriter(
                newStream, true, CompressionLevel.BestCompression, false);
            csw.Write(buffer, 0, size, true);

            // The length and the read-back are taken from the target stream after the writer has
            // finished, so buffer2 holds only the compressed bytes.
            int size2 = (int)newStream.Length;
            byte[] buffer2 = new byte[size2];

            newStream.Position=0;
            newStream.Read(buffer2, 0, size2);
            newStream.Close();

            return Convert.ToBase64String(buffer2);
        }

        private static MemoryStream DecompressData( string sData)
        {
            byte[] buffer = Convert.FromBase64String(sData);

            return new MemoryStream(buffer);
        }


		private static void OnDataSourceViewSelectExecuted(IEnumerable data)
		{
			// The selected data is treated as an ICollection and wrapped so that
			// ConvertIListToDataTable can walk it as an IList.
			ICollection collection = data as ICollection;
			IList list = new CollectionWrapper(collection);

			DataTable dt = ConvertIListToDataTable(list);
            m_oDataSource = dt;
		}

        //Get the count of the rows present in the datasource
        internal static int GetTotalRowCount(Object oDataSource)
        {
            if (oDataSource != null)
            {
                // The order of checks matters. A DataView is counted by its visible rows, and a
                // DataTable or DataSet is counted through IListSource.GetList. A plain IEnumerable
                // is counted by walking it once in full. Null or any other object gives 0.
                if (oDataSource is DataView)
                {
                    DataView dv = oDataSource as DataView;
                    return dv.Count;
                }
                else if (oDataSource is IList)
                {
                    IList list = oDataSource as IList;
                    return list.Count;
                }
                else if (oDataSource is IListSource)
                {
                    IListSource list = oDataSource as IListSource;
                    return list.GetList().Count;
                }
                else if (oDataSource is ICollection)
                {
                    ICollection list = oDataSource as ICollection;
                    return list.Count;
                }
                else if (oDataSource is IEnumerable)
                {
                    IEnumerable en = oDataSource as IEnumerable;
                    int iCount = 0;
                    IEnumerator enumerator = en.GetEnumerator();
                    while (enumerator.MoveNext())
                        iCount++;

                    return iCount;
                }
            }
            return 0;
        }
	}
}
