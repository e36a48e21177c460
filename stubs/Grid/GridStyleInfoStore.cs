// Stand-in for the grid library's GridStyleInfoStore (Syncfusion.Windows.Forms.Grid): the value store
// of a GridStyleInfo and the table of its style properties.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Styles;

namespace Syncfusion.Windows.Forms.Grid
{
	[Serializable]
	[StaticDataField("sd")]
	public class GridStyleInfoStore : StyleInfoStore
	{
		private static StaticData sd = new StaticData(typeof(GridStyleInfoStore), typeof(GridStyleInfo), false);

		public static StaticData StaticData
		{
			get { return sd; }
		}

		protected override StaticData StaticDataStore
		{
			get { return sd; }
		}

		/// <summary>
		/// This stub registers only the style properties listed here, while the library's
		/// GridStyleInfoStore registers many more, such as ReadOnlyProperty and
		/// CellAppearanceProperty; code that reads or sets one of those finds no such field in this
		/// stub.
		/// </summary>
		public static readonly StyleInfoProperty BaseStyleProperty = sd.CreateStyleInfoProperty(typeof(string), "BaseStyle");
		public static readonly StyleInfoProperty CellValueProperty = sd.CreateStyleInfoProperty(typeof(object), "CellValue");
		public static readonly StyleInfoProperty CellValueTypeProperty = sd.CreateStyleInfoProperty(typeof(Type), "CellValueType");
		public static readonly StyleInfoProperty FormatProperty = sd.CreateStyleInfoProperty(typeof(string), "Format");
		public static readonly StyleInfoProperty CultureInfoProperty = sd.CreateStyleInfoProperty(typeof(CultureInfo), "CultureInfo");
		public static readonly StyleInfoProperty CellTypeProperty = sd.CreateStyleInfoProperty(typeof(string), "CellType");
		public static readonly StyleInfoProperty CellTipTextProperty = sd.CreateStyleInfoProperty(typeof(string), "CellTipText");
		public static readonly StyleInfoProperty DescriptionProperty = sd.CreateStyleInfoProperty(typeof(string), "Description");
		public static readonly StyleInfoProperty ChoiceListProperty = sd.CreateStyleInfoProperty(typeof(StringCollection), "ChoiceList");
		public static readonly StyleInfoProperty DataSourceProperty = sd.CreateStyleInfoProperty(typeof(object), "DataSource");
		public static readonly StyleInfoProperty DisplayMemberProperty = sd.CreateStyleInfoProperty(typeof(string), "DisplayMember");
		public static readonly StyleInfoProperty ValueMemberProperty = sd.CreateStyleInfoProperty(typeof(string), "ValueMember");
		public static readonly StyleInfoProperty ExclusiveChoiceListProperty = sd.CreateStyleInfoProperty(typeof(bool), "ExclusiveChoiceList");
		public static readonly StyleInfoProperty MaskEditProperty = sd.CreateStyleInfoProperty(typeof(GridMaskEditInfo), "MaskEdit");
		public static readonly StyleInfoProperty NumericUpDownProperty = sd.CreateStyleInfoProperty(typeof(GridNumericUpDownCellInfo), "NumericUpDown");
		public static readonly StyleInfoProperty CheckBoxOptionsProperty = sd.CreateStyleInfoProperty(typeof(GridCheckBoxCellInfo), "CheckBoxOptions");
		public static readonly StyleInfoProperty ValidateValueProperty = sd.CreateStyleInfoProperty(typeof(GridCellValidateValueInfo), "ValidateValue");
		public static readonly StyleInfoProperty PropertyDescriptorProperty = sd.CreateStyleInfoProperty(typeof(PropertyDescriptor), "PropertyDescriptor");
		public static readonly StyleInfoProperty AutoSizeProperty = sd.CreateStyleInfoProperty(typeof(bool), "AutoSize");
		public static readonly StyleInfoProperty BackColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "BackColor");
		public static readonly StyleInfoProperty TextColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "TextColor");
		public static readonly StyleInfoProperty InteriorProperty = sd.CreateStyleInfoProperty(typeof(BrushInfo), "Interior");
		public static readonly StyleInfoProperty BackgroundImageProperty = sd.CreateStyleInfoProperty(typeof(Image), "BackgroundImage");
		public static readonly StyleInfoProperty BordersProperty = sd.CreateStyleInfoProperty(typeof(GridBordersInfo), "Borders");
		public static readonly StyleInfoProperty BorderMarginsProperty = sd.CreateStyleInfoProperty(typeof(GridTableMarginsBase), "BorderMargins");
		public static readonly StyleInfoProperty TextMarginsProperty = sd.CreateStyleInfoProperty(typeof(GridTableMarginsBase), "TextMargins");
		public static readonly StyleInfoProperty FontProperty = sd.CreateStyleInfoProperty(typeof(GridFontInfo), "Font");
		public static readonly StyleInfoProperty CssClassProperty = sd.CreateStyleInfoProperty(typeof(string), "CssClass");
		public static readonly StyleInfoProperty CharacterCasingProperty = sd.CreateStyleInfoProperty(typeof(CharacterCasing), "CharacterCasing");
		public static readonly StyleInfoProperty EnabledProperty = sd.CreateStyleInfoProperty(typeof(bool), "Enabled");
		public static readonly StyleInfoProperty HorizontalAlignmentProperty = sd.CreateStyleInfoProperty(typeof(GridHorizontalAlignment), "HorizontalAlignment");
		public static readonly StyleInfoProperty VerticalAlignmentProperty = sd.CreateStyleInfoProperty(typeof(GridVerticalAlignment), "VerticalAlignment");
		public static readonly StyleInfoProperty ImageSizeProperty = sd.CreateStyleInfoProperty(typeof(Size), "ImageSize");
		public static readonly StyleInfoProperty ImageUrlProperty = sd.CreateStyleInfoProperty(typeof(string), "ImageUrl");
		public static readonly StyleInfoProperty MaxLengthProperty = sd.CreateStyleInfoProperty(typeof(int), "MaxLength");
		public static readonly StyleInfoProperty RightToLeftProperty = sd.CreateStyleInfoProperty(typeof(RightToLeft), "RightToLeft");
		public static readonly StyleInfoProperty WrapTextProperty = sd.CreateStyleInfoProperty(typeof(bool), "WrapText");

		public GridStyleInfoStore()
		{
		}

		protected GridStyleInfoStore(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override object Clone()
		{
			GridStyleInfoStore c = new GridStyleInfoStore();
			CopyTo(c);
			return c;
		}
	}
}
