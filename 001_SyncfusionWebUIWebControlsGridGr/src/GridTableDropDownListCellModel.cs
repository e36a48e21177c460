/*
 * Builds the display text of a drop-down cell whose column is bound through a relation. A
 * QueryCellFormattedText handler gets the first chance to supply the text. Otherwise the value is
 * resolved in one of three ways. A complex property is read from its data row. A keyword relation
 * is turned into comma-joined summary values. Any other relation looks up the related record and
 * takes the value of the related field. The result is then formatted with the style's format and
 * culture.
 */
using System;
using Syncfusion.Windows.Forms.Grid;
using System.Runtime.Serialization;
using Syncfusion.Grouping;
using System.Globalization;
using Syncfusion.Collections.BinaryTree;
using Syncfusion.Styles;
using System.Text;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Specifies the model of a cell in a GridTable.
    /// </summary>
    [Serializable]
    public class GridTableDropDownListCellModel : GridDropDownGridListControlCellModel
    {
        #region Constructors
        /// <summary>
        /// Initializes a new class instance for GridModel.
        /// </summary>
        /// <param name="grid">grid</param>
        public GridTableDropDownListCellModel(GridModel grid)
            : base(grid)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridTableDropDownListCellModel"/> class with two serialized data.
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        protected GridTableDropDownListCellModel(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {
        }
        #endregion

        #region Overriden methods
        /// <summary>
        /// Get formatted string from grid value, using the grid cell format capabilities.
        /// </summary>
        /// <param name="style">style</param>
        /// <param name="value">value</param>
        /// <param name="textInfo">textinfo</param>
        /// <returns>string</returns>
        public override string GetFormattedText(GridStyleInfo style, object value, int textInfo)
        {
            GridTableCellStyleInfoIdentity si = GridTableCellStyleInfo.GetTableCellIdentity(style);
            GridCellTextEventArgs e = new GridCellTextEventArgs("", style, value, textInfo);
            // If a handler sets Handled, its text is returned and nothing below runs.
            Grid.RaiseQueryCellFormattedText(e);
            if (e.Handled)
            {
                return e.Text;
            }

            // nf stays null, so only the culture and the format string drive formatting.
            NumberFormatInfo nf = null;
            CultureInfo culture = style.CultureInfo;

            FieldDescriptor fdFrom = si.Column.FieldDescriptor;
            FieldDescriptor fd = fdFrom.GetRelatedDescriptor();
            FieldDescriptor fdNested = fdFrom.GetNestedRelatedDescriptor();
            Type pt = fd != null ? fd.GetPropertyType() : null;
            RelationDescriptor rel = fdFrom.GetRelation();

            // Because && binds tighter than ||, this returns empty when there is no related field,
            // or when a child-list or keyword relation has a byte array type or no relation keys.
            if (fd == null || (rel.RelationKind == RelationKind.UniformChildList || rel.RelationKind == RelationKind.ForeignKeyKeyWords) && (pt == typeof(byte[]) || rel.RelationKeys.Count == 0))
            {
                return ""; // no not format abbreviations here
            }

            Record parentRecord = Record.GetParentRecord(si.DisplayElement);

            if (fdFrom.IsComplexPropertyField())
            {
                value = fdFrom.GetValueFromDataRow(value);
                pt = fdFrom.GetPropertyType();
            }
            else if (rel.RelationKind == RelationKind.ForeignKeyKeyWords)
            {
                // A missing related child table gives an empty cell rather than the raw key.
                ChildTable ct = parentRecord.GetRelatedChildTable(rel);
                if (ct == null)
                    return "";

                Table table = ct.ParentTable;
                ITreeTableSummary[] summaries = ct.GetSummaries(table);

                SummaryDescriptor summaryDescriptor = fdFrom.GetRelatedSummaryDescriptor();
                if (summaryDescriptor == null)
                {
                    // relationship table does not support summaries for selected column
                    Console.WriteLine("Could not find summary for " + fdFrom.Name + " in " + table.ParentTableDescriptor.Name);
                }
                int summaryIndex = table.TableDescriptor.Summaries.IndexOf(summaryDescriptor);

                // When no matching summary is found, the value is left unchanged, but it is still
                // formatted as a string below.
                if (summaryIndex != -1)
                {
                    VectorSummary vs = summaries[summaryIndex] as VectorSummary;
                    StringBuilder sb = new StringBuilder();
                    for (int j = 0; j < vs.Values.Length; j++)
                    {
                        if (j > 0)
                            sb.Append(", ");
                        // Nulls and DBNull appear as "null". For example, the values 1, DBNull and
                        // 3 become "1, null, 3".
                        sb.Append(vs.Values[j] == null || vs.Values[j] is DBNull ? "null" : vs.Values[j].ToString());
                    }

                    value = sb.ToString();
                }

                pt = typeof(string);
            }
            else
            {
                // The lookup uses the parent key field of the last relation key, and the cell
                // value serves as the key.
                RelationKey rk = rel.RelationKeys[rel.RelationKeys.Count - 1];
                Record r = parentRecord.GetRelatedRecord(rel, rk.ParentKeyField, value);
                if (r == null)
                {
                    return "";
                }

                value = r.GetValue(fd);
                // The type comes from the nested related descriptor, not from fd.
                pt = fdNested.GetPropertyType();
            }
            return ValueConvert.FormatValue(value, pt, style.Format, culture, nf);
        }
        #endregion
    }
}
