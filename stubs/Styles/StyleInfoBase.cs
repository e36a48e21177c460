// Stand-in for the style library's StyleInfoBase, IStyleInfo, StyleModifyType and StyleChangedEventArgs
// (Syncfusion.Styles): a style object that keeps the properties set on it in its store, falls back
// to the base styles its identity names, merges with other styles and raises Changed.
using System;
using System.Text;

namespace Syncfusion.Styles
{
	/// <summary>Any style object (a StyleInfoBase).</summary>
	public interface IStyleInfo
	{
		bool IsEmpty { get; }
	}

	/// <summary>How ModifyStyle merges another style into a style.</summary>
	public enum StyleModifyType
	{
		/// <summary>Copy the other style's values, overwriting.</summary>
		Override,
		/// <summary>Copy only the values the style does not have yet.</summary>
		ApplyNew,
		/// <summary>Take out the values the other style has.</summary>
		Remove,
		/// <summary>Make the style an exact copy of the other one.</summary>
		Copy
	}

	public class StyleChangedEventArgs : EventArgs
	{
		private readonly StyleInfoProperty sip;

		public StyleChangedEventArgs(StyleInfoProperty sip)
		{
			this.sip = sip;
		}

		/// <summary>The property that changed; null when several changed at once.</summary>
		public StyleInfoProperty Property
		{
			get { return sip; }
		}
	}

	public delegate void StyleChangedEventHandler(object sender, StyleChangedEventArgs e);

	[Serializable]
	public abstract class StyleInfoBase : IStyleInfo
	{
		private StyleInfoStore store;
		[NonSerialized]
		private StyleInfoIdentityBase identity;
		private int updateCount;
		private bool changedWhileUpdating;
		[NonSerialized]
		private StyleChangedEventHandler changed;

		protected StyleInfoBase(StyleInfoStore store)
		{
			this.store = store;
		}

		protected StyleInfoBase(StyleInfoIdentityBase identity, StyleInfoStore store)
		{
			this.identity = identity;
			this.store = store;
		}

		public StyleInfoStore Store
		{
			get { return store; }
		}

		public StyleInfoIdentityBase Identity
		{
			get { return identity; }
			set { identity = value; }
		}

		public event StyleChangedEventHandler Changed
		{
			add { changed += value; }
			remove { changed -= value; }
		}

		/// <summary>True when no property is set on the style itself.</summary>
		public bool IsEmpty
		{
			get { return store.IsEmpty; }
		}

		private IStyleInfo[] GetBaseStyles()
		{
			return identity != null ? identity.GetBaseStyles(this) : null;
		}

		/// <summary>True when the style or one of its base styles has a value for sip.</summary>
		public bool HasValue(StyleInfoProperty sip)
		{
			if (store.HasValue(sip))
				return true;
			IStyleInfo[] bases = GetBaseStyles();
			if (bases != null)
			{
				foreach (IStyleInfo b in bases)
				{
					StyleInfoBase sb = b as StyleInfoBase;
					if (sb != null && sb != this && sb.HasValue(sip))
						return true;
				}
			}
			return false;
		}

		/// <summary>The style's own value, else the first base style's value, else null.</summary>
		public object GetValue(StyleInfoProperty sip)
		{
			if (store.HasValue(sip))
				return store.GetValue(sip);
			IStyleInfo[] bases = GetBaseStyles();
			if (bases != null)
			{
				foreach (IStyleInfo b in bases)
				{
					StyleInfoBase sb = b as StyleInfoBase;
					if (sb != null && sb != this && sb.HasValue(sip))
						return sb.GetValue(sip);
				}
			}
			return null;
		}

		/// <summary>The value of sip when set on the style or its bases, else defaultValue.</summary>
		protected T GetValue<T>(StyleInfoProperty sip, T defaultValue)
		{
			object value = GetValue(sip);
			return value is T ? (T)value : defaultValue;
		}

		public void SetValue(StyleInfoProperty sip, object value)
		{
			store.SetValue(sip, value);
			OnStyleChanged(sip);
		}

		public void ResetValue(StyleInfoProperty sip)
		{
			if (store.HasValue(sip))
			{
				store.ResetValue(sip);
				OnStyleChanged(sip);
			}
		}

		public void ModifyStyle(IStyleInfo style, StyleModifyType mt)
		{
			StyleInfoBase other = style as StyleInfoBase;
			if (other == null || other == this)
				return;
			if (mt == StyleModifyType.Copy)
			{
				store.Clear();
				other.store.CopyTo(store);
			}
			else
				other.store.ModifyStyle(store, mt);
			OnStyleChanged(null);
		}

		/// <summary>Fills in the values of style that this style does not have yet.</summary>
		public void MergeStyle(IStyleInfo style)
		{
			ModifyStyle(style, StyleModifyType.ApplyNew);
		}

		public void CopyFrom(IStyleInfo style)
		{
			ModifyStyle(style, StyleModifyType.Copy);
		}

		public void BeginUpdate()
		{
			updateCount++;
		}

		/// <summary>Ends a BeginUpdate; one Changed is raised then if anything changed meanwhile.</summary>
		public void EndUpdate()
		{
			if (updateCount > 0)
				updateCount--;
			if (updateCount == 0 && changedWhileUpdating)
			{
				changedWhileUpdating = false;
				OnStyleChanged(null);
			}
		}

		protected virtual void OnStyleChanged(StyleInfoProperty sip)
		{
			if (updateCount > 0)
			{
				changedWhileUpdating = true;
				return;
			}
			if (identity != null)
				identity.OnStyleChanged(this, sip);
			if (changed != null)
				changed(this, new StyleChangedEventArgs(sip));
		}

		/// <summary>The properties set on the style, one "Name = value" per line.</summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (StyleInfoProperty sip in store.GetProperties())
				sb.AppendFormat("{0} = {1}\r\n", sip.PropertyName, store.GetValue(sip));
			return sb.ToString();
		}
	}
}
