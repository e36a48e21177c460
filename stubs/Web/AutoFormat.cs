// Stand-in for the shared web-controls library's auto-format support
// (Syncfusion.Web.UI.WebControls.Shared.Common, .Shared.Common.Designers): IAutoFormat (a control with
// named preset looks), AutoFormatImpl (base of the grid's GridAutoFormatImpl), CommonAutoFormatBase
// (base of the grid's presets), AutoFormatAsStringConverter (the AutoFormat property's converter) and
// CommonDesignerAutoFormat (a preset offered in the designer).
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;

namespace Syncfusion.Web.UI.WebControls.Shared.Common
{
	/// <summary>A control with named preset looks, each with its style sheet.</summary>
	public interface IAutoFormat
	{
		string AutoFormat { get; set; }
		string[] AutoFormats { get; }
		bool HasItems { get; }
		string GetAutoFormatCSSLink(string sAutoFormat);
		CommonAutoFormatBase GetCurrentAutoFormat();
	}

	/// <summary>Base of a control's auto-format helper: knows its host control.</summary>
	public class AutoFormatImpl
	{
		private readonly IAutoFormat host;

		public AutoFormatImpl(IAutoFormat iHost)
		{
			this.host = iHost;
		}

		public IAutoFormat AutoFormatControl
		{
			get { return this.host; }
		}

		/// <summary>The preset names the control offers.</summary>
		public string[] GetAutoFormats(IAutoFormat autoFormatControl)
		{
			string[] formats = autoFormatControl != null ? autoFormatControl.AutoFormats : null;
			return formats ?? new string[0];
		}
	}

	/// <summary>Base of a preset: its Name is the host's AutoFormat when the preset is made.</summary>
	public class CommonAutoFormatBase
	{
		private readonly IAutoFormat host;
		private readonly string name;

		public CommonAutoFormatBase(IAutoFormat iHost)
		{
			this.host = iHost;
			this.name = iHost != null ? (iHost.AutoFormat ?? string.Empty) : string.Empty;
		}

		public IAutoFormat AutoFormatControl
		{
			get { return this.host; }
		}

		public string Name
		{
			get { return this.name; }
		}
	}

	/// <summary>Offers the host's preset names ("None" first) as the standard values of AutoFormat.</summary>
	public class AutoFormatAsStringConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return context != null && context.Instance is IAutoFormat;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			IAutoFormat host = context != null ? context.Instance as IAutoFormat : null;
			string[] formats = host != null && host.AutoFormats != null ? host.AutoFormats : new string[0];
			string[] values = new string[formats.Length + 1];
			values[0] = "None";
			Array.Copy(formats, 0, values, 1, formats.Length);
			return new StandardValuesCollection(values);
		}
	}
}

namespace Syncfusion.Web.UI.WebControls.Shared.Common.Designers
{
	/// <summary>A preset offered by the designer's auto-format dialog; applying it sets the control's AutoFormat.</summary>
	public class CommonDesignerAutoFormat : DesignerAutoFormat
	{
		private readonly string cssLink;

		public CommonDesignerAutoFormat(string sName, string defaultCSSLink) : base(sName)
		{
			this.cssLink = defaultCSSLink;
		}

		/// <summary>The preset's style sheet.</summary>
		public string CSSLink
		{
			get { return this.cssLink; }
		}

		public override void Apply(Control control)
		{
			IAutoFormat host = control as IAutoFormat;
			if (host != null)
				host.AutoFormat = this.Name;
		}
	}
}
