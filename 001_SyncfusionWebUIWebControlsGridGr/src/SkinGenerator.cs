/*
 * Supplies style presets for a grouping grid: CSS class names, embedded image URLs and table
 * options. A base settings class builds every class name from the preset's Name, and three presets
 * override the table options to change row heights. Each class name is "Grid" plus the name with
 * spaces removed, plus a part suffix.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{  
    /// <summary>
    /// Base preset; HostControl, Appearance and the image properties all depend on the auto-format
    /// host passed to the constructor.
    /// </summary>
    internal class GridAutoFormatSettingBase : Syncfusion.Web.UI.WebControls.Shared.Common.CommonAutoFormatBase
    {
        const GridLines c_glGridLines = System.Web.UI.WebControls.GridLines.Both;

        public GridAutoFormatSettingBase(Syncfusion.Web.UI.WebControls.Shared.Common.IAutoFormat iHost)
            : base(iHost)
        {
        }

        public virtual string CollapseButtonImgSrc
        {
            // URLs come from resources embedded in the assembly that holds the host control's
            // type, so the host must be on a Page.
            get { return HostControl.Page.ClientScript.GetWebResourceUrl(HostControl.GetType(), "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Skins.Images.col.gif"); }
        }

        public virtual string ExpandButtonImgSrc
        {
            get { return HostControl.Page.ClientScript.GetWebResourceUrl(HostControl.GetType(), "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Skins.Images.exp.gif"); }
        }

        public virtual string BaseCssClass
        {
            get
            {
                // A preset named "Blue Sky" gives "GridBlueSky", and every other class name
                // appends a suffix to it, such as "GridBlueSkyButtonBar".
                return "Grid" + this.Name.Replace(" ", string.Empty);
            }
        }

        public virtual string EditFormCaptionCssClass
        {
            get
            {
                return this.BaseCssClass + "EditFormCaption";
            }
        }

        public virtual string EditFormColumnCssClass
        {
            get
            {
                return this.BaseCssClass + "EditFormColumn";
            }
        }

        public virtual string EditFormFieldCssClass
        {
            get
            {
                return this.BaseCssClass + "EditFormField";
            }
        }

        public virtual string ButtonBarCssClass
        {
            get
            {
                return this.BaseCssClass + "ButtonBar";
            }
        }

        public virtual string ButtonBarEditCssClass
        {
            get
            {
                return this.BaseCssClass + "ButtonBarEdit";
            }
        }

        public virtual string ExpandButtonCssClass
        {
            get
            {
                return this.BaseCssClass + "ExpandButton";
            }
        }

        public virtual string GroupDropAreaCssClass
        {
            get
            {
                return this.BaseCssClass + "GroupDropArea";
            }
        }

        public virtual string FilterBarCellCssClass
        {
            get
            {
                return this.BaseCssClass + "FilterBarCell";
            }
        }

        public virtual string SortUpImg
        {
            // Sort images are chosen per preset: "Blue Sky" resolves the resource ending in
            // "Sort.GridBlueSkySortUp.gif".
            get { return HostControl.Page.ClientScript.GetWebResourceUrl(HostControl.GetType(), "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Skins.Images.Sort." + this.BaseCssClass + "SortUp.gif"); }
        }

        public virtual string SortDownImg
        {
            get { return HostControl.Page.ClientScript.GetWebResourceUrl(HostControl.GetType(), "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Skins.Images.Sort." + this.BaseCssClass + "SortDown.gif"); }
        }

        public GridGroupingControl HostControl
        {
            get
            {
                // The as-cast yields null when the auto-format control is not a
                // GridGroupingControl.
                return this.AutoFormatControl as GridGroupingControl;
            }
        }

        public virtual GridTableOptionsStyleInfo Skin
        {
            get
            {
                // The base preset returns the default table options unchanged; subclasses start
                // from base.Skin and set their own heights on it.
                return GridTableOptionsStyleInfo.Default;
            }
        }

        public virtual GridTableCellAppearance Appearance
        {
            get
            {
                // A new appearance object is built on every read, with each cell kind given the
                // class name of the preset's base name plus a suffix.
                GridTableCellAppearance appearance = new GridTableCellAppearance();
                appearance.RowHeaderCell.CssClass = this.BaseCssClass + "RowHeaders";
                appearance.ColumnHeaderCell.CssClass = this.BaseCssClass + "ColumnHeaders";
                appearance.GroupHeaderRowHeaderCell.CssClass = this.BaseCssClass + "GroupedColumnHeaders";
                appearance.TopLeftHeaderCell.CssClass = this.BaseCssClass + "TopLeftHeaderCell";
                appearance.AnyRecordFieldCell.CssClass = this.BaseCssClass + "AnyRecord";
                appearance.GroupCaptionCell.CssClass = this.BaseCssClass + "GroupCaption";
                appearance.GroupCaptionPlusMinusCell.CssClass = this.BaseCssClass + "PlusMinus";
                appearance.GroupIndentCell.CssClass = this.BaseCssClass + "GroupIndentCell";
                appearance.RecordPreviewCell.CssClass = this.BaseCssClass + "RecordPreview";
                appearance.AlternateRecordFieldCell.CssClass = this.BaseCssClass + "AlternateRecord";
                appearance.AnySummaryCell.CssClass = this.BaseCssClass + "AnySummary";
                appearance.FilterBarCell.CssClass = this.BaseCssClass + "FilterBarCell";
                return appearance;
            }
        }
    }

    /// <summary>
    /// Preset with 21-unit record and column header rows and row headers shown.
    /// </summary>
    internal class GridAutoFormatSetting_Simple : GridAutoFormatSettingBase
    {
        public GridAutoFormatSetting_Simple(Syncfusion.Web.UI.WebControls.Shared.Common.IAutoFormat iHost)
            : base(iHost)
        {
        }

        public override GridTableOptionsStyleInfo Skin
        {
            get
            {
                GridTableOptionsStyleInfo skin = base.Skin;
                skin.RecordRowHeight = 21;
                skin.ColumnHeaderRowHeight = 21;
                skin.ShowRowHeader = true;
                return skin;
            }
        }
    }

    /// <summary>
    /// Derives from Simple but keeps the 21-unit record rows and sets the column header height to
    /// 28.
    /// </summary>
    internal class GridAutoFormatSetting_Advanced : GridAutoFormatSetting_Simple
    {
        public GridAutoFormatSetting_Advanced(Syncfusion.Web.UI.WebControls.Shared.Common.IAutoFormat iHost)
            : base(iHost)
        {
        }

        public override GridTableOptionsStyleInfo Skin
        {
            get
            {
                GridTableOptionsStyleInfo skin = base.Skin;
                skin.RecordRowHeight = 21;
                // Set after base.Skin, so this value replaces the 21 that Simple assigned.
                skin.ColumnHeaderRowHeight = 28;
                skin.ShowRowHeader = true;
                return skin;
            }
        }
    }

    /// <summary>
    /// Like Advanced, but with column headers 27 units tall.
    /// </summary>
    internal class GridAutoFormatSetting_Vista : GridAutoFormatSetting_Simple
    {
        public GridAutoFormatSetting_Vista(Syncfusion.Web.UI.WebControls.Shared.Common.IAutoFormat iHost)
            : base(iHost) { }
        public override GridTableOptionsStyleInfo Skin
        {
            get
            {
                GridTableOptionsStyleInfo skin = base.Skin;
                skin.RecordRowHeight = 21;
                skin.ColumnHeaderRowHeight = 27;
                skin.ShowRowHeader = true;
                return skin;
            }
        }
    }
}
