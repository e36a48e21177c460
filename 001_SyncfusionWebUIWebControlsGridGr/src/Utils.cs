using System;
using System.Web;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using Syncfusion.Grouping;
using Syncfusion.Grouping.Exceptions;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	internal class Utils
	{
		static readonly string NestedTableTag = "_NT_";
		public static readonly string TopGroupTag = "_TOPGROUP_";

		/// <summary>
		/// Returns the internal key for the GridColumnDescriptor for which the column header cell has 
		/// to be rendered and the GridTableDescriptor for which the GridColumnDescritor is defined.
		/// </summary>
		public static string GetColumnHeaderKey(	Element elem,
			GridColumnDescriptor gcd)
		{
			return GetHeaderKeyInternal (elem, gcd, "~CH~");
		}

		/// <summary>
		/// Returns the internal key for the GridColumnDescriptor for which the group header cell has 
		/// to be rendered and the GridTable for which the GridColumnDescritor is defined.
		/// </summary>
		public static string GetGroupHeaderKey(	GridTable table,
			GridColumnDescriptor gcd)
		{
			return GetHeaderKeyInternal (table, gcd, "~GH~");
		}

		/// <summary>
		/// Returns the internal key for the GridColumnDescriptor for which the group button cell has 
		/// to be rendered and the GridTable for which the GridColumnDescritor is defined.
		/// </summary>
		public static string GetGroupButtonKey(	GridTable table,
			GridColumnDescriptor gcd)
		{
			return GetHeaderKeyInternal (table, gcd, "~GB~");
		}

		/// <summary>
		/// Returns the internal key for the GridColumnDescriptor for which the drag header cell has 
		/// to be rendered and the GridTable for which the GridColumnDescritor is defined.
		/// </summary>
		public static string GetDragHeaderKey( GridTable table,
			GridColumnDescriptor gcd)
		{
			return GetHeaderKeyInternal (table, gcd, "~DH~");
		}


		private static string GetHeaderKeyInternal(Element elem,
			GridColumnDescriptor gcd, string headerTag)
		{
			GridTable parentTable;
			string key;
			if (elem.ParentTable != null)
			{
				parentTable = elem.ParentTable as GridTable;
				key = GetTableKey(parentTable);
				string sessionKey = "";
				int plusPos = key.IndexOf("+");
				if (plusPos != -1)
				{
					sessionKey = key.Substring(plusPos);
				}
				key = GetTableElementKey(elem.ParentGroup) + sessionKey;
						
			}
			else
			{
				parentTable = elem as GridTable;
				key = GetTableKey(parentTable);
			}
			key = key + headerTag + gcd.index ;
			return key;
		}

		public static string GetTableKey (GridTable table)
		{
			GridTable tempTable = table;
			string key = string.Empty;
			do
			{
				string tableKeyPart = string.Empty;
				GridRelationDescriptor gRd = tempTable.TableDescriptor.ParentRelation;
				
				if (gRd == null)
				{
					tableKeyPart = TopGroupTag;
				}
				else
				{
					tableKeyPart = gRd.Name;
				}
				if (key != string.Empty)
				{
					key = tableKeyPart + "+" + key;
				}
				else
				{
					key = tableKeyPart;
				}

				tempTable = tempTable.RelationParentTable;

			} while (tempTable != null);

			return key;
		}

		/// <summary>
		/// Get the table from the hierachy, given the key to it and the root table.
		/// </summary>
		/// <param name="tableKey">The key to the table.</param>
		/// <param name="gtable">The root table.</param>
		/// <returns>The table at the hierarchy or null if it cannot access it.</returns>
		public static GridTable GetTableFromKey (	string tableKey, 
			GridTable gtable)
		{
			char [] delimiter = {'+'};
			string [] tokens = tableKey.Split (delimiter);
			GridTable table = gtable;
			for ( int i = 1; i < tokens.Length; i++)
			{
				string tableName = tokens[i];
				table = table.RelatedTables [ tableName] as GridTable;
				if ( null == table ) 
				{
					break;
				}
			}

			return table;
		}

		/// <summary>
		/// Converts a column's index to its corresponding index as seen in the grid (visible columns only).
		/// </summary>
		/// <param name="colIndex" type="int">Index of column in TableDescriptor.Columns to convert.</param>
		/// <param name="gtd">TableDescriptor with columns.</param>
		/// <returns>Index of column in TableDescriptor.VisibleColumns.</returns>
		public static int ConvertColumnsIndexToVisibleColumnsIndex(int colIndex, GridTableDescriptor gtd)
		{
			if ( gtd.Columns.Count <= colIndex) 
				throw new ArgumentException("colIndex specified is invalid.", "colIndex");
			string colName = gtd.Columns[colIndex].Name;
			// Perform a search by column name in VisibleColumns collection.
			return gtd.VisibleColumns.Find(colName);
		}

 
		/// <summary>
		/// Get the GridColumnDescriptor, Sorting table from the key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="gtable">The root table.</param>
		/// <param name="sortTable">The sorted table.</param>
		/// <param name="colHeader">colHeader flag.</param>
		/// <returns>The GridColumnDescriptor at the sortTable.</returns>
		public static GridColumnDescriptor GetColumnFromKey(string key , GridTable gtable,
			out GridTable sortTable, out bool colHeader)
		{
			int index = key.IndexOf ("~CH~");
			colHeader = true;
			if ( -1 == index)
			{
				index = key.IndexOf ("~GH~");
			    if ( -1 == index) 
				{
					index = key.IndexOf ("~GB~");
				}
				colHeader = false;
			}

			string tablekey = key.Substring (0,index );
			int columnIndex = int.Parse (key.Substring(index +"~CH~".Length));
			sortTable = GetTableFromKey (tablekey,gtable);
			if ( null != sortTable)
				return sortTable.TableDescriptor.Columns[columnIndex];
			else
				return null;
		}


		/// <summary>
		/// Removes underline characters
		/// </summary>
		/// <param name="str">String to remove characters from.</param>
		/// <returns>String parameter without underline characters.</returns>
		internal static string StripUnderline(string str)
		{
			string _str = str;
			if(_str != null)
				_str = _str.Replace("_", "");

			return _str;
		}

		/// <summary>
		/// Removes colon characters
		/// </summary>
		/// <param name="str">String to remove characters from.</param>
		/// <returns>String parameter without colon characters.</returns>
		internal static string StripColon(string str)
		{
			string _str = str;
			if(_str != null)
				_str = _str.Replace(":", "");

			return _str;
		}

		/// <summary>
		/// Replaces spaces with &amp;nbsp;s
		/// </summary>
		/// <param name="str">String to replace characters in.</param>
		/// <returns>String parameter with spaces replaced.</returns>
		internal static string ReplaceSpaces(string str)
		{
			string _str = str;
			if(_str != null)
				_str = _str.Replace(" ", "&nbsp;");
			return _str;
		}

		/// <summary>
		/// Generates a uniquely identifiable key for a group/record/childtable
		/// </summary>
		public static string GetTableElementKey(object tableElement)
		{
			string key = string.Empty;
			object parentEl = null;
			if(tableElement is ChildTable)
			{
				ChildTable child = tableElement as ChildTable;
				// if child, specify a delimiter that identifies a child ^ nestedtable
				if(child.ParentNestedTable != null)
				{
					key = NestedTableTag + child.ParentNestedTable.ParentRecord.NestedTables.IndexOf(child.ParentNestedTable);
					GridChildTable childTable = child as GridChildTable;
					Record correctParentRecord = childTable.Engine.ParentControl.CorrectParentRecord;
					if(correctParentRecord != null && correctParentRecord.ParentTable == child.ParentNestedTable.ParentRecord.ParentTable)
					{
						parentEl = correctParentRecord;
					}
					else
					{
						parentEl = child.ParentNestedTable.ParentRecord;
					}
				}
				else
				{
					key = TopGroupTag;
				}
			}
			else if(tableElement is Group)
			{
				Group g = tableElement as Group;
				key = GetGroupId(g);
				parentEl = g.ParentGroup;
			}				
			else if(tableElement is Record)
			{
				Record r = tableElement as Record;
				key = GetRecordId(r);
				parentEl = r.ParentGroup;
			}

			string parentKey = string.Empty;
			if(parentEl != null)
			{
				parentKey = Utils.GetTableElementKey(parentEl);
            }
			if(parentKey != string.Empty)
			{
				key = parentKey + "^" + key;
			}

			return key;		
		}

		public static GridColumnDescriptor GetColumn(string colName, ChildTable table)
		{
			Group group = table;
			GridColumnDescriptor column = null;

			if(((GridTableDescriptor)group.ParentTable.TableDescriptor).Columns.Contains(colName))
			{
				column = ((GridTableDescriptor)group.ParentTable.TableDescriptor).Columns[colName];
			}
			else
			{
				if(group.Groups.Count >0)
				{
					foreach(Group childGroup in group.Groups)
					{
						if(((GridTableDescriptor)childGroup.ParentTable.TableDescriptor).Columns.Contains(colName))
						{
							column = ((GridTableDescriptor)childGroup.ParentTable.TableDescriptor).Columns[colName];
							break;
						}
					}
				}
			}

			return column;
		}

		/// <summary>
		/// Retrieves a table element from an active element id
		/// </summary>
		public static object GetTableElement(string activeElement, GridTable table)
		{
			string renderId, elemType, key;
			int level;
			ParseElementId(activeElement, out renderId, out elemType, out level, out key);
			return GetTableElementFromKey(key, table);
		}

		/// <summary>
		/// Retrieves a table element from a key
		/// </summary>
		public static object GetTableElementFromKey(string key, GridTable gtable)
		{
			char [] delimiter = {'^'};
			string [] tokens = key.Split (delimiter);
			object element = gtable;
			foreach(string elementId in tokens)
			{
				bool foundElement = false;
				if(element is Table)
				{
					Table t = element as Table;
					if(elementId.Equals(Utils.TopGroupTag))
					{
						foundElement = true;
						element = t.TopLevelGroup;
					}
				}
				else if(element is Group)
				{
					Group g = element as Group;
					if(g.Groups.Count > 0)
					{
						foreach(Group subGrp in g.Groups)
						{
							if(Utils.GetGroupId(subGrp).Equals(elementId))
							{
								foundElement = true;
								element = subGrp;
								break;
							}
						}
					}
					else
					{
						foreach(Record record in g.FilteredRecords)
						{
							if(Utils.GetRecordId(record).Equals(elementId))
							{
								foundElement = true;
								element = record;
								break;
							}
						}
					}
					if(!foundElement)
					{
						GridColumnDescriptor columnDescriptor = ((GridTableDescriptor)g.ParentTable.TableDescriptor).Columns[elementId];					
						if(columnDescriptor != null)
						{
							foundElement = true;
							element = columnDescriptor;
							break;
						}
					}
					if(!foundElement)
					{
						foreach(Section section in g.Sections)
						{
							if(section is AddNewRecordSection)
							{
								Record record = (section as AddNewRecordSection).Records[0];
								if(Utils.GetRecordId(record).Equals(elementId))
								{
									foundElement = true;
									element = record;
								}
							}
						}
					}
				}
				else if(element is Record)
				{
					Record record = element as Record;
					if(elementId.IndexOf(NestedTableTag) == 0)
					{
						string nTableStr = elementId.Substring(NestedTableTag.Length);
						int nTableIndex = int.Parse(nTableStr);
						if(record.NestedTables.Count > nTableIndex)
						{
							foundElement = true;
							element = record.NestedTables[nTableIndex].ChildTable;
						}
					}
				}

				if(!foundElement)
				{
					element = null;
					break;
				}
			}

			return element;
		}

		/// <summary>
		/// Gets the unique id of a record in a table
		/// </summary>
		public static string GetRecordId(Record r)
		{
			if(r.Kind == DisplayElementKind.AddNewRecord)
			{
			    int index = r.ParentChildTable.DisplayElements.IndexOf(r);
		        return "#ADDNEW"+index.ToString()+"#";
			}
			return r.GetSourceIndex().ToString();
		}

		/// <summary>
		/// Gets the unique id in a table for a group
		/// </summary>
		static string GetGroupId(Group group)
		{
			return group.ParentGroup.Groups.IndexOf(group).ToString();
		}

		/// <summary>
		/// Gets the id of a group for internal use, built from its category keys.
		/// </summary>
		internal static string InternalGetGroupId(Group group)
		{
			string groupID = string.Empty;
			foreach(object val in group.CategoryKeys)
			{
				if(groupID != string.Empty)
				{
					groupID += "#";
				}
				groupID += val.ToString();
			}
			return groupID;
		}

		/// <summary>
		/// Parses a grid element id
		/// </summary>
		public static void ParseElementId(string elementId, out string renderId, out string elemType, out int level, out string key)
		{
			char [] delim = {'~'};
			string [] tokens = elementId.Split(delim);
			if(tokens.Length == 4)
			{
				renderId = tokens[0];
				elemType = tokens[1];
				level = int.Parse(tokens[2]);
				key = tokens[3];
				int nextOpeningBrackets = key.IndexOf("*R");
				if(nextOpeningBrackets != -1)
				{
					key = key.Substring(0, nextOpeningBrackets);
				}
			}
			else
			{
				renderId = null;
				elemType = null;
				level = -1;
				key = null;
			}
		}
	}
}
