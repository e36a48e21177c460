// Stand-in for the style library's StyleInfoIdentityBase (Syncfusion.Styles): tells a style which
// base styles it falls back to and hears about changes of its properties.
using System;

namespace Syncfusion.Styles
{
	public abstract class StyleInfoIdentityBase : IDisposable
	{
		private static readonly IStyleInfo[] noBaseStyles = new IStyleInfo[0];

		/// <summary>The styles a property is looked up in, in order, when the style itself has no value.</summary>
		public virtual IStyleInfo[] GetBaseStyles(IStyleInfo thisStyleInfo)
		{
			return noBaseStyles;
		}

		/// <summary>Called after a property of a style with this identity changed.</summary>
		public virtual void OnStyleChanged(StyleInfoBase style, StyleInfoProperty sip)
		{
		}

		public virtual void Dispose()
		{
		}
	}
}
