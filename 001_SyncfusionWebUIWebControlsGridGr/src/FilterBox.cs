/*
 * Renders a grid column's filter box as a div holding a one-row table: a text box prefilled with
 * the grid's saved filter text for that column, and a filter icon beside it. The column, the grid
 * and the parent id passed to the constructor feed both the child controls and the client-side
 * script descriptor. A ScriptManager must be on the page: CreateChildControls throws without one.
 * On normal requests, OnPreRender registers the control with the ScriptManager and Render then
 * registers its descriptors. During a callback, both registrations are skipped and the descriptor
 * script is returned as a string instead.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    using Syncfusion.Web.UI.WebControls.Shared.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [ToolboxItem(false)]
    public class FilterBox : WebControl, IScriptControl, IScriptProviderService
    {
        private bool _allowActiveFilterBarMode;
        private GridColumnDescriptor _colDesc;
        private GridGroupingControl _grid;
        private string _parentId = string.Empty;

        public FilterBox(GridGroupingControl ggc, GridColumnDescriptor gcd, bool allowActiveFilterBarMode, string parentId)
        {
            this._colDesc = gcd;
            this._allowActiveFilterBarMode = allowActiveFilterBarMode;
            this._parentId = parentId;
            this._grid = ggc;
        }

        /// <summary>
        /// Adds 2px padding on every side of the outer div, after the base attributes.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, "2px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingRight, "2px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingTop, "2px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingBottom, "2px");
        }

        /// <summary>
        /// Clearing first means a rebuild never duplicates children. InnerTextBox depends on this
        /// exact layout: table first, text box as the first control of the first cell.
        /// </summary>
        protected override void CreateChildControls()
        {
            this.Controls.Clear();
            if (this.IsScriptManagerPresent)
            {
                Table table = new Table();
                table.Style.Add(HtmlTextWriterStyle.Width, "100%");
                this.Controls.Add(table);
                TableRow row = new TableRow();
                row.Style.Add(HtmlTextWriterStyle.BorderWidth, "0");
                row.Style.Add(HtmlTextWriterStyle.Padding, "0");
                table.Rows.Add(row);
                TableCell cell = new TableCell();
                cell.Style.Add(HtmlTextWriterStyle.BorderWidth, "0");
                cell.Style.Add(HtmlTextWriterStyle.BorderStyle, "none");
                cell.Style.Add(HtmlTextWriterStyle.Padding, "0");
                // The width grows with the column name's length. For example, the name "Price" (5
                // characters) gives 55px; the text box below uses the same width.
                cell.Style.Add(HtmlTextWriterStyle.Width, (this.Column.Name.Length + 50) + "px");
                row.Cells.Add(cell);
                TextBox textBox = new TextBox();
                textBox.Text = this.TextBoxValue;
                textBox.ID = base.ID + "InnerTextBox";
                textBox.Style.Add(HtmlTextWriterStyle.Width, (this.Column.Name.Length + 50) + "px");
                cell.Controls.Add(textBox);
                cell.Wrap = false;
                TableCell imageCell = new TableCell();
                imageCell.Style.Add(HtmlTextWriterStyle.BorderWidth, "0");
                imageCell.Style.Add(HtmlTextWriterStyle.BorderStyle, "none");
                imageCell.Style.Add(HtmlTextWriterStyle.Padding, "0");
                row.Cells.Add(imageCell);
                HtmlImage image = new HtmlImage();
                image.Alt = "";
                image.ID = base.ID + "InnerImage";
                image.Src = this.GetImage(FilterBoxConstants.FilterImage);
                imageCell.Controls.Add(image);
                imageCell.Wrap = false;
            }
            else
            {
                throw new InvalidOperationException("Cannot find ScriptManager in Page");
            }
        }

        /// <summary>
        /// Each Get*Location helper turns a file name into an embedded resource URL by prefixing
        /// the matching resource path from FilterBoxConstants. For example, "filter.png" becomes
        /// the resource "...Resources.Images.filter.png".
        /// </summary>
        private string GetCSSLocation(string resourceName)
        {
            return base.Page.ClientScript.GetWebResourceUrl(typeof(FilterBox), FilterBoxConstants.CSSResourceLocation + resourceName);
        }

        private string GetImage(string resourceName)
        {
            return base.Page.ClientScript.GetWebResourceUrl(typeof(FilterBox), FilterBoxConstants.ImagesResourceLocation + resourceName);
        }

        private string GetScripts(string resourceName)
        {
            return base.Page.ClientScript.GetWebResourceUrl(typeof(FilterBox), FilterBoxConstants.ScriptResourceLocation + resourceName);
        }

        /// <summary>
        /// Describes the client object for this element: the client type name, the filter mode, the
        /// column, the parent id, and a context menu id built from the parent id. appendedText is
        /// added only when saved filter text exists for the column.
        /// </summary>
        IEnumerable<ScriptDescriptor> IScriptControl.GetScriptDescriptors()
        {
            ScriptControlDescriptor descriptor = new FilterBoxDescriptor(FilterBoxConstants.ScriptsName + "FilterBox", this.ClientID);
            descriptor.AddProperty("activeFilteringMode", this._allowActiveFilterBarMode);
            descriptor.AddProperty("columnName", this._colDesc.Name);
            descriptor.AddProperty("parentId", this._parentId);
            descriptor.AddProperty("contextMenuId", "_sf" + this._parentId + "InnerMenu");
            if (this.TextBoxValue != string.Empty)
            {
                descriptor.AddProperty("appendedText", this.TextBoxValue);
            }
            yield return descriptor;
        }

        IEnumerable<ScriptReference> IScriptControl.GetScriptReferences()
        {
            yield return new ScriptReference(this.GetScripts(FilterBoxConstants.FilterBoxScript));
        }

        bool IScriptProviderService.RefreshNeedsScript
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Concatenates the script of each descriptor. The cast to FilterBoxDescriptor holds
        /// because GetScriptDescriptors yields only that type, and it is what gives access to
        /// GetScript.
        /// </summary>
        string IScriptProviderService.GetCallbackResultScript()
        {
            string script = "";
            IEnumerable<ScriptDescriptor> scriptDescriptors = ((IScriptControl) this).GetScriptDescriptors();
            if (scriptDescriptors != null)
            {
                foreach (FilterBoxDescriptor descriptor in scriptDescriptors)
                {
                    script = script + descriptor.GetRegisteredScripts();
                }
            }
            return script;
        }

        /// <summary>
        /// On postback or callback, the children are built here so they exist before rendering.
        /// Callbacks skip ScriptManager registration; their script comes from
        /// GetCallbackResultScript.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (this.Page.IsPostBack || this.Page.IsCallback)
            {
                this.EnsureChildControls();
            }
            if (this.IsScriptManagerPresent && !this.Page.IsCallback)
            {
                ScriptManager.GetCurrent(this.Page).RegisterScriptControl<FilterBox>(this);
            }
        }

        /// <summary>
        /// RegisterScriptDescriptors requires that OnPreRender already registered this control
        /// through RegisterScriptControl, so both calls share the same condition.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // A callback answer renders without PreRender.
            this.EnsureChildControls();
            base.Render(writer);
            if (this.IsScriptManagerPresent && !this.Page.IsCallback)
            {
                ScriptManager.GetCurrent(this.Page).RegisterScriptDescriptors(this);
            }
        }

        public GridColumnDescriptor Column
        {
            get
            {
                return this._colDesc;
            }
        }

        /// <summary>
        /// Casts by position, so it fails if CreateChildControls changes the order of its controls.
        /// </summary>
        private TextBox InnerTextBox
        {
            get
            {
                this.EnsureChildControls();
                Table table = this.Controls[0] as Table;
                return (table.Rows[0].Cells[0].Controls[0] as TextBox);
            }
        }

        private bool IsScriptManagerPresent
        {
            get
            {
                return (ScriptManager.GetCurrent(this.Page) != null);
            }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Div;
            }
        }

        /// <summary>
        /// Returns the saved text whose key exactly equals the column name. It returns an empty
        /// string when the grid has no saved text, the dictionary is empty, or no key matches.
        /// </summary>
        private string TextBoxValue
        {
            get
            {
                Dictionary<string, string> savedFilterText = this._grid.SavedFilterText;
                if ((savedFilterText != null) && (savedFilterText.Count > 0))
                {
                    bool found = false;
                    foreach (string columnName in savedFilterText.Keys)
                    {
                        if (columnName == this._colDesc.Name)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        return savedFilterText[this._colDesc.Name];
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Exists to expose the protected GetScript of ScriptControlDescriptor, so the callback
        /// path can read the generated script.
        /// </summary>
        private class FilterBoxDescriptor : ScriptControlDescriptor
        {
            public FilterBoxDescriptor(string type, string elementID) : base(type, elementID)
            {
            }

            public string GetRegisteredScripts()
            {
                return this.GetScript();
            }
        }
    }
}
