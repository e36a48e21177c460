// Stand-in for the style library's StyleInfoStore (Syncfusion.Styles): keeps the values that were
// set on a style, one per StyleInfoProperty; serializable by property name.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syncfusion.Styles
{
	/// <summary>
	/// A style value made of parts that can be set one by one (e.g. the four borders); when
	/// styles merge with ApplyNew, the parts still unset take the other value's parts.
	/// </summary>
	internal interface IStyleValueParts
	{
		/// <summary>A copy of this value whose unset parts are taken from other.</summary>
		object FillUnsetParts(object other);
	}

	[Serializable]
	public abstract class StyleInfoStore : ICloneable, ISerializable
	{
		private Dictionary<StyleInfoProperty, object> values = new Dictionary<StyleInfoProperty, object>();

		protected StyleInfoStore()
		{
		}

		/// <summary>Reads back the values written by GetObjectData, matching them by property name.</summary>
		protected StyleInfoStore(SerializationInfo info, StreamingContext context)
		{
			StaticData sd = StaticDataStore;
			foreach (SerializationEntry entry in info)
			{
				StyleInfoProperty sip = sd.FindAnywhere(entry.Name);
				if (sip != null)
					values[sip] = entry.Value;
			}
		}

		/// <summary>The table of properties of this store type.</summary>
		protected abstract StaticData StaticDataStore { get; }

		internal StaticData GetStaticData()
		{
			return StaticDataStore;
		}

		public bool IsEmpty
		{
			get { return values.Count == 0; }
		}

		/// <summary>The properties that hold a value, in registration order.</summary>
		public StyleInfoProperty[] GetProperties()
		{
			List<StyleInfoProperty> list = new List<StyleInfoProperty>(values.Keys);
			list.Sort(delegate(StyleInfoProperty a, StyleInfoProperty b) { return a.Index.CompareTo(b.Index); });
			return list.ToArray();
		}

		public bool HasValue(StyleInfoProperty sip)
		{
			return values.ContainsKey(sip);
		}

		public object GetValue(StyleInfoProperty sip)
		{
			object value;
			values.TryGetValue(sip, out value);
			return value;
		}

		public void SetValue(StyleInfoProperty sip, object value)
		{
			values[sip] = value;
		}

		public void ResetValue(StyleInfoProperty sip)
		{
			values.Remove(sip);
		}

		public void Clear()
		{
			values.Clear();
		}

		/// <summary>Writes every value of this store into c (values that can be cloned are cloned).</summary>
		public void CopyTo(StyleInfoStore c)
		{
			foreach (KeyValuePair<StyleInfoProperty, object> pair in values)
				c.values[pair.Key] = CloneValue(pair.Value);
		}

		/// <summary>
		/// ApplyNew copies only the values c does not have yet; Override copies all of them;
		/// Remove takes out of c the properties this store has.
		/// </summary>
		public void ModifyStyle(StyleInfoStore c, StyleModifyType mt)
		{
			foreach (KeyValuePair<StyleInfoProperty, object> pair in values)
			{
				switch (mt)
				{
					case StyleModifyType.ApplyNew:
						object own;
						if (!c.values.TryGetValue(pair.Key, out own))
							c.values[pair.Key] = CloneValue(pair.Value);
						else if (own is IStyleValueParts)
							c.values[pair.Key] = ((IStyleValueParts)own).FillUnsetParts(pair.Value);
						break;
					case StyleModifyType.Override:
						c.values[pair.Key] = CloneValue(pair.Value);
						break;
					case StyleModifyType.Remove:
						c.values.Remove(pair.Key);
						break;
				}
			}
		}

		internal static object CloneValue(object value)
		{
			if (value is string)
				return value;
			ICloneable cl = value as ICloneable;
			return cl != null ? cl.Clone() : value;
		}

		public virtual object Clone()
		{
			StyleInfoStore c = (StyleInfoStore)MemberwiseClone();
			c.values = new Dictionary<StyleInfoProperty, object>();
			CopyTo(c);
			return c;
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			foreach (KeyValuePair<StyleInfoProperty, object> pair in values)
				info.AddValue(pair.Key.PropertyName, pair.Value);
		}
	}
}
