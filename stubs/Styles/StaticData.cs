// Stand-in for the style library's StaticData and StaticDataFieldAttribute (Syncfusion.Styles): the
// shared table of StyleInfoProperty descriptors of one style store type.
using System;
using System.Collections.Generic;

namespace Syncfusion.Styles
{
	public class StaticData
	{
		private static readonly List<StaticData> all = new List<StaticData>();

		private readonly Type storeType;
		private readonly Type styleInfoType;
		private readonly bool sortProperties;
		private readonly List<StyleInfoProperty> properties = new List<StyleInfoProperty>();

		public StaticData(Type storeType, Type styleInfoType, bool sortProperties)
		{
			this.storeType = storeType;
			this.styleInfoType = styleInfoType;
			this.sortProperties = sortProperties;
			lock (all)
				all.Add(this);
		}

		public Type StoreType
		{
			get { return storeType; }
		}

		public Type StyleInfoType
		{
			get { return styleInfoType; }
		}

		/// <summary>True while no property has been registered.</summary>
		public bool IsEmpty
		{
			get { return properties.Count == 0; }
		}

		public IList<StyleInfoProperty> Properties
		{
			get { return properties.AsReadOnly(); }
		}

		public StyleInfoProperty CreateStyleInfoProperty(Type type, string name)
		{
			return CreateStyleInfoProperty(type, name, 0, false);
		}

		public StyleInfoProperty CreateStyleInfoProperty(Type type, string name, int flags, bool flag)
		{
			StyleInfoProperty sip = new StyleInfoProperty(type, name, properties.Count, flags, flag);
			properties.Add(sip);
			return sip;
		}

		/// <summary>The property registered under this name, or null.</summary>
		public StyleInfoProperty Find(string name)
		{
			foreach (StyleInfoProperty sip in properties)
				if (sip.PropertyName == name)
					return sip;
			return null;
		}

		/// <summary>Looks a property up by name, first in this table, then in every other table.</summary>
		internal StyleInfoProperty FindAnywhere(string name)
		{
			StyleInfoProperty sip = Find(name);
			if (sip != null)
				return sip;
			lock (all)
			{
				foreach (StaticData sd in all)
				{
					sip = sd.Find(name);
					if (sip != null)
						return sip;
				}
			}
			return null;
		}
	}

	/// <summary>Names the static field of a store class that holds its StaticData.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class StaticDataFieldAttribute : Attribute
	{
		private readonly string fieldName;

		public StaticDataFieldAttribute(string fieldName)
		{
			this.fieldName = fieldName;
		}

		public string FieldName
		{
			get { return fieldName; }
		}
	}
}
