// Stand-in for the grid library's GridPropertyStandardValuesList (Syncfusion.Windows.Forms.Grid): a
// bindable list of the standard values of a property type; each item shows the value under the
// property name given (e.g. "Value").
using System;
using System.Collections;
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridPropertyStandardValuesList : ArrayList, ITypedList
	{
		private readonly string name;
		private readonly Type propertyType;

		public GridPropertyStandardValuesList(string name, Type propertyType)
		{
			this.name = name;
			this.propertyType = propertyType;
		}

		public override void AddRange(ICollection c)
		{
			foreach (object value in c)
				Add(value);
		}

		public string GetListName(PropertyDescriptor[] listAccessors)
		{
			return name;
		}

		/// <summary>One property, named as given to the constructor, that reads the item itself.</summary>
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return new PropertyDescriptorCollection(new PropertyDescriptor[] { new ValueDescriptor(name, propertyType) });
		}

		private sealed class ValueDescriptor : PropertyDescriptor
		{
			private readonly Type type;

			public ValueDescriptor(string name, Type type)
				: base(name, null)
			{
				this.type = type;
			}

			public override Type ComponentType { get { return typeof(object); } }
			public override bool IsReadOnly { get { return true; } }
			public override Type PropertyType { get { return type; } }
			public override bool CanResetValue(object component) { return false; }
			public override object GetValue(object component) { return component; }
			public override void ResetValue(object component) { }
			public override void SetValue(object component, object value) { throw new NotSupportedException(); }
			public override bool ShouldSerializeValue(object component) { return false; }
		}
	}
}
