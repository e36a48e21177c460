/*
 * Manages the grid's server control tree across postbacks and builds the client-side startup
 * script. ClearControlHierarchy removes and disposes the generated tables and button bars and
 * resets per-render counters, except while EnsureDataBound is running. SaveEditableControlValues
 * and UpdateEditableControlValues copy input values from one control tree into another through
 * uniqueIdPropNameVsPropValue, keyed by UniqueID plus a property name. OnPreRender clears
 * Scripter, rebuilds the hierarchy, fixes the selection and registers client attributes.
 * CreateStartupScript emits JavaScript that creates the client grid object, sets its options,
 * registers one GridTable per entry in htTablesByTdid, and then calls Init.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Text;
using System.Web;
using System.Security.Permissions;
using System.Resources;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;

using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

using Syncfusion.Web.UI;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Web.UI.WebControls.Shared.Common;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Common;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public partial class GridGroupingControl : CallbackDataBoundControl, IAutoFormat,
        IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor,
        ITableEventsTarget
    {
        #region "methods"

        /// <summary>
        /// Does nothing until controls have been created, or while EnsureDataBound is running, so a
        /// rebuild triggered during data binding leaves the current tree in place.
        /// </summary>
        public void ClearControlHierarchy()
        {
            if (m_bControlsCreated && !inEnsureDataBound)
            {
                if (topLevelTable != null)
                {
                    Controls.Remove(topLevelTable);
                    topLevelTable.Dispose();
                }

                if (tableScroller != null)
                {
                    Controls.Remove(tableScroller);
                    tableScroller.Dispose();
                }

                if (tableButtonBarUp != null)
                {
                    Controls.Remove(tableButtonBarUp);
                    tableButtonBarUp.Dispose();
                    tableButtonBarUp = null;
                }

                if (tableButtonBarDown != null)
                {
                    Controls.Remove(tableButtonBarDown);
                    tableButtonBarDown.Dispose();
                    tableButtonBarDown = null;
                }

                m_bControlsCreated = false;
                nestedTableRendered = false;
                // Resetting to -1 makes the next NextEditControlIndex read return 0, so edit cell
                // ids restart from 0 on each rebuild.
                editControlIndex = -1;
            }
        }

        protected override void EnsureDataBound()
        {
            // The flag is true only for the duration of the base call, which is the window in
            // which ClearControlHierarchy is suppressed.
            inEnsureDataBound = true;
            base.EnsureDataBound();
            inEnsureDataBound = false;
        }

        private void SaveControlValues()
        {
            // Values are captured only on a postback or callback, and only when a top-level table
            // exists to walk.
            if ((Page == null) || (!Page.IsPostBack && !Page.IsCallback) || TopLevelTable == null)
            {
                return;
            }
            SaveEditableControlValues(TopLevelTable);
        }

        private void UpdateControlValues()
        {
            // With nothing saved, the tree is not walked at all.
            if (uniqueIdPropNameVsPropValue.Keys.Count == 0)
            {
                return;
            }

            UpdateEditableControlValues(TopLevelTable);

            // The map is emptied after one restore, so saved values are applied only once.
            uniqueIdPropNameVsPropValue.Clear();
        }

        /// <summary>
        /// Records one value per editable control under the key UniqueID + "+" + property, for
        /// example a TextBox's Text or a DropDownList's SelectedValue. It then recurses depth-first
        /// through the child controls.
        /// </summary>
        private void SaveEditableControlValues(Control control)
        {
            // A control with an empty UniqueID stops the walk, and its children are not visited
            // either.
            if (control.UniqueID == string.Empty)
                return;

            string keyPrefix = control.UniqueID;

            if (control is TextBox)
            {
                TextBox tb = control as TextBox;
                uniqueIdPropNameVsPropValue[keyPrefix + "+" + "Text"] = tb.Text;
            }
            else if (control is CheckBox)
            {
                CheckBox cb = control as CheckBox;
                uniqueIdPropNameVsPropValue[keyPrefix + "+" + "Checked"] = cb.Checked;
            }
            else if (control is ListBox)
            {
                ListBox lb = control as ListBox;
                uniqueIdPropNameVsPropValue[keyPrefix + "+" + "SelectedValue"] = lb.SelectedValue;
            }
            else if (control is DropDownList)
            {
                DropDownList drd = control as DropDownList;
                uniqueIdPropNameVsPropValue[keyPrefix + "+" + "SelectedValue"] = drd.SelectedValue;
            }
            else if (control is MultiColumnDropDownCombo)
            {
                MultiColumnDropDownCombo mcdc = control as MultiColumnDropDownCombo;
                uniqueIdPropNameVsPropValue[keyPrefix + "+" + "SelectedIndex"] = mcdc.SelectedIndex;
            }
            else if (control is CheckBoxList)
            {
                CheckBoxList cbList = control as CheckBoxList;
                uniqueIdPropNameVsPropValue[keyPrefix + "+" + "SelectedValue"] = cbList.SelectedValue;
            }
            else if (control is RadioButtonList)
            {
                RadioButtonList rbList = control as RadioButtonList;
                uniqueIdPropNameVsPropValue[keyPrefix + "+" + "SelectedValue"] = rbList.SelectedValue;
            }
            else if (control is RadioButton)
            {
                RadioButton rb = control as RadioButton;
                uniqueIdPropNameVsPropValue[keyPrefix + "+" + "Checked"] = rb.Checked;
            }

            // Null entries in the child collection are skipped rather than recursed into.
            foreach (Control childControl in control.Controls)
            {
                if (childControl != null)
                {
                    SaveEditableControlValues(childControl);
                }
            }
        }

        /// <summary>
        /// Mirrors SaveEditableControlValues with the same key format. A control gets a value back
        /// only if a control with the same UniqueID and type was saved, and a null stored value
        /// leaves the control unchanged.
        /// </summary>
        private void UpdateEditableControlValues(Control control)
        {
            if (control.UniqueID == string.Empty)
                return;

            string keyPrefix = control.UniqueID;

            if (control is TextBox)
            {
                TextBox tb = control as TextBox;
                object textValue = uniqueIdPropNameVsPropValue[keyPrefix + "+" + "Text"];
                if (textValue != null)
                    tb.Text = (string)textValue;
            }
            else if (control is CheckBox)
            {
                CheckBox cb = control as CheckBox;
                object checkedValue = uniqueIdPropNameVsPropValue[keyPrefix + "+" + "Checked"];
                if (checkedValue != null)
                    cb.Checked = (bool)checkedValue;
            }
            else if (control is ListBox)
            {
                ListBox lb = control as ListBox;
                object selValue = uniqueIdPropNameVsPropValue[keyPrefix + "+" + "SelectedValue"];
                if (selValue != null)
                    lb.SelectedValue = (string)selValue;
            }
            else if (control is DropDownList)
            {
                DropDownList drd = control as DropDownList;
                object selValue = uniqueIdPropNameVsPropValue[keyPrefix + "+" + "SelectedValue"];
                if (selValue != null)
                    drd.SelectedValue = (string)selValue;
            }
            else if (control is MultiColumnDropDownCombo)
            {
                MultiColumnDropDownCombo mcdc = control as MultiColumnDropDownCombo;
                object selIndex = uniqueIdPropNameVsPropValue[keyPrefix + "+" + "SelectedIndex"];
                if (selIndex != null)
                    mcdc.SelectedIndex = (int)selIndex;
            }
            else if (control is CheckBoxList)
            {
                CheckBoxList cbList = control as CheckBoxList;
                object selValue = uniqueIdPropNameVsPropValue[keyPrefix + "+" + "SelectedValue"];
                if (selValue != null)
                    cbList.SelectedValue = (string)selValue;
            }
            else if (control is RadioButtonList)
            {
                RadioButtonList rbList = control as RadioButtonList;
                object selValue = uniqueIdPropNameVsPropValue[keyPrefix + "+" + "SelectedValue"];
                if (selValue != null)
                    rbList.SelectedValue = (string)selValue;
            }
            else if (control is RadioButton)
            {
                RadioButton rb = control as RadioButton;
                object checkedValue = uniqueIdPropNameVsPropValue[keyPrefix + "+" + "Checked"];
                if (checkedValue != null)
                    rb.Checked = (bool)checkedValue;
            }

            foreach (Control childControl in control.Controls)
            {
                if (childControl != null)
                {
                    UpdateEditableControlValues(childControl);
                }
            }
        }
        #endregion

        private void EnsureSelectionBeforeRender()
        {
            // When selection is enabled but no row is selected, the current row's record is
            // selected and listed, so the client starts with at least that row selected.
            if (IsSelectionOn() && visibleSelectedRows.Count == 0 && CurrentRow != null &&
                CurrentRow.Record != null)
            {
                CurrentRow.Record.SetSelected(true);
                visibleSelectedRows.Add(CurrentRow);
            }
        }

        #region "Overridden methods"

        protected override void OnPreRender(EventArgs e)
        {
            if (Scripter != null)
            {
                // Scripter is cleared before the hierarchy is rebuilt, so only attributes
                // registered during this rebuild reach the client.
                Scripter.Clear();
            }
            
            ResolveResourceFiles();
            RecreateControlHierarchy();
            EnsureSelectionBeforeRender();

            // Calling this registers the postback script for the control; its return value is not
            // needed.
            Page.ClientScript.GetPostBackEventReference(this, "");

            if (!DesignTime)
            {
                RegisterClientSideProp();

                if (ShowLoadingIndicatorOnCallback)
                {
                    // The element disabled during callbacks is the grid's own "~OT~" element, or
                    // the scroller's "~ch" element when a scroller exists.
                    if (tableScroller == null)
                    {
                        base.CallbackEnabler.DisableOnCallbackElementID = this.ClientID + "~OT~";
                    }
                    else
                    {
                        base.CallbackEnabler.DisableOnCallbackElementID = tableScroller.ClientID + "~ch";
                    }
                }
            }
            RegisterResourceFiles();
            // This is cleared before base.OnPreRender, so the base pass sees no pending data
            // binding.
            base.RequiresDataBinding = false;
            base.OnPreRender(e);

            // With view state off and session caching selected, the data source and source list
            // set are stored in the session after render preparation.
            if (EnableViewState == false &&
                DataSourceCachingMode == Common.DataSourceCachingMode.Session)
            {
                SaveDataSource();
                SaveSourceListSet();
            }
        }

        private void RegisterClientSideProp()
        {
            // Each client-side handler attribute is added only when its property is not empty.
            Scripter.AddElementID(ClientID);

            if (ClientSideOnContextMenu != string.Empty)
            {
                Scripter.AddElementAttribute(ClientID, "ClientOnContextMenu", ClientSideOnContextMenu);
            }

            if (ClientSideOnSelectionChanged != string.Empty)
            {
                Scripter.AddElementAttribute(ClientID, "ClientOnSelectionChanged", ClientSideOnSelectionChanged);
            }

            if (ClientSideOnRecordClick != string.Empty)
            {
                Scripter.AddElementAttribute(ClientID, "ClientOnRecordClick", ClientSideOnRecordClick);
            }

            if (ClientSideOnRowMouseOver != string.Empty)
            {
                Scripter.AddElementAttribute(ClientID, "ClientOnRowMouseOver", ClientSideOnRowMouseOver);
            }

            if (ClientSideOnRowMouseOut != string.Empty)
            {
                Scripter.AddElementAttribute(ClientID, "ClientOnRowMouseOut", ClientSideOnRowMouseOut);
            }

            if (ClientSideOnBeginDragRows != string.Empty)
            {
                Scripter.AddElementAttribute(ClientID, "ClientOnBeginDragRows", ClientSideOnBeginDragRows);
            }

            if (ClientSideOnRowsDropping != string.Empty)
            {
                Scripter.AddElementAttribute(ClientID, "ClientOnRowsDropping", ClientSideOnRowsDropping);
            }
        }

        private void BuildScriptElements(PreRenderingContext prcContext)
        {
            prcContext.WebResources.RegisterStandardCommonScriptSet();
        }

        private string CreateStartupScript()
        {
            StringBuilder stb = new StringBuilder();
            // With no DataSource, an empty string is returned and no client grid object is
            // created.
            if (DataSource != null)
            {
                stb.Append("\n<script language=\"javascript\">\n<!--\n");
                stb.Append("var __essentialGrid = new SF_EssentialGridObject(\"" + RenderID + "\", \"" + UniqueID + "\");\n");
                stb.Append("__EssentialGridCollection.Add(__essentialGrid);\n");
                CreatePropertyInitingStartupScript(stb, "__essentialGrid");
                stb.Append("\n// -->\n</script>\n");
            }
            return stb.ToString();
        }
        /// <summary>
        /// Appends statements that configure the client grid object named clientObjectId. Most
        /// flags are written in only one direction, for example showGroupDropArea only when false
        /// and readOnly only when true. The order matters: options first, then the per-table
        /// GridTable objects, then Init(), then selection setup, moving to the current row, the
        /// form-edit flag, the warning and the focus call.
        /// </summary>
        private void CreatePropertyInitingStartupScript(System.Text.StringBuilder stb, string clientObjectId)
        {
            // The focusedIndex, forceFocus and SetFocusOnLoad statements are all suppressed in
            // form-edit mode.
            bool hasToInitFormEditMode = IsInFormEditMode();

            stb.Append("__EssentialGridCollection = " + CallbackControlEnabler.ControlCollectionObjectId + ";\n");
            if (BeforePostback != string.Empty)
            {
                stb.Append(clientObjectId + ".BeforePostback=\"" + BeforePostback + "\";\n");
            }
            if (!ShowGroupDropArea)
            {
                stb.Append(clientObjectId + ".showGroupDropArea=false;\n");
            }
            if (Height != Unit.Empty)
            {
                stb.Append(clientObjectId + ".IsServerHeightSet=true;\n");
            }
            if (PostBackOnFocusedChanged)
            {
                stb.Append(clientObjectId + ".postBackOnFocusedChanged=true;\n");
            }
            if (!PostBackOnRowDblClick)
            {
                stb.Append(clientObjectId + ".postBackOnRowDblClick=false;\n");
            }
            if (ReadOnly)
            {
                stb.Append(clientObjectId + ".readOnly=true;\n");
            }
            if (PreventEnterKeyInEditMode)
            {
                stb.Append(clientObjectId + ".preventEnterKey=true;\n");
            }
            if (!ConfirmDelete)
            {
                stb.Append(clientObjectId + ".confirmDelete=false;\n");
            }
            if (!ClientSideColumnResizing)
            {
                stb.Append(clientObjectId + ".m_bClientSideResizing=false;\n");
            }
            if (UseAutoFormat)
            {
                stb.Append(clientObjectId + ".cssPrefix= \" " + CssClass + "\";\n");
            }
            if (TableDescriptor.TableOptions.RecordMouseHoverColor != Color.Empty)
            {
                stb.Append(clientObjectId + ".hoverColor= \"" + ColorTranslator.ToHtml(TableDescriptor.TableOptions.RecordMouseHoverColor) + "\";\n");
            }

            if (m_bIsPrinting && !EnableCallbacks)
            {
                string cssPrefix = CssClass;
                string printCssUrl = ggwrmWebResourceManager.GetCommonHtmlWebResourceUrl(EResourceHtml.Print);
                stb.Append(clientObjectId + ".Print('" + printCssUrl + "', '" + cssPrefix + "');\n");
            }
            stb.Append(clientObjectId + ".pageSize=" + PageSize + ";\n");
            stb.Append(clientObjectId + ".currentPage=" + CurrentPage + ";\n");
            if (CurrentRow != null && !hasToInitFormEditMode)
            {
                // focusedIndex is the current row's index within its parent table's Rows, so
                // CurrentRow must be parented by a Table here.
                int rowIndex = ((System.Web.UI.WebControls.Table)CurrentRow.Parent).Rows.GetRowIndex(CurrentRow);
                stb.Append(clientObjectId + ".focusedIndex=" + rowIndex + ";\n");
            }
            if (AllowDragOnSelect)
            {
                stb.Append(clientObjectId + ".allowDragOnSelect = true;\n");
                stb.Append(clientObjectId + ".dragSelectionBackColor=\"" + ColorTranslator.ToHtml(DragSelectionBackColor) + "\";\n");
            }
            if (ShowFocusedBorder)
            {
                stb.Append(clientObjectId + ".showFocusedBorder=true;\n");
                stb.Append(clientObjectId + ".focusedBorderStyle=\"" + FocusedBorderStyle.ToString() + "\";\n");
                stb.Append(clientObjectId + ".focusedBorderColor=\"" + ColorTranslator.ToHtml(FocusedBorderColor) + "\";\n");
                stb.Append(clientObjectId + ".focusedBorderWidth=\"1px\";\n");
            }
            if (BorderCollapse == BorderCollapse.Separate)
            {
                stb.Append(clientObjectId + ".borderCollapse = false;\n");
            }
            stb.Append(clientObjectId + ".imgNBOk=\"" + Images.GetBtnSave() + "\";\n");
            stb.Append(clientObjectId + ".imgNBChPS=\"" + Images.GetBtnChPS() + "\";\n");
            if (ButtonBars.Count > 0)
            {
                stb.Append(clientObjectId + ".isBBPresent=true;\n");
                stb.Append(clientObjectId + ".enbBtnPrevUrl=\"" + Images.GetBtnPrev() + "\";\n");
                stb.Append(clientObjectId + ".enbBtnNextUrl=\"" + Images.GetBtnNext() + "\";\n");
                stb.Append(clientObjectId + ".enbBtnFirstUrl=\"" + Images.GetBtnFirst() + "\";\n");
                stb.Append(clientObjectId + ".enbBtnLastUrl=\"" + Images.GetBtnLast() + "\";\n");
                stb.Append(clientObjectId + ".disBtnPrevUrl=\"" + Images.GetDisabledBtnPrev() + "\";\n");
                stb.Append(clientObjectId + ".disBtnNextUrl=\"" + Images.GetDisabledBtnNext() + "\";\n");
                stb.Append(clientObjectId + ".disBtnFirstUrl=\"" + Images.GetDisabledBtnFirst() + "\";\n");
                stb.Append(clientObjectId + ".disBtnLastUrl=\"" + Images.GetDisabledBtnLast() + "\";\n");
            }
            // The boolean is lowercased so the emitted literal is a valid JavaScript true or
            // false.
            stb.Append(clientObjectId + ".isLastPage=" + CurrentPageIsLast().ToString().ToLower() + ";\n");
            stb.Append(clientObjectId + ".arrowImgWidth=" + arrowImgWidth + ";\n");
            if (ShowIndicator)
            {
                stb.Append(clientObjectId + ".imgDummy=\"" + Images.Dummy + "\";\n");
                stb.Append(clientObjectId + ".imgNewRowIndicator=\"" + Images.GetNewRow() + "\";\n");
                if (!EnableRTL)
                {
                    stb.Append(clientObjectId + ".imgIndicator=\"" + Images.GetIndicator() + "\";\n");
                }
                else
                {
                    stb.Append(clientObjectId + ".imgIndicator=\"" + Images.RtlIndicator + "\";\n");
                }
            }
            string selMode = TableOptions.ListBoxSelectionMode.ToString().ToLower();
            stb.Append(clientObjectId + ".selectionMode=\"" + selMode + "\";\n");
            if (IsMultiSelectOn())
            {
                stb.Append(clientObjectId + ".rowsSelected=new Array();\n");
                stb.Append(clientObjectId + ".savedSelectedColors=new Array();\n");
                // Emits the client IDs as a JavaScript array literal with a comma before every
                // item after the first. Two selected rows give ["id1","id2"], and none gives [].
                stb.Append(clientObjectId + ".selectedRows=[");
                for (int i = 0; i < visibleSelectedRows.Count; i++)
                {
                    GridRow selectedRow = visibleSelectedRows[i] as GridRow;
                    if (i > 0)
                    {
                        stb.Append(",");
                    }
                    stb.Append("\"" + selectedRow.ClientID + "\"");
                }
                stb.Append("];\n");
            }
            if (IsEditing)
            {
                stb.Append(clientObjectId + ".gridState = \"Edit\";\n");
            }
            // One GridTable script is emitted for each table cell id recorded in htTablesByTdid,
            // and each is registered under that id.
            foreach (string tdId in htTablesByTdid.Keys)
            {
                ChildTable ctable = htTablesByTdid[tdId]as ChildTable;
                AddGridTablesScript(stb, ctable, tdId, clientObjectId);
            }

            string getElementId = "getElementById";
            if (!hasToInitFormEditMode && forceFocusOnGrid)
            {
                stb.Append(clientObjectId + ".forceFocus = true;\n");
            }
            if (!TableDescriptor.AllowFilter)
            {
                 stb.Append(clientObjectId + ".RemoveFilterDialog = true;\n");
            }
            else
            {
                // When filtering is allowed, a global filterUrl variable is set to the embedded
                // filter dialog resource.
                stb.Append("var filterUrl = \"" + Page.ClientScript.GetWebResourceUrl(typeof(GridGroupingControl), "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.HTML.FilterDialog.htm") + "\";\n");
            }
            stb.Append(clientObjectId + ".Init();\n");
            if (IsMultiSelectOn())
            {
                stb.Append(clientObjectId + ".InitializeSelection();\n");
            }
            if (CurrentRow != null)
            {
                // The current row is located on the client from a hidden input named RenderID +
                // "CurrentRow". MoveTo runs only if that input holds a non-empty id that resolves
                // to an element.
                stb.Append("var input = document." + getElementId + "(\"" + RenderID + "\" + \"CurrentRow\");\n");
                stb.Append("var tr = null;\n");
                stb.Append("if(input != null && input.value != \"\") tr = document." + getElementId + "(input.value);\n");
                stb.Append("if(tr != null) " + clientObjectId + ".MoveTo(tr, false, false, false);\n");
            }
            if (hasToInitFormEditMode)
            {
                stb.Append(clientObjectId + ".formEditMode = true;\n");
            }

            if (WarningMessage != string.Empty)
            {
                // The warning is escaped for a double-quoted JavaScript string, with the backslash
                // replaced first so the later escapes are not doubled.
                stb.Append("window.confirm(\"" + WarningMessage.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\");\n");
            }
            if (!hasToInitFormEditMode && forceFocusOnGrid)
            {
                stb.Append(clientObjectId + ".SetFocusOnLoad();\n");
            }
        }

        /// <summary>
        /// Writes one object per filterable column into the array that AddGridTablesScript opens,
        /// for example {Name:'Id',Type:'Int32',LogicalOperator:'Or',Conditions:new Array()}. The
        /// LogicalOperator defaults to "Or" when the column has no record filter.
        /// </summary>
        private void CreateClientFilterObject(StringBuilder stb, GridTableDescriptor gtd)
        {
            foreach (GridColumnDescriptor col in gtd.Columns)
            {
                if (col.AllowFilter)
                {
                    stb.Append("{");
                    stb.Append("Name:'" + col.Name + "',");
                    stb.Append("Type:'" + col.FieldDescriptor.FieldPropertyType.Name + "',");
                    stb.Append("LogicalOperator:'");

                    if (gtd.RecordFilters[col.Name] != null)
                    {
                        stb.Append(gtd.RecordFilters[col.Name].LogicalOperator);
                    }
                    else
                    {
                        stb.Append("Or");
                    }

                    stb.Append("',Conditions:");
                    if (gtd.RecordFilters[col.Name] != null &&
                        gtd.RecordFilters[col.Name].Conditions.Count > 0)
                    {
                        stb.Append("[");
                        foreach (FilterCondition fc in gtd.RecordFilters[col.Name].Conditions)
                        {
                            stb.Append("{");
                            stb.Append("CompareOp:'" + fc.CompareOperator + "',");
                            stb.Append("CompareText:'" + EscapeScriptString(fc.CompareText));
                            stb.Append("'},");
                        }
                        // This removes the comma after the last condition object before the array
                        // is closed.
                        stb.Remove(stb.Length - 1, 1);
                        stb.Append("]");
                    }
                    else
                    {
                        stb.Append("new Array()");
                    }

                    stb.Append("},");
                }
            }
            // This removes the trailing comma after the last column object, then closes the
            // CustomFilters array.
            stb.Remove(stb.Length - 1, 1);
            stb.Append("];\n");
        }

        private static string EscapeScriptString(string value)
        {
            // A null value becomes an empty string, so the emitted literal is ''.
            if (value == null)
                return string.Empty;

            // Backslashes are escaped first so they are not doubled by the later replacements.
            // Turning '<' into \x3C keeps a "</script>" sequence in the text from ending the
            // script block.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                .Replace("\r", "\\r").Replace("\n", "\\n").Replace("<", "\\x3C");
        }

        private int GetFirstRowIndex(GridTableDescriptor td, GridGroupOptionsStyleInfo groupOptions)
        {
            // Counts the rows above the first record: one for the drop area (top-level table
            // only), one for the caption and one for the column headers. With all three shown, the
            // result is 3.
            int rowIndex = 0;
            if (ShowGroupDropArea && Table.TableDescriptor == td)
            {
                rowIndex++;
            }
            if (groupOptions.ShowCaption)
            {
                rowIndex++;
            }
            if (groupOptions.ShowColumnHeaders)
            {
                rowIndex++;
            }
            return rowIndex;
        }

        private void AddGridTablesScript(StringBuilder stb, ChildTable ctable, string tdId, string clientObjectId)
        {
            // Creates a client GridTable bound to the grid's id and this table cell id. It is
            // configured and then stored in gridTables under tdId.
            stb.Append("var __gridTable = new GridTable(" + clientObjectId + ".id, \"" + tdId + "\");\n");

            stb.Append("__gridTable.CustomFilters = [\n");
            GridTableDescriptor gtd = ctable.ParentTableDescriptor as GridTableDescriptor;
            CreateClientFilterObject(stb, gtd);
            // Selection colours are sent only without auto format.
            if (!UseAutoFormat)
            {
                stb.Append("__gridTable.selectedForeColor=\"" + ColorTranslator.ToHtml(gtd.TableOptions.SelectionTextColor) + "\";\n");
                stb.Append("__gridTable.selectedBackColor=\"" + ColorTranslator.ToHtml(gtd.TableOptions.SelectionBackColor) + "\";\n");
                stb.Append("__gridTable.selectedufBackColor=\"" + ColorTranslator.ToHtml(gtd.TableOptions.SelectionUnfocusedBackColor) + "\";\n");
                stb.Append("__gridTable.selectedufForeColor=\"" + ColorTranslator.ToHtml(gtd.TableOptions.SelectionUnfocusedTextColor) + "\";\n");
            }
            foreach (SortColumnDescriptor sd in gtd.GroupedColumns)
            {
                // Grouped columns are sent as column indexes in string form, in grouping order.
                int index = gtd.Columns.IndexOf(sd.Name);
                stb.Append("__gridTable.groupedColumns.push(\"" + index + "\");\n");
            }
            if (!gtd.AllowRemove)
            {
                stb.Append("__gridTable.allowRemove = false;\n");
            }
            if (!gtd.AllowEdit)
            {
                stb.Append("__gridTable.allowEdit = false;\n");
            }
            // Descriptors with several rows per record send their multi-row layout; all others
            // send the visible column list.
            if (gtd.RowsPerRecord > 1)
            {
                AddMultiRowInfo(stb, gtd);
            }
            else
            {
                AddVisibleColumns(stb, gtd);
            }
            // The top-level descriptor uses TopLevelGroupOptions and nested descriptors use
            // NestedTableGroupOptions, which changes the firstRowIndex count.
            GridGroupOptionsStyleInfo groupOptions =
                gtd == Table.TableDescriptor ? TopLevelGroupOptions : NestedTableGroupOptions;
            stb.Append("__gridTable.firstRowIndex=" + GetFirstRowIndex(gtd, groupOptions) + ";\n");
            stb.Append(clientObjectId + ".gridTables[\"" + tdId + "\"] = __gridTable;\n");
            GridTable gridTable = ctable.ParentTable as GridTable;
            if (gridTable != null)
            {
                StringBuilder headerIdList = new StringBuilder();
                foreach(GridRow headerRow in gridTable.HeaderList)
                {
                    headerIdList.AppendFormat("\"{0}\",", headerRow.ClientID);
                }
                // The trailing comma is stripped only when at least one id was added. With no
                // header rows, the list is emitted as [].
                if (headerIdList.Length > 1)
                    headerIdList.Remove(headerIdList.Length - 1, 1);
                stb.AppendFormat("__gridTable.HeaderIdList = [{0}];", headerIdList);
                stb.Append("\n");
            }
        }

        #endregion
    }
}
