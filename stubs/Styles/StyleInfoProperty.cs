// Stand-in for the style library's StyleInfoProperty (Syncfusion.Styles): the descriptor of one
// style property (its name and type), created once per property by a StaticData table.
using System;

namespace Syncfusion.Styles
{
	[Serializable]
	public class StyleInfoProperty
	{
		private readonly string name;
		private readonly Type propertyType;
		private readonly int flags;
		private readonly bool flag;
		private readonly int index;

		internal StyleInfoProperty(Type propertyType, string name, int index, int flags, bool flag)
		{
			this.propertyType = propertyType;
			this.name = name;
			this.index = index;
			this.flags = flags;
			this.flag = flag;
		}

		public string PropertyName
		{
			get { return name; }
		}

		public Type PropertyType
		{
			get { return propertyType; }
		}

		/// <summary>Position of the property in its StaticData table.</summary>
		public int Index
		{
			get { return index; }
		}

		/// <summary>The flags value the property was registered with (0 when none was given).</summary>
		public int Flags
		{
			get { return flags; }
		}

		/// <summary>The bool the property was registered with (false when none was given).</summary>
		public bool Flag
		{
			get { return flag; }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
