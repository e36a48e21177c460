/*
 * Builds the contents of each HTML table cell the grouping grid renders. InitCell gets a cell, its
 * style, the row and the column, and works in a fixed order: it first gives expand/collapse cells
 * an ID and a client click handler, then fills the cell by style.CellType, and finally applies the
 * style, a placeholder, a width and context-menu handlers. Editors appear only in the current row
 * while editing, and templates take precedence over built-in content. The header helpers, the row
 * header image, the group header and the edit form all build on this; the edit form calls
 * CreateCell and InitCell once for each field. Every element the client script must find is
 * registered with Scripter under an ID built from this control's ID or ClientID.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Web.UI.WebControls.Shared.Common;
using Image = System.Web.UI.WebControls.Image;
using Table = System.Web.UI.WebControls.Table;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public partial class GridGroupingControl : CallbackDataBoundControl, IAutoFormat, IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor, ITableEventsTarget
    {
        #region Private Methods

        /// <summary>
        /// Initializes the cell.
        /// </summary>
        /// <param name="cell">Instance of cell.</param>
        /// <param name="style">Instance of GridTableCellStyle.</param>
        /// <param name="rowElem">Indicates the runtime element in the GridTable.</param>
        /// <param name="gcd">Instance of GridColumnDescriptor.</param>
        /// <param name="cellRange">Instance of cell range.</param>
        /// <param name="gridRow">Instance of GridRow.</param>
        /// <param name="table">Instance of GridTable.</param>
        private void InitCell(TableCell cell, GridTableCellStyleInfo style, Element rowElem, GridColumnDescriptor gcd, Syncfusion.Windows.Forms.Grid.GridRangeInfo cellRange, GridRow gridRow, GridTable table)
        {
            // The editor branches below (text box, calendar, check box, numeric, currency, mask,
            // combo, radio and foreign key) create editing controls only when this is true, so
            // every other row renders as plain content.
            bool bIsCurrent = IsCurrentRow(gridRow);

            // Fix for the ITemplate Bug 
            ITemplate template = (cell is GridCell) ? ((GridCell)cell).Template : null;

            // expand/collapse
            switch (style.TableCellIdentity.TableCellType)
            {
                // Both the group caption and the record expand buttons share one ID scheme and one
                // client handler, which tells them apart by level and key.
                case GridTableCellType.GroupCaptionPlusMinusCell:
                case GridTableCellType.RecordPlusMinusCell:
                {
                    // With a template the cell keeps its own ID and gets no onclick, so the
                    // template is responsible for any expand behavior.
                    if (template == null)
                    {
                        // The server ID and the client ID use the same parts and differ only in
                        // the prefix. For example, ID "gg", level 1 and key "7" give "gg~EB~1~7".
                        cell.ID = CreateElementId("EB", gridRow.Level, gridRow.GetKey());
                        string clientId = CreateClientElementId("EB", gridRow.Level, gridRow.GetKey());
                        Scripter.AddElementID(clientId);
                        // A disabled grid still registers the element ID but gets no click
                        // handler, so the button renders without reacting to clicks.
                        if (Enabled)
                            Scripter.AddElementEvent(clientId, "onclick", "OnEBCl(event)", false);
                        cell.Width = table.DefaultIndentWidth;
                    }
                }
                    break;
            }


            #region Create contained contents
            // The content chosen here depends on the cell type string. The expand/collapse switch
            // above depends on the table cell type, so a single cell can pass through both
            // switches.
            switch (style.CellType)
            {
                case "PushButton":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else
                    {
                        // A Description of "-" marks an expanded row; any other value is treated
                        // as collapsed.
                        bool bExpanded = style.Description == "-";

                        HtmlImage image = new HtmlImage();
                        if (UseAutoFormat)
                        {
                            GridAutoFormatSettingBase format = OwnAutoFormatImpl.GetCurrentAutoFormat();
                            // With auto format the expanded state shows ExpandButtonImgSrc.
                            // Without it the expanded state shows Images.EBCollapse, so the two
                            // image sources run in opposite directions for the same state.
                            image.Src = bExpanded ? format.ExpandButtonImgSrc : format.CollapseButtonImgSrc;
                        }
                        else
                            image.Src = bExpanded ? this.Images.EBCollapse : this.Images.EBExpand;
                        // Added to remove the title text while pointing over the image.
                        image.Attributes.Add("alt", "");

                        cell.Controls.Add(image);
                    }
                }
                    break;
                case "ColumnHeaderCell":
                {
                    #region ColumnHeaderCell

                    // The column header key appears in both the server ID and the client ID, so
                    // client events raised on the header can be traced back to the row element and
                    // column.
                    cell.ID = this.ID + "+" + Utils.GetColumnHeaderKey(rowElem, gcd);

                    string clientId = this.ClientID + "+" + Utils.GetColumnHeaderKey(rowElem, gcd);
                    Scripter.AddElementID(clientId);
                    if (template == null)
                    {
                        if (Enabled)
                        {
                            // Mouse-down on a header starts client-side dragging or sorting. The
                            // move and out handlers below only add hot-tracking feedback.
                            Scripter.AddElementEvent(clientId, "onmousedown", "OnHeaderMouseDown(event)", false);
                            if (HotTrack)
                            {
                                // A flat header uses the dragging back color and the hot-track
                                // border color; otherwise the bright and dark button border colors
                                // are used. Both colors are passed to the script as HTML color
                                // strings.
                                Color draggingBtnColor = FlatStyle ? DraggingHeaderBackColor : brightBtnBorder;
                                Color draggingBtnBorderColor = FlatStyle ? HeaderHotTrackBorderColor : darkBtnBorder;

                                // While printing, no mouse-move handler is emitted, and the
                                // mouse-out handler below is skipped as well.
                                if (!m_bIsPrinting)
                                    Scripter.AddElementEvent(clientId, "onmousemove",
                                       "OnHeaderMouseMove(event, true,"
                                       + (FlatStyle ? "true," : "false,")
                                       + "\"" + ColorTranslator.ToHtml(draggingBtnColor)
                                       + "\",\"" + ColorTranslator.ToHtml(draggingBtnBorderColor)
                                       + "\")", true);
                                if (!FlatStyle && !m_bIsPrinting)
                                    Scripter.AddElementEvent(clientId, "onmouseout", "OnButtonMouseOut()", false);
                            }
                            else
                            {
                                if (!m_bIsPrinting)
                                    Scripter.AddElementEvent(clientId, "onmousemove",
                                        "OnHeaderMouseMove(event, false, false, \"\", \"\")", false);
                            }
                        }

                        DataSourceView view = GetData();
                        HeaderControl header;
                        // When the data source view pages and PageSize is positive,
                        // RestoreSortedColumn and ClearSortedColumns bracket the header creation.
                        // Whatever sorted-column state they set is therefore in place only while
                        // CreateHeaderControl reads gcd.TableDescriptor.SortedColumns to pick the
                        // sort image.
                        if (view.CanPage && PageSize > 0)
                        {
                            RestoreSortedColumn();
                            header = CreateHeaderControl(style,
                               GridRenderUtils.GetVAFromGVA(style.VerticalAlignment),
                               gcd,
                               false,
                               table,
                               clientId);
                            ClearSortedColumns();
                        }
                        else
                        {
                            header = CreateHeaderControl(style,
                                GridRenderUtils.GetVAFromGVA(style.VerticalAlignment),
                                gcd,
                                false,
                                table,
                                clientId);
                        }

                        // The grid's column header class name is applied only when no auto format
                        // is used and the style has no CSS class of its own.
                        if (!UseAutoFormat && string.IsNullOrEmpty(style.CssClass))
                            cell.CssClass = GetColumnHeaderStyleName();
                        cell.Controls.Add(header);
                    }
                    else
                    {
                        InitTemplate(cell, template);
                    }

                    // This runs for both the template branch and the built-in header branch.
                    AddSampleColHeaderCell(table, gcd, cell);
                    #endregion
                }
                    break;
                case "RowHeaderCell":
                {
                    if (template == null)
                    {
                        // Unlike the other template cases, a row header template is instantiated
                        // directly into the cell, not into a wrapper control through InitTemplate.
                        InitRowHeaderCell(cell, rowElem, style, table);
                    }
                    else
                    {
                        template.InstantiateIn(cell);
                    }
                }
                    break;
                case "IndentCell":
                    // Indent cells get the table's indent width and no border. Their content comes
                    // from the &nbsp; placeholder added after the switch.
                    cell.Width = table.DefaultIndentWidth;
                    // IE doesn't support empty cells with borders. e.g. <td width=30 style='border-left: solid 1px black' ></td>
                    // produces a cell that has no left border. However
                    // e.g. <td width=30 style='border-left: solid 1px black' >&nbsp;</td> produces the correct result
                    cell.Style.Add("border", "none");
                    break;
                case "TextBox":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else if (bIsCurrent && ShouldCellBeEditable(gcd))
                    {
                        TextBox txt = ((GridTextBoxCell)cell).TextBox;
                        txt.Text = style.Text;
                        txt.MaxLength = style.MaxLength;
                        GridRenderUtils.InitRecordEditModeControl(txt, this, gcd, gridRow);
                    }
                }
                    break;
                case "Static":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else
                    {
                        GridTableCellType cellType = style.TableCellIdentity.TableCellType;

                        // Static cells show a row header image only for record, alternate record
                        // and add-new record row headers. Other static cells keep only the text
                        // applied after the switch.
                        switch (cellType)
                        {
                            case GridTableCellType.RecordRowHeaderCell:
                            case GridTableCellType.AlternateRecordRowHeaderCell:
                            case GridTableCellType.AddNewRecordRowHeaderCell:
                            {
                                InitRowHeaderCell(cell, rowElem, style, table);
                            }
                                break;
                        }
                    }
                }
                    break;
                case "MonthCalendar":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else if (bIsCurrent && ShouldCellBeEditable(gcd))
                    {
                        // Each editor branch follows the same order: take the control the cell
                        // class already holds, copy the style into it, wire it up with
                        // InitRecordEditModeControl, then add it to the cell.
                        DropDownCalendarControl dd = ((GridDDCalControlCell)cell).DropDownCalendarControl;
                        GridRenderUtils.InitDDCalControlFromStyle(dd, style);
                        GridRenderUtils.InitRecordEditModeControl(dd, this, gcd, gridRow);
                        cell.Controls.Add(dd);
                    }
                }
                    break;
                case "CheckBox":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else if (bIsCurrent && ShouldCellBeEditable(gcd))
                    {
                        CheckBox chk = ((GridCheckBoxCell)cell).CheckBox;
                        GridRenderUtils.InitCheckBoxFromStyle(chk, style);
                        GridRenderUtils.InitRecordEditModeControl(chk, this, gcd, gridRow);
                        cell.Controls.Add(chk);
                    }
                }
                    break;
                case "NumericUpDown":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else if (bIsCurrent && ShouldCellBeEditable(gcd))
                    {
                        NumericTextBox nud = ((GridNumericTextBoxCell)cell).NumericTextBox;
                        GridRenderUtils.InitNumericUpDownFromStyle(nud, style);
                        GridRenderUtils.InitRecordEditModeControl(nud, this, gcd, gridRow);
                        cell.Controls.Add(nud);

                    }
                }
                    break;
                case "Currency":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else if (bIsCurrent && ShouldCellBeEditable(gcd))
                    {
                        CurrencyTextBox cur = ((GridCurrencyTextBoxCell)cell).CurrencyTextBox;
                        GridRenderUtils.InitCurrencyTextBoxFromStyle(cur, style);
                        GridRenderUtils.InitRecordEditModeControl(cur, this, gcd, gridRow);
                        cell.Controls.Add(cur);
                    }
                }
                    break;
                case "MaskEdit":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else if (bIsCurrent && ShouldCellBeEditable(gcd))
                    {
                        MaskedEditTextBox med = ((GridMaskedEditTextBoxCell)cell).MaskedEditTextBox;
                        GridRenderUtils.InitMaskEditFromStyle(med, style);
                        GridRenderUtils.InitRecordEditModeControl(med, this, gcd, gridRow);
                        cell.Controls.Add(med);
                    }
                }
                    break;
                case "ComboBox":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else if (bIsCurrent && IsEditing && (!IsInlineFormEditMode() || FormEditCell != null))
                    {
                        DerivedDropDownList dl = (DerivedDropDownList)((GridDropDownListCell)cell).DropDownList;

                        bool bFDChoicesFilled;
                        // FillWithChoices fills the list from the style's choices before
                        // InitDropDownListFromStyle applies the rest of the style. The filled flag
                        // it returns is not used here.
                        GridRenderUtils.FillWithChoices(dl, style, out bFDChoicesFilled);
                        GridRenderUtils.InitDropDownListFromStyle(dl, style, Page);


                        GridRenderUtils.InitRecordEditModeControl(dl, this, gcd, gridRow);
                        cell.Controls.Add(dl);
                    }
                }
                    break;
                case "ForeignKeyCell":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else if (bIsCurrent && IsEditing && (!IsInlineFormEditMode() || FormEditCell != null))
                    {
                        MultiColumnDropDownCombo dl = ((GridMultiColumnDropDownListCell)cell).GridDDL;
                        GridRenderUtils.FillWithChoices(dl, style);

                        GridRenderUtils.InitRecordEditModeControl(dl, this, gcd, gridRow);
                        // The NoRecalculateWidth attribute is set on the multi-column drop-down,
                        // and the popup found through GetService gets a one-pixel solid black
                        // border.
                        dl.Attributes.Add("NoRecalculateWidth","1");
                        WebControl popup =
                           ((GenericDropDown)dl).GetService(typeof(PopupControlContainer)) as WebControl;

                        popup.BorderStyle = BorderStyle.Solid;
                        popup.BorderWidth = Unit.Pixel(1);
                        popup.BorderColor = Color.Black;

                    }
                }
                    break;
                case "RadioButton":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else if (bIsCurrent && ShouldCellBeEditable(gcd))
                    {
                        DerivedRadioButtonList rbl =
                           (DerivedRadioButtonList)((GridRadioButtonListCell)cell).RadioButtonList;

                        bool rblChoicesFilled;
                        GridRenderUtils.InitRadioButtonListFromStyle(rbl, style, out rblChoicesFilled);
                        GridRenderUtils.InitRecordEditModeControl(rbl, this, gcd, gridRow);
                        cell.Controls.Add(rbl);
                    }
                }
                    break;
                case "FilterBarCell":
                {
                    // The filter bar is either a free-text FilterBox or a drop-down of values. The
                    // two use different ID separators ("$" and "^"), so postbacks from one cannot
                    // be taken for the other.
                    if (TopLevelGroupOptions.ShowFilterBarTextCell)
                    {
                        FilterBox filterBox = new FilterBox(this, gcd, TopLevelGroupOptions.AllowActiveFilteringMode, this.ClientID);
                        filterBox.ID = gridRow.ID + "$" + gcd.GetName();
                        cell.Controls.Add(filterBox);
                    }
                    else
                    {
                        DerivedDropDownList dl = new DerivedDropDownList();
                        dl.EnableViewState = false; 
                        // The (Empty) entry is offered only when both the grid's
                        // TopLevelGroupOptions and the table descriptor's TopLevelGroupOptions
                        // allow it, which amounts to a logical AND of the two settings.
                        bool showEmptyOption = TopLevelGroupOptions.ShowFilterEmptyOption ? TableDescriptor.TopLevelGroupOptions.ShowFilterEmptyOption : false;
                        bool fdChoicesFilled = false;
                        GridTableFilterBarCellModel model = (GridTableFilterBarCellModel)style.CellModel;
                        // The filter bar cell model supplies the list entries, including (All),
                        // (Custom...) and, when requested, (Empty).
                        model.FillWithChoices(dl, style, showEmptyOption, out fdChoicesFilled); 

                        if (UseAutoFormat)
                        {
                            GridAutoFormatSettingBase format = OwnAutoFormatImpl.GetCurrentAutoFormat();
                            dl.CssClass = format.FilterBarCellCssClass;

                        }
                        else
                            GridRenderUtils.InitDropDownListFromStyle(dl, style, Page);


                        GridTableCellStyleInfoIdentity identity = style.Identity as GridTableCellStyleInfoIdentity;
                        // The selection is rebuilt from the filter currently applied to this
                        // column, not from the posted value.
                        RecordFilterDescriptor fd = identity.Table.TableDescriptor.RecordFilters[identity.Column.Name];

                        object selVal = null;
                        if (fd != null)
                        {
                            // Only a single Equals condition maps onto one list entry. For
                            // example, Country Equals "UK" selects "UK", while two conditions or a
                            // LessThan condition select "(Custom...)".
                            if (fd.Conditions.Count == 1 &&
                                fd.Conditions[0].CompareOperator == FilterCompareOperator.Equals)
                            {
                                // CompareValue is used first and CompareText only when
                                // CompareValue is null. A DBNull value, or text equal to "(null)"
                                // in any letter case, selects the "(Empty)" entry.
                                selVal = fd.Conditions[0].CompareValue;
                                if (selVal == null)
                                    selVal = fd.Conditions[0].CompareText;

                                if (selVal == System.DBNull.Value || selVal.ToString().ToLower() == "(null)")
                                   selVal = "(Empty)";


                            }
                            else
                            {
                                selVal = "(Custom...)";
                            }

                        }

                        ListItem litem;
                        if (null != selVal)
                        {
                            // A filter value missing from the list falls back to the "(Custom...)"
                            // entry, so a filter typed elsewhere still shows as active.
                            litem = dl.Items.FindByValue(selVal.ToString());
                            if (litem == null)
                                litem = dl.Items.FindByValue("(Custom...)");

                            litem.Selected = true;
                        }
                        else
                        {
                            // With no filter on the column, "(All)" is selected when the list
                            // contains it; otherwise the browser's default selection stands.
                            litem = dl.Items.FindByValue("(All)");
                            if (litem != null)
                                litem.Selected = true;
                        }

                        GridRenderUtils.InitRecordEditModeControl(dl, this, gcd, gridRow);
                        // The ID is set after InitRecordEditModeControl, and UniqueID and ClientID
                        // below are read only after this, so they reflect the final ID.
                        dl.ID = gridRow.ID + "^" + gcd.GetName();
                        // the drop-down shows the filter applied, not the value posted before it was applied
                        uniqueIdPropNameVsPropValue.Remove(dl.UniqueID + "+SelectedValue");
                        Scripter.AddElementID(dl.ClientID);
                        Scripter.AddElementEvent(dl.ClientID, "onchange", "EG_OnFilterBarSelChange(event)", false);

                        // The prevvalue attribute holds the entry selected at render time, giving
                        // the change handler the value that was shown before the user's choice.
                        if (litem != null)
                            Scripter.AddElementAttribute(dl.ClientID, "prevvalue", litem.Value.ToString());


                        cell.Controls.Add(dl);
                    }

                }
                    break;
                case "Image":
                {
                    if (template != null)
                    {
                        InitTemplate(cell, template);
                    }
                    else if (style.ImageUrl != string.Empty)
                    {
                        Image imageObj = new Image();
                        imageObj.EnableViewState = false;
                        imageObj.ImageUrl = style.ImageUrl;
                        cell.Controls.Add(imageObj);
                    }
                    else
                    {
                        object imgObj = style.CellValue;
                        System.Drawing.Image image = Syncfusion.Windows.Forms.ImageUtil.ConvertToImage(imgObj);

                        // A cell value that cannot be converted leaves the cell without an image,
                        // and it then receives the &nbsp; placeholder further down.
                        if (image == null)
                            break;

                        // The MemoryImageControl instance is not kept here. Its constructor
                        // receives the cell, the image, the size settings and the page.
                        new MemoryImageControl(cell, image, style.ImageSize, style.ImageSizeMode, Page);
                    }
                }
                    break;
                default:
                    break;
            }
            #endregion

            string cellText = style.Text;
            // The style is applied only after the content is built, so style text and attributes
            // are added to the controls already in the cell.
            GridRenderUtils.InitCellFromStyle(cell, style, Page);
            // A cell with no text and no child controls gets a non-breaking space so that it still
            // renders with its borders and size.
            if (cell.Text == String.Empty && cell.Controls.Count == 0)
                cell.Controls.Add(new LiteralControl("&nbsp;"));
            
            // Because of the placeholder above, this width applies only to cells that have text
            // and no child controls, belong to a column with an explicit width other than -1, and
            // span at most one column.
            if (cell.Controls.Count == 0 && gcd != null && gcd.Width != -1 && cell.ColumnSpan <= 1) 
                cell.Width = Unit.Pixel(gcd.Width);
    
            // Context-menu handlers are added only when a client context-menu or record-click
            // script is configured.
            if (ClientSideOnContextMenu != string.Empty || ClientSideOnRecordClick != String.Empty)
            {
                // Only record data cells qualify. Row and column header cells, group indent cells,
                // add-new and caption rows, and rows without a record are skipped.
                if (style.CellType != "RowHeaderCell" &&
                    style.CellType != "ColumnHeaderCell" &&
                    style.TableCellIdentity.TableCellType != GridTableCellType.GroupIndentCell &&
                    gridRow.DisplayElement.Kind != DisplayElementKind.AddNewRecord &&
                    gridRow.DisplayElement.Kind != DisplayElementKind.Caption &&
                    gridRow.Record != null)
                {
                    string clientId = String.Empty;
                    if (cell.ID == null)
                    {
                        // The ID combines the record's source index and the column name. For
                        // example, ID "gg", source index 5 and column "Name" give "gg_R5_td_Name".
                        cell.ID = this.ID + "_R" + gridRow.Record.GetSourceIndex() + "_td_" + gcd.GetName();
                        clientId = this.ClientID + "_R" + gridRow.Record.GetSourceIndex() + "_td_" + gcd.GetName();
                        Scripter.AddElementID(clientId);
                    }

                    string strKey = GetActualClientObjectId();
                    // With a context-menu script configured, the client object's OnContextMenu is
                    // attached as an event. Otherwise, with only a record-click script,
                    // OnRecordRightClick is written as an oncontextmenu attribute.
                    if (ClientSideOnContextMenu != string.Empty)
                        Scripter.AddElementEvent(clientId, "oncontextmenu", String.Format("{0}.OnContextMenu( this, event )", strKey));
                    else
                        Scripter.AddElementAttribute(clientId, "oncontextmenu", String.Format("{0}.OnRecordRightClick( this, event )", strKey));
 
                }
            }

            // In fixed table layout at run time, cells rendered for Firefox clip their overflowing
            // content so long text does not widen the column.
            if (((this.TableLayoutMode == TableLayoutMode.Fixed) && (!DesignTime) && Page.Request.Browser.Browser == "Firefox"))
            {
                cell.Style.Add(HtmlTextWriterStyle.Overflow, "hidden");
            }

        }

        /// <summary>
        /// Determines whether this cell should be editable.
        /// </summary>
        /// <param name="gcd"><see cref="GridColumnDescriptor" /> instance.</param>
        /// <returns>True if this cell is editable, false otherwise.</returns>
        private bool ShouldCellBeEditable(GridColumnDescriptor gcd)
        {
            // Editing is possible only while IsEditing is set, and in inline form edit mode only
            // once a form edit cell exists.
            if (IsEditing && (!IsInlineFormEditMode() || FormEditCell != null))
            {
                // A null column descriptor counts as editable; otherwise the column must not be
                // read-only.
                return (gcd == null || gcd.ReadOnly == false);
            }
            return false;
        }

        /// <summary>
        /// Initializes the specified cell with the given template.
        /// </summary>
        /// <param name="cell">Instance of Control.</param>
        /// <param name="template">The template to be created.</param>
        private void InitTemplate(Control cell, ITemplate template)
        {
            // The template is instantiated into a fresh Control that is added to the cell first,
            // so the template's controls sit beneath the wrapper, after any controls the cell
            // already has.
            Control templateCell = new Control();
            cell.Controls.Add(templateCell);
            template.InstantiateIn(templateCell);

        }

        /// <summary>
        /// Initializes row header cell.
        /// </summary>
        /// <param name="cell">Instance of WebControl.</param>
        /// <param name="rowElem">Indicates the runtime element in the GridTable.</param>
        /// <param name="style">Instance of GridTableCellStyleInfo.</param>
        /// <param name="table">Instance of GridTable.</param>
        private void InitRowHeaderCell(WebControl cell, Element rowElem, GridTableCellStyleInfo style, GridTable table)
        {
            #region Emit the <img> tag for the row header cell

            // Emit the <img> tag
            HtmlImage img = new HtmlImage();
            // Added to remove the title text while pointing over the image.
            img.Attributes.Add("alt", "");

            img.Style.Add("overflow", "hidden");
            img.Style.Add("vertical-align", "middle");
            // Every row header starts with the dummy image, and only an add-new record row swaps
            // it for the new-row image. Row header cells therefore always contain exactly one
            // image.
            img.Src = Images.Dummy;
            if (rowElem.Kind == DisplayElementKind.AddNewRecord)
            {
                img.Src = Images.GetNewRow();
            }
            cell.Controls.Add(img);

            #endregion
        }

        #region Header Control Creation

        /// <summary>
        /// Wraps the general overload with the style's text, image URL and CSS class.
        /// </summary>
        private HeaderControl CreateHeaderControl(GridTableCellStyleInfo style,
                                                  VerticalAlign vAlign,
                                                  GridColumnDescriptor gcd,
                                                  bool isGrouped,
                                                  GridTable table, string key)
        {
            HeaderControl control = CreateHeaderControl(style.Text,
                                                        style.ImageUrl,
                                                        vAlign,
                                                        gcd,
                                                        isGrouped,
                                                        table, key);

            // With auto format or a CSS class of its own, the inner label gets the style's class
            // plus "Text" (for example "HdrCell" becomes "HdrCellText"). In the designer without
            // auto format, inline column header style attributes are used instead.
            if (UseAutoFormat)
            {
                control.SetCssToInnerLabel(style.CssClass + "Text");
            }
            else if (DesignTime)
            {
               AddStyleAttributes(control.Style,GetColumnHeaderStyleAttributes());
            }
            else if (!String.IsNullOrEmpty(style.CssClass))
            {
                control.SetCssToInnerLabel(style.CssClass + "Text");
            }

            return control;
        }

        // used in the above overloaded function only,
        // and also in the groupheader cell
        private HeaderControl CreateHeaderControl(string text,
                                                 string imageUrl,
                                                 VerticalAlign vAlign,
                                                 GridColumnDescriptor gcd,
                                                 bool isGrouped,
                                                 GridTable table,
                                                 string key)
        {
            HeaderControl headerControl = new HeaderControl(this, key);
            // Only a normal column header gets a fixed column width. A grouped header, as used by
            // the group header cell, sizes to its content.
            if (!isGrouped)
                headerControl.ColumnWidth = gcd.Width;
            headerControl.VerticalAlign = vAlign;
            headerControl.Text = text;

            if (gcd != null)
            {
                // add the sort image for the current column
                if (!isGrouped)
                {
                    // A normal header shows a sort image only when its column appears in
                    // SortedColumns. A grouped header always takes the sort direction of its
                    // GroupedColumns entry.
                    SortColumnDescriptor srtColDesc = gcd.TableDescriptor.SortedColumns[gcd.MappingName];
                    if (srtColDesc != null)
                        headerControl.SortingImgSrc = GetSortImage(srtColDesc.SortDirection);
                }
                else
                    headerControl.SortingImgSrc =
                        GetSortImage(table.TableDescriptor.GroupedColumns[gcd.MappingName].SortDirection);
            }

            // An image URL given by the caller replaces the sort image chosen above.
            if (imageUrl != null && imageUrl != string.Empty)
            {
                headerControl.SortingImgSrc = imageUrl;
            }

            // The grouping button appears only when header grouping indicators are on and the
            // column allows grouping. Its ID joins this control's ID and the group button key with
            // "+", and its class is the control ID plus "GB".
            if (ShowHeaderGroupingIndicators && gcd.AllowGroupByColumn)
            {

                headerControl.GroupingBtnId = ID.ToString() + "+" + Utils.GetGroupButtonKey(table, gcd);

                headerControl.GroupingBtnOnClick = "EG_OnGBCl(event)";

                // A column header that is not yet grouped shows Images.Grouped, and a grouped
                // header shows Images.Ungrouped.
                headerControl.GroupingImgSrc = !isGrouped ? this.Images.Grouped : this.Images.Ungrouped;

                headerControl.GroupingBtnClass = ID + "GB";
            }

            headerControl.Width = Unit.Percentage(100);

            // EnsureControls runs last, so the child controls are built from the fully set text,
            // images, grouping button and alignment.
            headerControl.EnsureControls();

            return headerControl;
        }

        #endregion

        #region Form Edit Mode
        // the generated tables for each column has the following properties
        // 1. the width of the table = 100% of the cell
        // 2. the height of the table = the height of the cell
        // 3. Column headers are shown for each column
        private void InitDefaultEditModeForm()
        {
            // Requires a current row with a record and an existing FormEditCell. The form is built
            // for the record's parent table and shown inside FormEditCell.
            GridTable table = ((Element)CurrentRow.Record).ParentTable as GridTable;
            Element currRecord = CurrentTable.CurrentElement;
            RuntimeElementsInTableCollection displayElements = (RuntimeElementsInTableCollection)((Element)CurrentRow.Record).ParentChildTable.DisplayElements;

            GridTableDescriptor tableDescriptor = table.TableDescriptor;
            int colCount = tableDescriptor.GetColCount();
            int colIndent = tableDescriptor.GetColumnIndentCount();
            // ColumnNumber sets how many side-by-side field columns the form has. Each column gets
            // its own inner table in innerControls.
            int colNumber = tableDescriptor.EditFormSettings.ColumnNumber;

            // autoformat classes
            string captionCssClass = String.Empty;
            string tableCssClass = String.Empty;
            string cellCssClass = String.Empty;
            if (UseAutoFormat)
            {
                GridAutoFormatSettingBase format = OwnAutoFormatImpl.GetCurrentAutoFormat();
                captionCssClass = format.EditFormCaptionCssClass;
                tableCssClass = format.EditFormColumnCssClass;
                cellCssClass = format.EditFormFieldCssClass;
            }

            Table[] innerControls = new Table[colNumber];
            HtmlGenericControl container = new HtmlGenericControl("div");
            FormEditCell.Controls.Add(container);
            Table formTable = new Table();
            formTable.Width = Unit.Percentage(100);

            TableRow columnRow = null;
            TableCell newCell = null;
            GridTableCellStyleInfo style = null;

            // A caption row is added only when a caption field is set. Its value is HTML-encoded
            // and then formatted, so "Editing {0}" with the value "Smith" gives "Editing Smith",
            // spanning every form column.
            if (tableDescriptor.EditFormSettings.CaptionDataField != String.Empty)
            {
                newCell = new TableCell();
                columnRow = new TableRow();
                style =
                    table.GetTableCellStyle(CurrentRow.Record, tableDescriptor.EditFormSettings.CaptionDataField);
                newCell.Text = String.Format(tableDescriptor.EditFormSettings.CaptionFormatString, System.Web.HttpUtility.HtmlEncode(style.Text));
                newCell.CssClass = captionCssClass;
                newCell.Width = Unit.Percentage(100);
                newCell.Height = Unit.Percentage(100);
                newCell.ColumnSpan = colNumber;
                columnRow.Cells.Add(newCell);
                formTable.Rows.Add(columnRow);
            }

            columnRow = new TableRow();
            formTable.Rows.Add(columnRow);

            // The second row holds one cell per form column, each with a full-size inner table
            // that receives the field rows below.
            for (int j = 0; j < colNumber; ++j)
            {
                newCell = new TableCell();
                columnRow.Cells.Add(newCell);

                Table innerTable = new Table();
                innerTable.CssClass = tableCssClass;

                innerTable.Width = Unit.Percentage(100);
                innerTable.Height = Unit.Percentage(100);

                innerControls[j] = innerTable;
                newCell.Controls.Add(innerTable);
            }

            container.Controls.Add(formTable);


            // the fields of each of the record's rows (with column sets a record is shown in several rows), once each
            ArrayList shownColumns = new ArrayList();
            for (int currIndex = 0; currIndex < displayElements.Count; currIndex++)
            {
                Element currElement = displayElements[currIndex];
                // Only the display elements of the current record, and of the same kind as it, are
                // scanned. With column sets a record spans several display rows, and each of them
                // contributes its fields.
                if (currElement.ParentRecord != currRecord || currElement.Kind != currRecord.Kind)
                    continue;
                // Column indices start after the indent columns, so group indent cells are never
                // turned into form fields.
                for (int i = colIndent; i < colCount; i++)
                {
                    style = table.GetTableCellStyle(currIndex, i);

                    // exclude the row header cells and the push buttons from the default detail area
                    if (style.CellType != "RowHeaderCell" && style.CellType != "PushButton")
                    {
                        GridColumnDescriptor gcd = table.GetColumnDescriptorAt(currElement, i);

                        // shownColumns makes sure a column reached from several display rows
                        // appears only once in the form.
                        if (gcd != null && !shownColumns.Contains(gcd))
                        {
                            shownColumns.Add(gcd);
                            columnRow = new TableRow();
                            // EditFormColumnIndex must lie between 0 and ColumnNumber - 1; any
                            // other value throws, naming the column's header text. With
                            // ColumnNumber 2, index 0 goes left, index 1 goes right and index 2
                            // throws.
                            if (gcd.EditFormColumnIndex < colNumber && gcd.EditFormColumnIndex > -1)
                            {
                                innerControls[gcd.EditFormColumnIndex].Rows.Add(columnRow);
                            }
                            else
                            {
                                throw new Exception(String.Format("EditFormColumnIndex for column \"{0}\" is wrong",
                                                                      gcd.HeaderText));
                            }
                            newCell = new TableCell();
                            newCell.Text = gcd.HeaderText;
                            columnRow.Cells.Add(newCell);
                            columnRow.CssClass = cellCssClass;

                            // Each field is rendered with the same CreateCell and InitCell path as
                            // the grid cells, passing the current row, so the editor branches in
                            // InitCell produce editing controls for it.
                            newCell = CreateCell(style, currElement, gcd, null, CurrentRow, table);

                            // Remove class info if any.
                            style.CssClass = string.Empty;

                            InitCell(newCell, style, currElement, gcd, null, CurrentRow, table);

                            int count = newCell.Controls.Count;

                            columnRow.Cells.Add(newCell);
                        }
                    }
                }
            }

            // DataBind runs once after every field is added, so data-binding expressions in any
            // templates within the form are evaluated.
            formTable.DataBind();

        }

        #endregion

        private void InitGroupHeader(TableCell cell, GridColumnDescriptor column, GridTable table)
        {
            // The ID comes from the group header key of the table and column. Client events use
            // cell.ClientID, which is read after the ID is set.
            cell.ID = this.ID + "+" + Utils.GetGroupHeaderKey(table, column);
            Scripter.AddElementID(cell.ClientID);

            if (Enabled)
            {
                Scripter.AddElementEvent(cell.ClientID, "onmousedown", "OnHeaderMouseDown(event)", false);

                if (HotTrack)
                {
                    Color draggingBtnColor = FlatStyle ?
                                             DraggingHeaderBackColor :
                                             brightBtnBorder;
                    Color draggingBtnBorderColor = FlatStyle ? HeaderHotTrackBorderColor : darkBtnBorder;

                    if (!m_bIsPrinting)
                        Scripter.AddElementEvent(cell.ClientID, "onmousemove",
                            "OnHeaderMouseMove(event, true,"
                            + (FlatStyle ? "true," : "false,")
                            + "\"" + ColorTranslator.ToHtml(draggingBtnColor)
                            + "\",\"" + ColorTranslator.ToHtml(draggingBtnBorderColor)
                            + "\")", false);

                    if (!FlatStyle)
                        Scripter.AddElementEvent(cell.ClientID, "onmouseout", "OnButtonMouseOut()", false);
                }
            }

            cell.VerticalAlign = VerticalAlign.Top;
            // The header shows the column's name and is built as grouped, so it has no fixed
            // width, shows the grouped sort direction and stretches to the cell's full height.
            HeaderControl headerControl = CreateHeaderControl(column.Name, null, VerticalAlign.Middle, column, true, table, cell.ID);
            headerControl.Height = Unit.Percentage(100);
            cell.Controls.Add(headerControl);
            // The group header row header appearance is applied after the header control is added.
            // With auto format its CSS class is assigned to the cell again afterwards.
            GridRenderUtils.InitCellFromStyle(cell, Appearance.GroupHeaderRowHeaderCell, Page);

            if (UseAutoFormat)
                cell.CssClass = Appearance.GroupHeaderRowHeaderCell.CssClass;

        }

        internal string CreateElementId(string elemType, int level, string key)
        {
            // Joins the control ID, element type, level and key with "~". For example, "gg", "EB",
            // 0 and "3" give "gg~EB~0~3". CreateClientElementId builds the same string from
            // ClientID.
            return this.ID + "~" + elemType + "~" + level + "~" + key;
        }

        internal string CreateClientElementId(string elemType, int level, string key)
        {
            return this.ClientID + "~" + elemType + "~" + level + "~" + key;
        }

        internal void SuspendLayout()
        {
        }

        internal void ResumeLayout()
        {
        }

        // Set the number of records that are displayed in a page
        private void SetPageSize(int value)
        {
            // Negative sizes are clamped to 0 before the comparison, so -5 is treated as 0.
            if (value < 0)
                value = 0;

            if (this.PageSize != value) {
                // Notify user that we are changing PageSize by invoking PageSizeChanging event.
                PageSizeEventArgs e = new PageSizeEventArgs(value);
                // The changing event receives the new size by reference and can cancel the change.
                // Only an uncancelled change reaches the view state, and an unchanged size raises
                // no event.
                OnPageSizeChanging(ref e);
                if (!e.Cancel) {
                    this.ViewState["PageSize"] = value;
                }
            }
        }

        #endregion

        #region Internal methods

        internal void PrepareForRepaintInDesigner()
        {
            // Clearing the control hierarchy makes the next designer render rebuild every cell
            // from scratch.
            ClearControlHierarchy();
        }

        #endregion
    }
}
