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
        private GridGroupingControl _Grid;
        private string _parentId = string.Empty;

        public FilterBox(GridGroupingControl ggc, GridColumnDescriptor gcd, bool allowActiveFilterBarMode, string parentId)
        {
            this._colDesc = gcd;
            this._allowActiveFilterBarMode = allowActiveFilterBarMode;
            this._parentId = parentId;
            this._Grid = ggc;
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, "2px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingRight, "2px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingTop, "2px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingBottom, "2px");
        }

        protected override void CreateChildControls()
        {
            this.Controls.Clear();
            if (this.IsScriptManagerPresent)
            {
                Table child = new Table();
                child.Style.Add(HtmlTextWriterStyle.Width, "100%");
                this.Controls.Add(child);
                TableRow row = new TableRow();
                row.Style.Add(HtmlTextWriterStyle.BorderWidth, "0");
                row.Style.Add(HtmlTextWriterStyle.Padding, "0");
                child.Rows.Add(row);
                TableCell cell = new TableCell();
                cell.Style.Add(HtmlTextWriterStyle.BorderWidth, "0");
                cell.Style.Add(HtmlTextWriterStyle.BorderStyle, "none");
                cell.Style.Add(HtmlTextWriterStyle.Padding, "0");
                cell.Style.Add(HtmlTextWriterStyle.Width, (this.Column.Name.Length + 50) + "px");
                row.Cells.Add(cell);
                TextBox box = new TextBox();
                box.Text = this.TextBoxValue;
                box.ID = base.ID + "InnerTextBox";
                box.Style.Add(HtmlTextWriterStyle.Width, (this.Column.Name.Length + 50) + "px");
                cell.Controls.Add(box);
                cell.Wrap = false;
                TableCell cell2 = new TableCell();
                cell2.Style.Add(HtmlTextWriterStyle.BorderWidth, "0");
                cell2.Style.Add(HtmlTextWriterStyle.BorderStyle, "none");
                cell2.Style.Add(HtmlTextWriterStyle.Padding, "0");
                row.Cells.Add(cell2);
                HtmlImage image = new HtmlImage();
                image.Alt = "";
                image.ID = base.ID + "InnerImage";
                image.Src = this.GetImage("filter.png");
                cell2.Controls.Add(image);
                cell2.Wrap = false;
            }
            else
            {
                throw new InvalidOperationException("Cannot find ScriptManager in Page");
            }
        }

        private string GetCSSLocation(string resourceName)
        {
            return base.Page.ClientScript.GetWebResourceUrl(typeof(FilterBox), "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.CSS." + resourceName);
        }

        private string GetImage(string resourceName)
        {
            return base.Page.ClientScript.GetWebResourceUrl(typeof(FilterBox), "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Images." + resourceName);
        }

        private string GetScripts(string resourceName)
        {
            return base.Page.ClientScript.GetWebResourceUrl(typeof(FilterBox), "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Scripts." + resourceName);
        }

        IEnumerable<ScriptDescriptor> IScriptControl.GetScriptDescriptors()
        {
            ScriptControlDescriptor descriptor = new FilterBoxDescriptor("Syncfusion.Web.UI.WebControls.Grid.ClientScripts.FilterBox", this.ClientID);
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
            yield return new ScriptReference(this.GetScripts("FilterBoxScript.js"));
        }

        bool IScriptProviderService.RefreshNeedsScript
        {
            get
            {
                return true;
            }
        }

        string IScriptProviderService.GetCallbackResultScript()
        {
            string str = "";
            IEnumerable<ScriptDescriptor> scriptDescriptors = ((IScriptControl) this).GetScriptDescriptors();
            if (scriptDescriptors != null)
            {
                foreach (FilterBoxDescriptor descriptor in scriptDescriptors)
                {
                    str = str + descriptor.GetRegisteredScripts();
                }
            }
            return str;
        }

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

        private string TextBoxValue
        {
            get
            {
                Dictionary<string, string> savedFilterText = this._Grid.SavedFilterText;
                if ((savedFilterText != null) && (savedFilterText.Count > 0))
                {
                    bool flag = false;
                    foreach (string str in savedFilterText.Keys)
                    {
                        if (str == this._colDesc.Name)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        string str2 = savedFilterText[this._colDesc.Name];
                        return str2;
                    }
                }
                return string.Empty;
            }
        }

        private class FilterBoxDescriptor : ScriptControlDescriptor
        {
            public FilterBoxDescriptor(string type, string elementID) : base(type, elementID)
            {
            }

            public string GetRegisteredScripts()
            {
                string script = this.GetScript();
                return script;
            }
        }
    }
}
