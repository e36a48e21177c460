/*
 * Maps the grid's auto-format names to CSS file names and to a setting object for the design-time
 * and runtime styling of the grid. The name array, the CSS array and the GridAutoFormat enum are
 * kept in the same order, so an index found in the name array selects both the CSS file and the
 * enum value. The current setting object is cached and rebuilt only when the grid's AutoFormat
 * name changes.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    using Syncfusion.Web.UI.WebControls.Shared.Common;
    using Syncfusion.Web.UI.WebControls.Shared.Common.Designers;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.Design;

    internal class GridAutoFormatImpl : AutoFormatImpl
    {
        /// <summary>
        /// Index-aligned with c_arrAutoFormatCSSLinks and with GridAutoFormat; each holds 19
        /// entries. Inserting or reordering in one requires the same change in the other two.
        /// </summary>
        private static readonly string[] c_arrAutoFormats = new string[] { "Office 2003 Blue", "Office 2003 Olive", "Office 2003 Silver", "Monochrome", "Vista", "Office 2007 Blue", "Office 2007 Silver", "Office 2007 Black", "MAC", "VS 2008", "WM Player", "Green", "Orange", "Navy Blue", "Dark Khaki", "Black", "Ivory", "Dark Yellow Green", "Sandy Brown" };
        private static readonly string[] c_arrAutoFormatCSSLinks = new string[] { "blue_2003.css", "olive_2003.css", "silver_2003.css", "monochrome.css", "vista.css", "office2007_blue.css", "office2007_silver.css", "office2007_black.css", "mac.css", "VS2008.css", "wmplayer.css", "green.css", "orange.css", "navy_blue.css", "dark_khaki.css", "black.css", "ivory.css", "dark_yellow_green.css", "sandy_brown.css" };
        private GridAutoFormatSettingBase m_mafCurrentAutoFormat;

        public GridAutoFormatImpl(IAutoFormat iHost) : base(iHost)
        {
        }

        private CommonDesignerAutoFormat CreateAutoFormat(string sName, string sCssLink)
        {
            string defaultCSSLink = base.AutoFormatControl.GetAutoFormatCSSLink(sCssLink);
            return new CommonDesignerAutoFormat(sName, defaultCSSLink);
        }

        /// <summary>
        /// Looks up the exact name and returns the CSS file at the same index. For example, "Vista"
        /// is at index 4 and gives "vista.css"; an unknown name gives an empty string.
        /// </summary>
        public string GetAutoFormatCSSLink(string sAutoFormat)
        {
            string cssLink = "";
            int index = Array.IndexOf<string>(this.AutoFormats, sAutoFormat);
            if (index != -1)
            {
                cssLink = c_arrAutoFormatCSSLinks[index];
            }
            return cssLink;
        }

        /// <summary>
        /// The index is cast straight to the enum, so "Monochrome" at index 3 becomes
        /// GridAutoFormat.Monochrome. Names not in the list fall back to BlueOffice2003.
        /// </summary>
        private GridAutoFormat GetAutoFormat()
        {
            string gridAutoFormat = base.AutoFormatControl.AutoFormat;
            GridAutoFormat autoFormat = GridAutoFormat.BlueOffice2003;
            int index = Array.IndexOf<string>(this.AutoFormats, gridAutoFormat);
            if (index != -1)
            {
                autoFormat = (GridAutoFormat) index;
            }
            return autoFormat;
        }

        /// <summary>
        /// The cached setting is rebuilt when nothing is cached yet or its Name differs from the
        /// grid's AutoFormat. Every one of the 19 enum values falls in one of three groups: Simple,
        /// Advanced or Vista settings.
        /// </summary>
        internal GridAutoFormatSettingBase GetCurrentAutoFormat()
        {
            if ((this.m_mafCurrentAutoFormat == null) || (this.m_mafCurrentAutoFormat.Name != this.GridControl.AutoFormat))
            {
                GridAutoFormat gridAutoFormat = this.GetAutoFormat();
                switch (gridAutoFormat)
                {
                    case GridAutoFormat.BlueOffice2003:
                    case GridAutoFormat.OliveOffice2003:
                    case GridAutoFormat.SilverOffice2003:
                        this.m_mafCurrentAutoFormat = new GridAutoFormatSetting_Simple(base.AutoFormatControl);
                        break;

                    case GridAutoFormat.Monochrome:
                    case GridAutoFormat.Green:
                    case GridAutoFormat.Orange:
                    case GridAutoFormat.NavyBlue:
                    case GridAutoFormat.DarkKhaki:
                    case GridAutoFormat.Black:
                    case GridAutoFormat.Ivory:
                    case GridAutoFormat.DarkYellowGreen:
                    case GridAutoFormat.SandyBrown:
                        this.m_mafCurrentAutoFormat = new GridAutoFormatSetting_Advanced(base.AutoFormatControl);
                        break;

                    case GridAutoFormat.Vista:
                    case GridAutoFormat.Office2007Blue:
                    case GridAutoFormat.Office2007Silver:
                    case GridAutoFormat.Office2007Black:
                    case GridAutoFormat.MAC:
                    case GridAutoFormat.VS2008:
                    case GridAutoFormat.WMPlayer:
                        this.m_mafCurrentAutoFormat = new GridAutoFormatSetting_Vista(base.AutoFormatControl);
                        break;
                }
            }
            return this.m_mafCurrentAutoFormat;
        }

        /// <summary>
        /// Builds one designer entry per name from GetAutoFormats. Each name is used both as the
        /// display name and as the key handed to the control's GetAutoFormatCSSLink.
        /// </summary>
        public DesignerAutoFormatCollection GetDesignerAutoFormats()
        {
            DesignerAutoFormatCollection formats = new DesignerAutoFormatCollection();
            string[] autoFormats = GetAutoFormats(base.AutoFormatControl);
            for (int i = 0; i < autoFormats.Length; i++)
            {
                string sAutoFormat = autoFormats[i];
                CommonDesignerAutoFormat format = this.CreateAutoFormat(sAutoFormat, autoFormats[i]);
                formats.Add(format);
            }
            return formats;
        }

        public string[] AutoFormatCSSLinks { get { return c_arrAutoFormatCSSLinks; } }

        public GridAutoFormat AutoFormat { get { return this.GetAutoFormat(); } }

        public string[] AutoFormats { get { return c_arrAutoFormats; } }

        public GridGroupingControl GridControl
        {
            get {  return this.AutoFormatControl as GridGroupingControl; }
        }

        /// <summary>
        /// Member order must match c_arrAutoFormats, since GetAutoFormat converts an array index
        /// into this enum.
        /// </summary>
        internal enum GridAutoFormat
        {
            BlueOffice2003,
            OliveOffice2003,
            SilverOffice2003,
            Monochrome,
            Vista,
            Office2007Blue,
            Office2007Silver,
            Office2007Black,
            MAC,
            VS2008,
            WMPlayer,
            Green,
            Orange,
            NavyBlue,
            DarkKhaki,
            Black,
            Ivory,
            DarkYellowGreen,
            SandyBrown
        }
    }
}
