// Stand-in for the shared web-controls library's edit controls (Syncfusion.Web.UI.WebControls.Shared):
// NumericTextBox, CurrencyTextBox, MaskedEditTextBox and DropDownCalendarControl render an
// <input name="<UniqueID>"> holding their value as text and read it back from the posted form
// (IPostBackDataHandler), raising TextChanged when it changed; the grid's edit cells read Text.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Shared
{
	/// <summary>Common part: a text input posted back under the control's UniqueID.</summary>
	public abstract class EditTextBoxBase : WebControl, IPostBackDataHandler
	{
		private static readonly object EventTextChanged = new object();

		protected EditTextBoxBase() : base(HtmlTextWriterTag.Input)
		{
		}

		/// <summary>The text the input holds (as typed by the user after a post).</summary>
		public virtual string Text
		{
			get { return (string)ViewState["Text"] ?? string.Empty; }
			protected set { ViewState["Text"] = value; }
		}

		public event EventHandler TextChanged
		{
			add { Events.AddHandler(EventTextChanged, value); }
			remove { Events.RemoveHandler(EventTextChanged, value); }
		}

		protected CultureInfo Culture
		{
			get { return CultureInfo.CurrentCulture; }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			if (Page != null)
				Page.RegisterRequiresPostBack(this);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, GetDisplayText());
			base.AddAttributesToRender(writer);
		}

		/// <summary>The text written into the input.</summary>
		protected virtual string GetDisplayText()
		{
			return Text;
		}

		/// <summary>Turns the posted text into the control's text, or returns null to reject it.</summary>
		protected virtual string AcceptPostedText(string posted)
		{
			return posted;
		}

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string posted = postCollection[postDataKey];
			if (posted == null)
				return false;
			string accepted = AcceptPostedText(posted);
			if (accepted == null || accepted == Text)
				return false;
			Text = accepted;
			return true;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			OnTextChanged(EventArgs.Empty);
		}

		protected virtual void OnTextChanged(EventArgs e)
		{
			EventHandler handler = (EventHandler)Events[EventTextChanged];
			if (handler != null)
				handler(this, e);
		}
	}

	/// <summary>A number box; a posted number outside MinValue..MaxValue is brought into range.</summary>
	public class NumericTextBox : EditTextBoxBase
	{
		public double MinValue
		{
			get { object o = ViewState["MinValue"]; return o == null ? double.MinValue : (double)o; }
			set { ViewState["MinValue"] = value; }
		}

		public double MaxValue
		{
			get { object o = ViewState["MaxValue"]; return o == null ? double.MaxValue : (double)o; }
			set { ViewState["MaxValue"] = value; }
		}

		/// <summary>Step of the up/down keys on the client.</summary>
		public double IncrementStep
		{
			get { object o = ViewState["IncrementStep"]; return o == null ? 1.0 : (double)o; }
			set { ViewState["IncrementStep"] = value; }
		}

		public double Value
		{
			get
			{
				double d;
				return double.TryParse(Text, NumberStyles.Any, Culture, out d) ? d : 0.0;
			}
			set { Text = Math.Min(MaxValue, Math.Max(MinValue, value)).ToString(Culture); }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			// The up/down keys change the number by IncrementStep within the bounds.
			string step = IncrementStep.ToString(CultureInfo.InvariantCulture);
			string min = MinValue.ToString("R", CultureInfo.InvariantCulture);
			string max = MaxValue.ToString("R", CultureInfo.InvariantCulture);
			string sep = Culture.NumberFormat.NumberDecimalSeparator;
			writer.AddAttribute("onkeydown",
				"var k=event.keyCode;if(k!=38&&k!=40)return;var s='" + sep + "';" +
				"var v=parseFloat(this.value.split(s).join('.'))||0;v+=(k==38?1:-1)*" + step + ";" +
				"v=Math.min(" + max + ",Math.max(" + min + ",v));this.value=String(v).split('.').join(s);return false;");
		}

		protected override string AcceptPostedText(string posted)
		{
			if (posted.Trim().Length == 0)
				return string.Empty;
			double d;
			if (!double.TryParse(posted, NumberStyles.Any, Culture, out d))
				return null;
			if (d < MinValue || d > MaxValue)
				return Math.Min(MaxValue, Math.Max(MinValue, d)).ToString(Culture);
			return posted.Trim();
		}
	}

	/// <summary>A money amount box: the currency symbol is shown beside the number.</summary>
	public class CurrencyTextBox : EditTextBoxBase
	{
		public double Value
		{
			get
			{
				double d;
				return double.TryParse(Text, NumberStyles.Any, Culture, out d) ? d : 0.0;
			}
			set { Text = value.ToString(Culture); }
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.WriteEncodedText(Culture.NumberFormat.CurrencySymbol);
			writer.RenderEndTag();
			base.Render(writer);
		}

		protected override string AcceptPostedText(string posted)
		{
			string text = posted.Replace(Culture.NumberFormat.CurrencySymbol, string.Empty).Trim();
			if (text.Length == 0)
				return string.Empty;
			double d;
			return double.TryParse(text, NumberStyles.Any, Culture, out d) ? text : null;
		}
	}

	/// <summary>
	/// A text box with an input mask: '0' or '#' a digit, '9' an optional digit, 'L' or '?' a letter,
	/// 'A' or 'a' a letter or digit, '&amp;' or 'C' any character, '\' makes the next character literal;
	/// other characters are literals. Empty positions show PassivePromptCharacter; posted text that
	/// does not fit the mask is rejected.
	/// </summary>
	public class MaskedEditTextBox : EditTextBoxBase
	{
		public string Mask
		{
			get { return (string)ViewState["Mask"] ?? string.Empty; }
			set { ViewState["Mask"] = value; }
		}

		public char PassivePromptCharacter
		{
			get { object o = ViewState["Prompt"]; return o == null ? '_' : (char)o; }
			set { ViewState["Prompt"] = value; }
		}

		public string Value
		{
			get { return Text; }
			set { Text = value ?? string.Empty; }
		}

		protected override string GetDisplayText()
		{
			if (Mask.Length == 0)
				return Text;
			StringBuilder sb = new StringBuilder();
			string text = Text;
			int t = 0;
			for (int m = 0; m < Mask.Length; m++)
			{
				char c = Mask[m];
				if (c == '\\' && m + 1 < Mask.Length)
				{
					c = Mask[++m];
					sb.Append(c);
					if (t < text.Length && text[t] == c)
						t++;
				}
				else if (IsEditPosition(c))
				{
					sb.Append(t < text.Length ? text[t++] : PassivePromptCharacter);
				}
				else
				{
					sb.Append(c);
					if (t < text.Length && text[t] == c)
						t++;
				}
			}
			return sb.ToString();
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			if (Mask.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, GetDisplayText().Length.ToString());
		}

		protected override string AcceptPostedText(string posted)
		{
			string text = posted.TrimEnd(PassivePromptCharacter);
			if (Mask.Length == 0)
				return text;
			return Fits(text) ? text : null;
		}

		private static bool IsEditPosition(char c)
		{
			return "0#9L?Aa&C".IndexOf(c) >= 0;
		}

		/// <summary>True when every character matches its mask position (missing optional positions allowed).</summary>
		private bool Fits(string text)
		{
			int t = 0;
			for (int m = 0; m < Mask.Length; m++)
			{
				char c = Mask[m];
				bool literal = false;
				if (c == '\\' && m + 1 < Mask.Length)
				{
					c = Mask[++m];
					literal = true;
				}
				if (t >= text.Length)
				{
					if (!literal && (c == '0' || c == 'L' || c == 'A' || c == '&'))
						return false;
					continue;
				}
				char x = text[t];
				if (literal || !IsEditPosition(c))
				{
					if (x != c)
						return false;
				}
				else if (x == PassivePromptCharacter || x == ' ')
				{
					if (c == '0' || c == 'L' || c == 'A' || c == '&')
						return false;
				}
				else if ((c == '0' || c == '#' || c == '9') && !(char.IsDigit(x) || (c == '#' && (x == '+' || x == '-'))))
					return false;
				else if ((c == 'L' || c == '?') && !char.IsLetter(x))
					return false;
				else if ((c == 'A' || c == 'a') && !char.IsLetterOrDigit(x))
					return false;
				t++;
			}
			return t >= text.Length;
		}
	}

	/// <summary>A date box: the date is written with CustomFormat (else the short date pattern).</summary>
	public class DropDownCalendarControl : EditTextBoxBase
	{
		public string CustomFormat
		{
			get { return (string)ViewState["CustomFormat"] ?? string.Empty; }
			set { ViewState["CustomFormat"] = value; }
		}

		/// <summary>An empty box is allowed and means "no date".</summary>
		public bool EnableNullDate
		{
			get { object o = ViewState["EnableNullDate"]; return o != null && (bool)o; }
			set { ViewState["EnableNullDate"] = value; }
		}

		/// <summary>Delete/Backspace on the client empty the box (when null dates are allowed).</summary>
		public bool EnableNullKeys
		{
			get { object o = ViewState["EnableNullKeys"]; return o != null && (bool)o; }
			set { ViewState["EnableNullKeys"] = value; }
		}

		public bool IsNullDate
		{
			get { return Text.Length == 0; }
			set
			{
				if (value)
					Text = string.Empty;
				else if (Text.Length == 0)
					Value = DateTime.Today;
			}
		}

		public DateTime Value
		{
			get
			{
				DateTime d;
				return TryParse(Text, out d) ? d : DateTime.MinValue;
			}
			set { Text = CustomFormat.Length > 0 ? value.ToString(CustomFormat, Culture) : value.ToString("d", Culture); }
		}

		/// <summary>The date in CustomFormat, whether Value was set before or after CustomFormat.</summary>
		protected override string GetDisplayText()
		{
			DateTime d;
			return CustomFormat.Length > 0 && TryParse(Text, out d) ? d.ToString(CustomFormat, Culture) : Text;
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			if (EnableNullDate && EnableNullKeys)
				writer.AddAttribute("onkeydown", "if(event.keyCode==46){this.value='';return false;}");
		}

		protected override string AcceptPostedText(string posted)
		{
			string text = posted.Trim();
			if (text.Length == 0)
				return EnableNullDate ? string.Empty : null;
			DateTime d;
			return TryParse(text, out d) ? text : null;
		}

		private bool TryParse(string text, out DateTime d)
		{
			if (CustomFormat.Length > 0 && DateTime.TryParseExact(text, CustomFormat, Culture, DateTimeStyles.None, out d))
				return true;
			return DateTime.TryParse(text, Culture, DateTimeStyles.None, out d);
		}
	}
}
