using System;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Drawing.Imaging;
using System.ComponentModel.Design;

using Syncfusion.Windows.Forms;
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Grouping;
using Syncfusion.Drawing;
using Table = Syncfusion.Grouping.Table;
using BorderStyle = System.Web.UI.WebControls.BorderStyle;
using Image = System.Drawing.Image;
using CheckBox = System.Web.UI.WebControls.CheckBox;
using Control = System.Web.UI.Control;


namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Utility helper class to initialize WebControls from Style Objects.
	/// </summary>
	public class GridRenderUtils
	{
		#region Various Controlinits

		internal static bool IsAddNewCell(GridStyleInfo style)
		{
			return (((GridTableCellStyleInfoIdentity)style.Identity).TableCellType == GridTableCellType.AddNewRecordFieldCell);
		}

		internal static void InitNumericUpDownFromStyle(NumericTextBox ntb, GridStyleInfo style)
		{
			ntb.IncrementStep = style.NumericUpDown.Step;
			ntb.MinValue = (double)style.NumericUpDown.Minimum;
			ntb.MaxValue = (double)style.NumericUpDown.Maximum;

			if (IsAddNewCell(style))
				// for compat with NumericUpDown we design: 
				// no initial value in add row
				return;

			TypeConverter converter = TypeDescriptor.GetConverter(typeof(double));

			if (style.CellValue == null || style.CellValue == DBNull.Value)
			{
				// nor for a field without a value
			}
			else if (converter.CanConvertFrom(style.CellValue.GetType()))
				ntb.Value = (double)converter.ConvertFrom(style.CellValue);
			else
			{
				converter = TypeDescriptor.GetConverter(style.CellValueType);
				if ( converter.CanConvertTo(typeof(double)) )
					ntb.Value = (double)converter.ConvertTo(style.CellValue, typeof(double));
			}

			// Hack to prevent recalculating total width
			// after adding the control again :)
			((WebControl)ntb).Attributes.Add("NoRecalculateWidth", "1");
		}

		internal static void InitMaskEditFromStyle(MaskedEditTextBox metb, GridStyleInfo style)
		{
			metb.Mask = style.MaskEdit.Mask;

			// for compat with MaskedEdit Control we design: 
			// no initial value in add row
			if (! IsAddNewCell(style))
			{
				metb.PassivePromptCharacter = '_';

				metb.Value = style.FormattedText;
			}

			// Hack to prevent recalculating total width
			// after adding the control again :)
			((WebControl)metb).Attributes.Add("NoRecalculateWidth", "1");
		}
		
		internal static void InitCurrencyTextBoxFromStyle(CurrencyTextBox ctb, GridStyleInfo style)
		{
			// for compat with CurrencyTextBox we design: 
			// no initial value in add row (nor for a field without a value)
			if (! IsAddNewCell(style) && style.CellValue != null && style.CellValue != DBNull.Value)
			{
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(double));

				if (converter.CanConvertFrom(style.CellValue.GetType()))
					ctb.Value = (double)converter.ConvertFrom(style.CellValue);
				else
				{
					converter = TypeDescriptor.GetConverter(style.CellValueType);
					if ( converter.CanConvertTo(typeof(double)) )
						ctb.Value = (double)converter.ConvertTo(style.CellValue, typeof(double));
				}
			}

			// Hack to prevent recalculating total width
			// after adding the control again :)
			((WebControl)ctb).Attributes.Add("NoRecalculateWidth", "1");
		}

		internal static void InitDDCalControlFromStyle(DropDownCalendarControl ddCal, GridStyleInfo style)
		{
			ddCal.EnableNullDate = true;
			ddCal.EnableNullKeys = true;
			if (IsAddNewCell(style))
				// for compat with DropDownCalendar we design: 
				// no initial value in add row
				ddCal.IsNullDate = true;
			else
			{
				if (style.CellValue == null || style.CellValue == DBNull.Value)
					// just an addendum, since they may set the value to null
					// we have to handle this case
					ddCal.IsNullDate = true;
				else
				{
					ddCal.Value = DateTime.Parse(style.Text);
				}
			}

			// Hack to prevent recalculating total width
			// after adding the control again :)
			((WebControl)ddCal).Attributes.Add("NoRecalculateWidth", "1");

			ddCal.CustomFormat = style.Format;
		}

		internal static void InitRadioButtonListFromStyle(DerivedRadioButtonList rbList, GridStyleInfo style, out bool exclusive)
		{
			exclusive = style.ExclusiveChoiceList;

			// create RBList items from style
			object dataSource = GetStyleDataSource(style);
			
			if ( dataSource != null )
				if ( dataSource != rbList.DataSource ||
					rbList.DataTextField != style.DisplayMember)
				{
					rbList.DataSource = null;
					rbList.DataTextField = style.DisplayMember;
					rbList.DataValueField = style.ValueMember;
					rbList.DataSource = dataSource;
				}
			
			if ( ! IsAddNewCell(style))
				rbList.MySelectedValue = style.Text;
		}

		internal static void InitCheckBoxFromStyle(CheckBox checkBox, GridStyleInfo style)
		{
			CultureInfo ci = style.GetCulture(true);
			string checkedValue = "";
			GridCheckBoxCellInfo readOnlyInfo = style.ReadOnlyCheckBoxOptions;
			string textValue;
			
			if (readOnlyInfo != null && readOnlyInfo.CheckedValue != null)
				checkedValue = readOnlyInfo.CheckedValue;

			if (GridUtil.IsEmpty(checkedValue))
				checkedValue = "1";

			textValue = style.Text;

			checkBox.Checked = textValue.ToLower(ci) == checkedValue.ToLower(ci);
		}

		internal static object GetTransformedFieldValue(object fieldValue, 
			FieldDescriptor fd)
		{
			if (fd.GetPropertyType() == typeof(bool))
			{
				if (fieldValue == null)
					fieldValue = false;
				else if (fieldValue.ToString()== "on") // from checkbox
					fieldValue = true;
			}
			return fieldValue;
		}

		internal static void FillWithChoices(MultiColumnDropDownCombo ddl,
			GridStyleInfo style)
		{
			object dataSource = GetStyleDataSource(style);
			
			if ( dataSource != null && dataSource != ddl.DataSource)
			{

				ddl.DataSource = dataSource;

				// WORKAROUND for setting text field / value field from style 
				// because DataTextFormatField works only with DataTextField (which is usually the same 
				// as the ValueFieldName)
				GridTableCellStyleInfo tableCellStyle = style as GridTableCellStyleInfo;
				GridTableCellStyleInfoIdentity id = tableCellStyle.TableCellIdentity;
				GridColumnDescriptor cd = id.Column;

				FieldDescriptor fd = cd.FieldDescriptor;
				if (fd != null)
				{
					GridRelationDescriptor rd = (GridRelationDescriptor)fd.GetRelation();
					// a plain field (fed by a choice list or data source) has no related field: its choices show their first column
					string displayMember = rd != null ? fd.GetRelatedDescriptor().MappingName : null;

					if (rd != null)
						ddl.DataTextFormatField = "{" + displayMember + "}";

					int valueFieldColIndex = 0;

					if (rd != null && rd.ChildTableDescriptor.VisibleColumns.Count > 0)
					{
						BoundColumn bc;
						bool visibleCol, keyCol;
						int colindex = 0;
						// only one key can be associated with this combo
						string valueMember = rd.RelationKeys[0].ChildKeyFieldName;

						foreach(GridColumnDescriptor relCol in rd.ChildTableDescriptor.Columns)
						{
							displayMember = relCol.Name;
							visibleCol = rd.ChildTableDescriptor.VisibleColumns.Contains(displayMember);
							keyCol = rd.ChildTableDescriptor.PrimaryKeyColumns.Contains(displayMember);
							if (! visibleCol && ! keyCol)
								continue;

							bc = new BoundColumn();
							bc.HeaderText = displayMember;
							bc.DataField = displayMember;

							// we add all columns of which we found amongst the VisibleColumns or
							// the PrimaryKeyColumns just to be on the safe side to fetch all needed information
							// for preselection operations which is based on the comparison with 
							// PrimaryKey Values
							bc.Visible = visibleCol;
							ddl.Columns.Add(bc);

							if (keyCol)
								// only one key can be associated with this combo
								ddl.DataGrid.DataKeyField = displayMember;

							if (displayMember == valueMember)
								valueFieldColIndex = colindex;

							colindex++;
						}

						ddl.AutoGenerateColumns = false;
					}

					// have to dataBind again
					((Control)ddl).DataBind();

					// we will have to find the right index of the value
					// matching the style if we don't have a ValueMember
					int itemCount = ddl.Items.Count;

					string cellValue = Convert.ToString(style.CellValue);
					for(int i=0; i<itemCount;i++)
					{
						// iterate over all DataGrid Items to find the match (we can only access / select items when they are already visible in the 
						// drop down window)
						DataGridItem item = ddl.Items[i];
						if (cellValue == item.Cells[valueFieldColIndex].Text)
						{
							ddl.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}

		internal static void FillWithChoices(DerivedDropDownList listBox,
			GridStyleInfo style, out bool exclusive)
		{
			exclusive = style.ExclusiveChoiceList;
			
			// create ddl items from style
			object dataSource = GetStyleDataSource(style);
			
			if ( dataSource != null )
				if ( dataSource != listBox.DataSource ||
					listBox.DataTextField != style.DisplayMember||
					listBox.DataValueField != style.ValueMember)
				{
					listBox.DataSource = null;
					listBox.DataTextField = style.DisplayMember;
					listBox.DataValueField = style.ValueMember;
					
					listBox.DataSource = dataSource;
				}

			if (! IsAddNewCell(style))
				listBox.MySelectedValue = style.Text;
		}

		private static object GetStyleDataSource(GridStyleInfo style)
		{
			if (style.ChoiceList != null && style.ChoiceList.Count > 0)
				return style.ChoiceList;

			if (style.DataSource != null)
				return style.DataSource;

			GridTableCellStyleInfo tableCellStyle = style as GridTableCellStyleInfo;
			GridTableCellStyleInfoIdentity id = tableCellStyle.TableCellIdentity;
			Element el = id.DisplayElement;
			Record r = el.ParentRecord;
			Table table = r.ParentTable;
			GridColumnDescriptor cd = id.Column;
			FieldDescriptor fd = cd.FieldDescriptor;

			if (fd != null)
			{
				RelationDescriptor rd = fd.GetRelation();
				if (fd.IsRelatedField())
				{
					if (fd.IsComplexPropertyField())
						return ((GridTable)table.RelatedTables[rd.Name]).TopLevelGroup.GroupTypedListRecords;
					else if (rd.RelationKind == RelationKind.OneToOne)
						return r.GetRelatedChildTable(rd).GroupTypedListRecords;
					else if (rd.RelationKeys.Count > 0)
					{
						GridTable childTable = (GridTable)table.RelatedTables[rd.Name];
						if (childTable != null)
						{
							if (rd.RelationKeys.Count == 1)
								return childTable.TopLevelGroup.GroupTypedListRecords;

							object[] fieldValues = new object[rd.RelationKeys.Count - 1];

							// get all parentTable Key field Values
							for (int i=0;i<rd.RelationKeys.Count - 1; i++)
								fieldValues[i] = r.GetValue(rd.RelationKeys[i].ParentKeyField);

							ChildTable cr = childTable.AddChildTableIfNotExists(fieldValues);
							return cr.GroupTypedListRecords;
						}
					}
				}
				else
				{
					// some anoying shortcut because we don't have a lenthy relationship 
					PropertyDescriptor pd = fd.GetPropertyDescriptor();
					if ( pd != null )
					{
						// StandardValues
						if (pd.Converter != null && pd.Converter.CanConvertTo(typeof(string)) 
							&& pd.Converter.GetStandardValuesSupported()) 
							return GetCachedStandardValues(pd.Converter, pd.PropertyType);
					}
				}
			}

			return null;
		}

		// copied from Windows.Forms.Grid properties dataSource choice
		// helper method(s)
		private static TypeConverter GetTypeConverter(GridStyleInfo style)
		{
			PropertyDescriptor pd = style.PropertyDescriptor;
			if (pd != null)
				return pd.Converter;

			Type t = style.CellValueType;
			if (t != null)
				return TypeDescriptor.GetConverter(t);

			return null;
		}

		private static Hashtable collectionToIListTable = Hashtable.Synchronized(new Hashtable());

		private static GridPropertyStandardValuesList GetCachedStandardValues(TypeConverter converter, Type propertyType)
		{
			if (converter != null && converter.GetStandardValuesSupported())
			{
				// can't be cached on converter, because for some reason Hashtable compare returns true
				// for 2 columns from the same type
				string key = converter.GetType().FullName + "@" + propertyType.FullName;

				if (collectionToIListTable.Contains(key))
					return collectionToIListTable[key] as GridPropertyStandardValuesList;

				ICollection standardValues = converter.GetStandardValues();

				GridPropertyStandardValuesList list = new GridPropertyStandardValuesList("Value", propertyType);
				list.AddRange(standardValues);
				collectionToIListTable[key] = list;

				return list;
			}
			return null;
		}

		internal static void InitRecordEditModeControl(WebControl control, GridGroupingControl gridControl, DescriptorBase gcd, GridRow gridRow)
		{
			control.TabIndex = gridControl.TabIndex;

			if ( gridRow.DisplayElement.Kind != DisplayElementKind.RecordFieldSelectedCurrently ) 
				control.Width = Unit.Percentage(100);
			else 
				control.Width = Unit.Pixel(1);

			control.Attributes.Add("onclick", "event.cancelBubble = true;");
			control.Attributes.Add("onmousemove", "event.cancelBubble = true;");

			if (gcd != null)
				control.ID = gridRow.ID + "^" + gcd.GetName();
		}

		#endregion

		#region GridStyle to WebControl / WebControl Collection Transformations

		/// <summary>
		/// Takes a Syncfusion.Windows.Forms.Grid.GridBorderStyle and converts it into a System.Web.UI.WebControls.BorderStyle.
		/// </summary>
		/// <param name="gbs">The Syncfusion.Windows.Forms.GridBorderStyle member to convert.</param>
		/// <returns>The converted System.Web.UI.WebControls.BorderStyle member.</returns>
		public static BorderStyle GetBorderStyleFromGBS(GridBorderStyle gbs)
		{
			switch(gbs)
			{
				case GridBorderStyle.Dashed:
				case GridBorderStyle.DashDot:
				case GridBorderStyle.DashDotDot:
					return BorderStyle.Dashed;
				case GridBorderStyle.Dotted:
					return BorderStyle.Dotted;
				case GridBorderStyle.None:
					return BorderStyle.None;
				case GridBorderStyle.NotSet:
					return BorderStyle.NotSet;
				case GridBorderStyle.Solid:
					return BorderStyle.Solid;
				case GridBorderStyle.Standard:
					return BorderStyle.Solid;
				default:
					return BorderStyle.Solid;
			}
		}

		private static HorizontalAlign GetHAFromGHA(GridHorizontalAlignment gha)
		{
			switch(gha)
			{
				default:
				case GridHorizontalAlignment.Left:
					return HorizontalAlign.Left;
				case GridHorizontalAlignment.Right:
					return HorizontalAlign.Right;
				case GridHorizontalAlignment.Center:
					return HorizontalAlign.Center;
			}
		}
		
		/// <summary>
		/// Takes a Syncfusion.Windows.Forms.Grid.GridVerticalAlignment and converts it into a System.Web.UI.WebControls.VerticalAlign.
		/// </summary>
		/// <param name="gva">The Syncfusion.Windows.Forms.GridVerticalAlignment member to convert.</param>
		/// <returns>The converted System.Web.UI.WebControls.VerticalAlign member.</returns>
		public static VerticalAlign GetVAFromGVA(GridVerticalAlignment gva)
		{
			switch(gva)
			{
				default:
				case GridVerticalAlignment.Middle:
					return VerticalAlign.Middle;
				case GridVerticalAlignment.Top:
					return VerticalAlign.Top;
				case GridVerticalAlignment.Bottom:
					return VerticalAlign.Bottom;
			}
		}

		#endregion

		#region Brush stuff

		private static string GetBrushInfoKey(BrushInfo bi)
		{
			int fixGCBug = bi.GetHashCode();
			string colstr = fixGCBug.ToString();
			foreach(Color c in bi.GradientColors)
				colstr+=c.Name;

			return colstr;
		}

		private static void SetBackgroundImageFromStyle(TableCell cell, GridTableCellStyleInfo style, Page page)
		{
			ImageHolder holder = null;
			Image bgImage = null;
			object ChangeID = null;
			string repeat = string.Empty;

			if (style.BackgroundImage != null)
			{
				ChangeID = style.BackgroundImage;
				holder = ImageHolder.GetImage(ChangeID);				

				if ( holder == null) 
					bgImage = style.BackgroundImage;
			}
			else if ( style.Interior.Style == BrushStyle.Gradient)
			{
				ChangeID = GetBrushInfoKey(style.Interior);
				holder = ImageHolder.GetImage(ChangeID);				
				// a cached gradient tiles as a new one does
				repeat = style.Interior.GradientStyle == GradientStyle.Vertical ? "repeat-y" : "repeat-x";

				if ( holder == null) 
				{
					int width = 0, height = 0;
					// render a test bitmap and try
					if (style.Interior.GradientStyle == GradientStyle.Vertical)
					{
						width = 1000	;
						height = 10;
						repeat = "repeat-y";
					}
					else
					{
						width = 10;
						height = 50;
						repeat = "repeat-x";
					}

					Bitmap bmp = new Bitmap(width, height, PixelFormat.Format16bppRgb565);
					bmp.SetResolution(96, 96);
					
					Graphics g = Graphics.FromImage(bmp);
					BrushPaint.FillRectangle(g, new Rectangle(new Point(0,0), bmp.Size), style.Interior);
					g.Dispose();

					MemoryStream s = new MemoryStream();
					bmp.Save(s, ImageFormat.Bmp);
					bmp.Dispose();
					s.Position = 0;
					bgImage = Image.FromStream(s);
				}
			}
			
			if (holder == null && bgImage != null)
				holder = new ImageHolder(bgImage, bgImage.Size, page, ChangeID);

			if (holder != null)
			{

				holder.RenderAsCellBG(cell);
                cell.Style.Add("BACKGROUND-REPEAT", repeat);
            }
		}
		#endregion


		#region Style to WebControl Initializers

		internal static void InitCellFromStyle(TableCell cell, GridTableCellStyleInfo style, Page page)
		{
			if (cell.Controls.Count == 0)
				cell.Text = System.Web.HttpUtility.HtmlEncode(style.FormattedText);

			cell.ToolTip = style.CellTipText;
			cell.Wrap = style.WrapText;

			if (style.CssClass == string.Empty)
			{
				ApplyStyle(cell, style, page);

				if(style.HasBorders)	//Set the CSS style properties of the table cell if the style has borders.
					SetCellStyleFromGridBorderStyle(cell, style);
				else
					cell.Style.Add("border", "none");
			}
			else
			{
				if (style.IsHandled)
				{
					ApplyStyle(cell, style, page);
					// And if that didn't help, 
					// we last try to use the emulation mode:
					// set borders from style
					// put cell text in a webcontrol
					if(style.HasBorders)	//Set the CSS style properties of the table cell if the style has borders.
						SetCellStyleFromGridBorderStyle(cell, style);
				}

			}
		}

		private static void ApplyStyle(TableCell cell, GridTableCellStyleInfo style, Page page)
		{
			if (style.HasCssClass)
				cell.CssClass = style.CssClass;
		
			cell.BackColor = style.BackColor;
			cell.ForeColor = style.TextColor;

			if (style.HasBackgroundImage)
				SetBackgroundImageFromStyle(cell, style, page);

			if (style.HasHorizontalAlignment)
				cell.HorizontalAlign = GetHAFromGHA(style.HorizontalAlignment);

			if (style.HasVerticalAlignment)
				cell.VerticalAlign = GetVAFromGVA(style.VerticalAlignment);

			// replace all spaces with &nbsp; since Render HTML is not HTML compilant
			if (cell.Controls.Count == 0 && ! cell.Wrap)
				cell.Text = Utils.ReplaceSpaces(cell.Text);

			if (style.HasRightToLeft)
			{
				if (style.RightToLeft != RightToLeft.Inherit)
					cell.Style.Add("direction", (style.RightToLeft == RightToLeft.Yes) ? "rtl" : "ltr");
			}

			if (style.HasCharacterCasing && style.CharacterCasing != CharacterCasing.Normal)
				cell.Style.Add("text-transform", (style.CharacterCasing == CharacterCasing.Lower) ? "lowercase" : "uppercase");

			InitCellFromGridFont(cell, style.Font);

			if (style.HasBorderMargins)
				//Set the CSS style properties of the table cell if the style has margins.
				SetCellMarginsFromGridBorderMargins(cell, style);
			if (style.HasTextMargins)
				//Set the CSS style properties of the table cell if the style has margins.
				SetCellPaddingFromGridTextMargins(cell, style);
		}



		private static void InitDropDownListFromGridFont(DropDownList ddl, GridFontInfo gridFont)
		{
			ddl.Font.Bold = gridFont.Bold;
			ddl.Font.Italic = gridFont.Italic;
			ddl.Font.Name = gridFont.Facename;
			if (gridFont.Size != 0)
			{
				ddl.Font.Size = new FontUnit((int)gridFont.Size);
			}
			ddl.Font.Strikeout = gridFont.Strikeout;
			ddl.Font.Underline = gridFont.Underline;
			if (gridFont.Orientation == 270 || gridFont.Orientation == 90)
			{
				ddl.Style.Add("writing-mode","tb-rl");
			}
		}

		internal static void InitDropDownListFromStyle(DropDownList ddl, GridTableCellStyleInfo style, Page page)
		{
			if(style.CssClass == string.Empty)
			{
				ddl.BackColor = style.BackColor;
				ddl.ForeColor = style.TextColor;
				InitDropDownListFromGridFont(ddl, style.Font);
			}
		}
		#endregion

		#region GridStyle to WebControl / WebControl Collection Transformations

		/// <summary>
		/// Sets the all paddings of the <see cref="System.Web.UI.WebControls.TableCell" /> of the corresponding grid cell to the given values.
		/// </summary>
		/// <param name="cell">This restricted parameter type is an ASP.NET table cell.</param>
		/// <param name="style">This unrestricted parameter type constriancts the grid cell style.</param>
		public static void SetCellPaddingFromGridTextMargins(TableCell cell, GridTableCellStyleInfo style)
		{
			int allPadding = GetAllTextMargins(style), defaults = 1;
			if (allPadding != -1)
			{
				if (allPadding != defaults)
				{
					cell.Style.Add("padding",allPadding.ToString()+"px");
				}
			}
			else
			{		
				if (style.TextMargins.Left != defaults)
				{
					cell.Style.Add("padding-left",style.TextMargins.Left.ToString() + "px");
				}
				
				if (style.TextMargins.Top != defaults)
				{
					cell.Style.Add("padding-top",style.TextMargins.Top.ToString() + "px");
				}
				
				if (style.TextMargins.Bottom != defaults)
				{
					cell.Style.Add("padding-bottom",style.TextMargins.Bottom.ToString() + "px");
				}
				
				if (style.TextMargins.Right != defaults)
				{
					cell.Style.Add("padding-right",style.TextMargins.Right.ToString() + "px");
				}
				
			}
		}

		/// <summary>
		/// Sets the all border margins of the <see cref="System.Web.UI.WebControls.TableCell" /> of the corresponding grid cell to the given values.
		/// </summary>
		/// <param name="cell">This restricted parameter type is an ASP.NET table cell.</param>
		/// <param name="style">This unrestricted parameter type constriancts the grid cell style.</param>		
		public static void SetCellMarginsFromGridBorderMargins(TableCell cell, GridTableCellStyleInfo style)
		{
			int allMargin = GetAllBorderMargins(style), defaults = 0;
			if (allMargin != -1)
			{
				if (allMargin != defaults)
				{
					cell.Style.Add("margin",allMargin.ToString()+"px");
				}
			}
			else
			{		
				if (style.BorderMargins.Left != defaults)
				{
					cell.Style.Add("margin-left",style.BorderMargins.Left.ToString() + "px");
				}

				if (style.BorderMargins.Top != defaults)
				{
					cell.Style.Add("margin-top",style.BorderMargins.Top.ToString()  + "px");
				}
				
				if (style.BorderMargins.Bottom != defaults)
				{
					cell.Style.Add("margin-bottom",style.BorderMargins.Bottom.ToString() + "px");
				}

				if (style.BorderMargins.Right != defaults)
				{
					cell.Style.Add("margin-right",style.BorderMargins.Right.ToString() + "px");
				}		
			}
		}

		/// <summary>
		/// Sets the CSS style properties of the <see cref="System.Web.UI.WebControls.TableCell" /> of the corresponding grid cell to the given values.
		/// </summary>
		/// <param name="cell">This restricted parameter type is an ASP.NET table cell.</param>
		/// <param name="style">This unrestricted parameter type constriancts the grid cell style.</param>		
		public static void SetCellStyleFromGridBorderStyle(TableCell cell, GridTableCellStyleInfo style)
		{
			//First set all the borders to have uniform look, then selectively alter individual borders wherever unequal.
			GridBorder borderAll = GetAllBorderInfo(style);
			cell.BorderStyle = GetBorderStyleFromGBS(borderAll.Style);
			if(cell.BorderStyle != BorderStyle.NotSet)
				cell.BorderColor = borderAll.Color;
			if(cell.BorderStyle != BorderStyle.NotSet)
				cell.BorderWidth = borderAll.Width;
			if (style.Borders.Top.Style != GridBorderStyle.NotSet && style.Borders.Top != borderAll)
			{
				SetPartialBorderStyleExcludingAllBorder(cell, style.Borders.Top, "top");
			}
			if (style.Borders.Left.Style != GridBorderStyle.NotSet && style.Borders.Left != borderAll)
			{
				SetPartialBorderStyleExcludingAllBorder(cell, style.Borders.Left, "left");
			}
			if (style.Borders.Right.Style != GridBorderStyle.NotSet && style.Borders.Right != borderAll)
			{
				SetPartialBorderStyleExcludingAllBorder(cell, style.Borders.Right, "right");
			}
			if (style.Borders.Bottom.Style != GridBorderStyle.NotSet && style.Borders.Bottom != borderAll)
			{
				SetPartialBorderStyleExcludingAllBorder(cell, style.Borders.Bottom, "bottom");
			}
		}

		/// <summary>
		/// Sets the CSS style properties of the <see cref="System.Web.UI.WebControls.TableCell" /> of the corresponding grid cell to the given values.
		/// </summary>
		/// <param name="cell">This restricted parameter type is an ASP.NET table cell.</param>
		/// <param name="partialBorder">This parameter type constriancts the <see cref="System.Windows.Forms.Grid.GridBorder" /> as apart border of the table cell border that is to be set.</param>	
		/// <param name="borderType">This unrestricted parameter type constriancts the border type to be set of the table cell border that is to be set.</param>	
		private static void SetPartialBorderStyleExcludingAllBorder(TableCell cell, GridBorder partialBorder, string borderType)
		{
			string styleString = string.Empty;

			styleString += System.Drawing.ColorTranslator.ToHtml(partialBorder.Color);
			styleString += " ";
			styleString += GetBorderStyleFromGBS(partialBorder.Style).ToString();
			styleString += " ";
			styleString += partialBorder.Width.ToString() + "px";

			cell.Style.Add("border-" + borderType, styleString);
		}

		/// <summary>
		/// Returns the all padding values of the <see cref="System.Web.UI.WebControls.TableCell" /> of the corresponding grid cell.
		/// It returns '-1' if all padding values are not equal.
		/// </summary>
		/// <param name="style">This unrestricted parameter type constriancts the grid cell style as parameter.</param>	
		/// <returns>This integer type returns all paddings of the same value among bottom, left, right, top paddings.</returns>
		private static int GetAllTextMargins(GridTableCellStyleInfo style)
		{
			int all = -1;
			if (style.TextMargins.Top == style.TextMargins.Bottom &&
				style.TextMargins.Top == style.TextMargins.Left &&
				style.TextMargins.Top == style.TextMargins.Right)
			{
				all = style.TextMargins.Top;
			}
			return all;
		}



		private static void InitCellFromGridFont(TableCell cell, GridFontInfo gridFont)
		{
			cell.Font.Bold = gridFont.Bold;
			cell.Font.Italic = gridFont.Italic;
			cell.Font.Name = gridFont.Facename;
			if (gridFont.Size != 0)
			{
				cell.Font.Size = new FontUnit((int)gridFont.Size);
			}
			cell.Font.Strikeout = gridFont.Strikeout;
			cell.Font.Underline = gridFont.Underline;
			if (gridFont.Orientation == 270 || gridFont.Orientation == 90)
			{
				cell.Style.Add("writing-mode","tb-rl");
			}
		}

		/// <summary>
		/// Returns the all border margins values of the <see cref="System.Web.UI.WebControls.TableCell" /> of the corresponding grid cell.
		/// It returns '-1' if all border margins values are not equal.
		/// </summary>
		/// <param name="style">This unrestricted parameter type constriancts the grid cell style as parameter.</param>
		/// <returns>This integer type returns all border margins of the same value among bottom, left, right, top border margins.</returns>
		private static int GetAllBorderMargins(GridTableCellStyleInfo style)
		{
			int all = -1;
			if (style.BorderMargins.Top == style.BorderMargins.Bottom &&
				style.BorderMargins.Top == style.BorderMargins.Left &&
				style.BorderMargins.Top == style.BorderMargins.Right)
			{
				all = style.BorderMargins.Top;
			}
			return all;
		}

		/// <summary>
		/// Returns the border value if all border values are the same, else returns an empty border.
		/// </summary>
		/// <param name="style">This unrestricted parameter type constriancts the grid cell style as parameter.</param>
		/// <returns>This <see cref="System.Windows.Forms.Grid.GridBorder" /> type returns the border of the same value among bottom, left, right, top.</returns>
		private static GridBorder GetAllBorderInfo(GridTableCellStyleInfo style)
		{
			if(style.Borders.Top.IsEmpty || style.Borders.Left.IsEmpty || style.Borders.Right.IsEmpty || style.Borders.Bottom.IsEmpty)
				//If any of the border values is empty, return an empty border.
				return GridBorder.Empty;
            
            Color color = Color.Empty;
            if(style.Borders.Top.Color == style.Borders.Left.Color &&
                style.Borders.Top.Color == style.Borders.Bottom.Color &&
                style.Borders.Top.Color == style.Borders.Right.Color && color != style.Borders.Top.Color)
            {
                color = style.Borders.Top.Color;
            }

			GridBorderStyle gbs = GridBorderStyle.NotSet;
			if (style.Borders.Top.Style == style.Borders.Left.Style &&
				style.Borders.Top.Style == style.Borders.Bottom.Style &&
				style.Borders.Top.Style == style.Borders.Right.Style && gbs != style.Borders.Top.Style)
			{
				//If all the border values are same, pass the border style on to the evaluation.
				gbs = style.Borders.Top.Style;
			}

			GridBorderWeight gbw = GridBorderWeight.Medium;
			if (style.Borders.Top.Weight == style.Borders.Left.Weight &&
				style.Borders.Top.Weight == style.Borders.Bottom.Weight &&
				style.Borders.Top.Weight == style.Borders.Right.Weight && gbw != style.Borders.Top.Weight)
			{
				//If all the border weights are same, pass the border style on to the evaluation.
				gbw = style.Borders.Top.Weight;
			}
			return new GridBorder(gbs, color, gbw);
		}
		#endregion
    }
}
