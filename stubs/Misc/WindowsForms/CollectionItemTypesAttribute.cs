// Stand-in for the outside Windows Forms design library's CollectionItemTypesAttribute
// (Syncfusion.Windows.Forms.Design): names a type of item a collection editor may create for the
// marked collection; given once per type. 001's ButtonBarCollection names NavigatorBar, ButtonBar
// and PagerBar; BarCollectionEditor offers them.
using System;

namespace Syncfusion.Windows.Forms.Design
{
	/// <summary>
	/// One item type a collection editor offers for the marked collection.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
	public sealed class CollectionItemTypesAttribute : Attribute
	{
		private readonly Type itemType;

		public CollectionItemTypesAttribute(Type itemType)
		{
			this.itemType = itemType;
		}

		/// <summary>The item type offered.</summary>
		public Type ItemType
		{
			get { return itemType; }
		}

		// Attributes that allow several instances must differ by TypeId, or
		// TypeDescriptor.GetAttributes keeps only one of them.
		public override object TypeId
		{
			get { return this; }
		}
	}
}
