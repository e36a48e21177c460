// Stand-in for the grid library's GridStyleInfo (Syncfusion.Windows.Forms.Grid): the style of a grid
// cell. Every property reads the value set on the style, else its base styles' value, else a default;
// the cell value is shown as Text and, with Format and culture, as FormattedText.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Styles;

namespace Syncfusion.Windows.Forms.Grid
{
	[Serializable]
	[TypeConverter(typeof(StyleInfoBaseConverter))]
	public class GridStyleInfo : StyleInfoBase
	{
		private static readonly GridTableMarginsBase defaultTextMargins = new GridTableMarginsBase(1, 1, 1, 1);
		private static readonly GridTableMarginsBase defaultBorderMargins = new GridTableMarginsBase(0, 0, 0, 0);

		public GridStyleInfo()
			: base(new GridStyleInfoStore())
		{
		}

		public GridStyleInfo(GridStyleInfoStore store)
			: base(store != null ? store : new GridStyleInfoStore())
		{
		}

		public GridStyleInfo(StyleInfoIdentityBase identity)
			: base(identity, new GridStyleInfoStore())
		{
		}

		public GridStyleInfo(StyleInfoIdentityBase identity, GridStyleInfoStore store)
			: base(identity, store != null ? store : new GridStyleInfoStore())
		{
		}

		#region Value and text
		public object CellValue
		{
			get { return GetValue(GridStyleInfoStore.CellValueProperty); }
			set { SetValue(GridStyleInfoStore.CellValueProperty, value); }
		}

		/// <summary>The type set on the style, else the type of the cell value (null when there is no value).</summary>
		public Type CellValueType
		{
			get
			{
				Type t = GetValue(GridStyleInfoStore.CellValueTypeProperty) as Type;
				if (t != null)
					return t;
				object v = CellValue;
				return v == null || v is DBNull ? null : v.GetType();
			}
			set { SetValue(GridStyleInfoStore.CellValueTypeProperty, value); }
		}

		public string Format
		{
			get { return GetValue(GridStyleInfoStore.FormatProperty, ""); }
			set { SetValue(GridStyleInfoStore.FormatProperty, value); }
		}

		public CultureInfo CultureInfo
		{
			get { return GetValue(GridStyleInfoStore.CultureInfoProperty) as CultureInfo; }
			set { SetValue(GridStyleInfoStore.CultureInfoProperty, value); }
		}

		/// <summary>The style's culture; without one the current culture (or the invariant one when useCurrent is false).</summary>
		public CultureInfo GetCulture(bool useCurrent)
		{
			CultureInfo ci = CultureInfo;
			if (ci != null)
				return ci;
			return useCurrent ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
		}

		/// <summary>The cell value as a string ("" for null and DBNull); the identity may replace it.</summary>
		public string Text
		{
			get { return QueryText(FormatCellValue(CellValue, null, GetCulture(true)), false); }
		}

		/// <summary>
		/// The cell value formatted by the cell model (by default with Format and the style's culture); the identity may
		/// replace it. Setting it parses the text into the cell value (see ApplyFormattedText) unless the identity
		/// takes the text itself.
		/// </summary>
		public string FormattedText
		{
			get { return QueryText(CellModel.GetFormattedText(this, CellValue, 0), true); }
			set
			{
				GridStyleInfoIdentity id = Identity as GridStyleInfoIdentity;
				if (id == null || !id.SaveFormattedText(this, value))
					ApplyFormattedText(value);
			}
		}

		private string QueryText(string text, bool formatted)
		{
			GridStyleInfoIdentity id = Identity as GridStyleInfoIdentity;
			return id != null ? id.QueryText(this, text, formatted) : text;
		}

		/// <summary>
		/// Parses text into a value of CellValueType with the style's culture and makes it the cell
		/// value; an empty text gives null for non-string types. Throws when the text does not parse.
		/// </summary>
		public void ApplyFormattedText(string text)
		{
			if (text == null)
				text = "";
			Type t = CellValueType;
			if (t == null || t == typeof(string) || t == typeof(object))
			{
				CellValue = text;
				return;
			}
			if (text.Length == 0)
			{
				CellValue = null;
				return;
			}
			Type underlying = Nullable.GetUnderlyingType(t);
			if (underlying != null)
				t = underlying;
			TypeConverter converter = TypeDescriptor.GetConverter(t);
			CellValue = converter.ConvertFromString(null, GetCulture(true), text);
		}

		internal static string FormatCellValue(object value, string format, CultureInfo culture)
		{
			if (value == null || value is DBNull)
				return "";
			IFormattable f = value as IFormattable;
			if (f != null && !string.IsNullOrEmpty(format))
				return f.ToString(format, culture);
			if (value is IConvertible)
				return Convert.ToString(value, culture);
			return value.ToString();
		}
		#endregion

		#region Cell kind and choices
		public string CellType
		{
			get { return GetValue(GridStyleInfoStore.CellTypeProperty, "TextBox"); }
			set { SetValue(GridStyleInfoStore.CellTypeProperty, value); }
		}

		/// <summary>The cell model for CellType, made by the factory registered with GridFactoryProvider for the cell's grid model (an empty one outside a model).</summary>
		public GridCellModelBase CellModel
		{
			get
			{
				GridStyleInfoIdentity id = Identity as GridStyleInfoIdentity;
				return GridFactoryProvider.CreateCellModel(id != null && id.Model != null ? id.Model : new GridModel(), CellType);
			}
		}

		public string BaseStyle
		{
			get { return GetValue(GridStyleInfoStore.BaseStyleProperty, ""); }
			set { SetValue(GridStyleInfoStore.BaseStyleProperty, value); }
		}

		public bool HasBaseStyle
		{
			get { return HasValue(GridStyleInfoStore.BaseStyleProperty); }
		}

		public string CellTipText
		{
			get { return GetValue(GridStyleInfoStore.CellTipTextProperty, ""); }
			set { SetValue(GridStyleInfoStore.CellTipTextProperty, value); }
		}

		public string Description
		{
			get { return GetValue(GridStyleInfoStore.DescriptionProperty, ""); }
			set { SetValue(GridStyleInfoStore.DescriptionProperty, value); }
		}

		public StringCollection ChoiceList
		{
			get { return GetValue(GridStyleInfoStore.ChoiceListProperty) as StringCollection; }
			set { SetValue(GridStyleInfoStore.ChoiceListProperty, value); }
		}

		public object DataSource
		{
			get { return GetValue(GridStyleInfoStore.DataSourceProperty); }
			set { SetValue(GridStyleInfoStore.DataSourceProperty, value); }
		}

		public string DisplayMember
		{
			get { return GetValue(GridStyleInfoStore.DisplayMemberProperty, ""); }
			set { SetValue(GridStyleInfoStore.DisplayMemberProperty, value); }
		}

		public string ValueMember
		{
			get { return GetValue(GridStyleInfoStore.ValueMemberProperty, ""); }
			set { SetValue(GridStyleInfoStore.ValueMemberProperty, value); }
		}

		public bool ExclusiveChoiceList
		{
			get { return GetValue(GridStyleInfoStore.ExclusiveChoiceListProperty, false); }
			set { SetValue(GridStyleInfoStore.ExclusiveChoiceListProperty, value); }
		}

		public GridMaskEditInfo MaskEdit
		{
			get { return GetValue(GridStyleInfoStore.MaskEditProperty, GridMaskEditInfo.Default); }
			set { SetValue(GridStyleInfoStore.MaskEditProperty, value); }
		}

		public GridNumericUpDownCellInfo NumericUpDown
		{
			get { return GetValue(GridStyleInfoStore.NumericUpDownProperty, GridNumericUpDownCellInfo.Default); }
			set { SetValue(GridStyleInfoStore.NumericUpDownProperty, value); }
		}

		public GridCheckBoxCellInfo CheckBoxOptions
		{
			get { return ReadOnlyCheckBoxOptions; }
			set { SetValue(GridStyleInfoStore.CheckBoxOptionsProperty, value); }
		}

		public GridCheckBoxCellInfo ReadOnlyCheckBoxOptions
		{
			get { return GetValue(GridStyleInfoStore.CheckBoxOptionsProperty, GridCheckBoxCellInfo.Default); }
		}

		public GridCellValidateValueInfo ValidateValue
		{
			get { return ReadOnlyValidateValue; }
			set { SetValue(GridStyleInfoStore.ValidateValueProperty, value); }
		}

		/// <summary>The validation rule set on the style or its bases; null when there is none.</summary>
		public GridCellValidateValueInfo ReadOnlyValidateValue
		{
			get { return GetValue(GridStyleInfoStore.ValidateValueProperty) as GridCellValidateValueInfo; }
		}

		public PropertyDescriptor PropertyDescriptor
		{
			get { return GetValue(GridStyleInfoStore.PropertyDescriptorProperty) as PropertyDescriptor; }
			set { SetValue(GridStyleInfoStore.PropertyDescriptorProperty, value); }
		}

		public int MaxLength
		{
			get { return GetValue(GridStyleInfoStore.MaxLengthProperty, 0); }
			set { SetValue(GridStyleInfoStore.MaxLengthProperty, value); }
		}

		public bool Enabled
		{
			get { return GetValue(GridStyleInfoStore.EnabledProperty, true); }
			set { SetValue(GridStyleInfoStore.EnabledProperty, value); }
		}

		public bool AutoSize
		{
			get { return GetValue(GridStyleInfoStore.AutoSizeProperty, false); }
			set { SetValue(GridStyleInfoStore.AutoSizeProperty, value); }
		}
		#endregion

		#region Look
		public Color BackColor
		{
			get { return GetValue(GridStyleInfoStore.BackColorProperty, Color.Empty); }
			set { SetValue(GridStyleInfoStore.BackColorProperty, value); }
		}

		public Color TextColor
		{
			get { return GetValue(GridStyleInfoStore.TextColorProperty, Color.Empty); }
			set { SetValue(GridStyleInfoStore.TextColorProperty, value); }
		}

		/// <summary>The brush of the cell background; without one a solid brush of BackColor.</summary>
		public BrushInfo Interior
		{
			get
			{
				BrushInfo bi = GetValue(GridStyleInfoStore.InteriorProperty) as BrushInfo;
				return bi != null ? bi : new BrushInfo(BackColor);
			}
			set { SetValue(GridStyleInfoStore.InteriorProperty, value); }
		}

		public Image BackgroundImage
		{
			get { return GetValue(GridStyleInfoStore.BackgroundImageProperty) as Image; }
			set { SetValue(GridStyleInfoStore.BackgroundImageProperty, value); }
		}

		public bool HasBackgroundImage
		{
			get { return HasValue(GridStyleInfoStore.BackgroundImageProperty); }
		}

		/// <summary>The four borders; a side set here is stored on this style, an unset side reads the base styles.</summary>
		public GridBordersInfo Borders
		{
			get { return new GridBordersInfo(this); }
		}

		/// <summary>True when any side is set on the style or its bases.</summary>
		public bool HasBorders
		{
			get
			{
				for (int side = 0; side < 4; side++)
					if (GetBorderOrNull(side) != null)
						return true;
				return false;
			}
		}

		internal GridBorder GetBorderOrNull(int side)
		{
			GridBordersInfo own = Store.GetValue(GridStyleInfoStore.BordersProperty) as GridBordersInfo;
			if (own != null && own.GetSide(side) != null)
				return own.GetSide(side);
			IStyleInfo[] bases = Identity != null ? Identity.GetBaseStyles(this) : null;
			if (bases != null)
			{
				foreach (IStyleInfo b in bases)
				{
					GridStyleInfo gb = b as GridStyleInfo;
					if (gb != null && gb != this)
					{
						GridBorder border = gb.GetBorderOrNull(side);
						if (border != null)
							return border;
					}
				}
			}
			return null;
		}

		internal void SetBorder(int side, GridBorder border)
		{
			GridBordersInfo own = Store.GetValue(GridStyleInfoStore.BordersProperty) as GridBordersInfo;
			own = own != null ? (GridBordersInfo)own.Clone() : new GridBordersInfo();
			own.SetSide(side, border);
			SetValue(GridStyleInfoStore.BordersProperty, own);
		}

		public GridTableMarginsBase BorderMargins
		{
			get { return GetValue(GridStyleInfoStore.BorderMarginsProperty, defaultBorderMargins); }
			set { SetValue(GridStyleInfoStore.BorderMarginsProperty, value); }
		}

		public bool HasBorderMargins
		{
			get { return HasValue(GridStyleInfoStore.BorderMarginsProperty); }
		}

		public GridTableMarginsBase TextMargins
		{
			get { return GetValue(GridStyleInfoStore.TextMarginsProperty, defaultTextMargins); }
			set { SetValue(GridStyleInfoStore.TextMarginsProperty, value); }
		}

		public bool HasTextMargins
		{
			get { return HasValue(GridStyleInfoStore.TextMarginsProperty); }
		}

		/// <summary>The font set on the style or its bases; an empty GridFontInfo when none is.</summary>
		public GridFontInfo Font
		{
			get { return GetValue(GridStyleInfoStore.FontProperty, GridFontInfo.Empty); }
			set { SetValue(GridStyleInfoStore.FontProperty, value); }
		}

		public string CssClass
		{
			get { return GetValue(GridStyleInfoStore.CssClassProperty, ""); }
			set { SetValue(GridStyleInfoStore.CssClassProperty, value); }
		}

		public bool HasCssClass
		{
			get { return HasValue(GridStyleInfoStore.CssClassProperty); }
		}

		public CharacterCasing CharacterCasing
		{
			get { return GetValue(GridStyleInfoStore.CharacterCasingProperty, CharacterCasing.Normal); }
			set { SetValue(GridStyleInfoStore.CharacterCasingProperty, value); }
		}

		public bool HasCharacterCasing
		{
			get { return HasValue(GridStyleInfoStore.CharacterCasingProperty); }
		}

		public GridHorizontalAlignment HorizontalAlignment
		{
			get { return GetValue(GridStyleInfoStore.HorizontalAlignmentProperty, GridHorizontalAlignment.Left); }
			set { SetValue(GridStyleInfoStore.HorizontalAlignmentProperty, value); }
		}

		public bool HasHorizontalAlignment
		{
			get { return HasValue(GridStyleInfoStore.HorizontalAlignmentProperty); }
		}

		public GridVerticalAlignment VerticalAlignment
		{
			get { return GetValue(GridStyleInfoStore.VerticalAlignmentProperty, GridVerticalAlignment.Top); }
			set { SetValue(GridStyleInfoStore.VerticalAlignmentProperty, value); }
		}

		public bool HasVerticalAlignment
		{
			get { return HasValue(GridStyleInfoStore.VerticalAlignmentProperty); }
		}

		public RightToLeft RightToLeft
		{
			get { return GetValue(GridStyleInfoStore.RightToLeftProperty, RightToLeft.Inherit); }
			set { SetValue(GridStyleInfoStore.RightToLeftProperty, value); }
		}

		public bool HasRightToLeft
		{
			get { return HasValue(GridStyleInfoStore.RightToLeftProperty); }
		}

		public bool WrapText
		{
			get { return GetValue(GridStyleInfoStore.WrapTextProperty, true); }
			set { SetValue(GridStyleInfoStore.WrapTextProperty, value); }
		}

		public Size ImageSize
		{
			get { return GetValue(GridStyleInfoStore.ImageSizeProperty, Size.Empty); }
			set { SetValue(GridStyleInfoStore.ImageSizeProperty, value); }
		}

		public string ImageUrl
		{
			get { return GetValue(GridStyleInfoStore.ImageUrlProperty, ""); }
			set { SetValue(GridStyleInfoStore.ImageUrlProperty, value); }
		}
		#endregion
	}
}
