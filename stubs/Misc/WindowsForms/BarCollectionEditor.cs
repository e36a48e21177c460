// Stand-in for the outside Windows Forms grouping grid library's BarCollectionEditor
// (Syncfusion.Windows.Forms.Grid.Grouping): the designer's collection editor for 001's
// GridGroupingControl.ButtonBars. It offers the item types the collection names with
// CollectionItemTypesAttribute (NavigatorBar, ButtonBar, PagerBar).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using Syncfusion.Windows.Forms.Design;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
	/// <summary>
	/// A <see cref="CollectionEditor"/> whose new-item types come from the collection type's
	/// <see cref="CollectionItemTypesAttribute"/>s.
	/// </summary>
	public class BarCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		public BarCollectionEditor(Type type)
			: base(type)
		{
		}

		protected override Type[] CreateNewItemTypes()
		{
			List<Type> types = new List<Type>();
			foreach (Attribute attribute in TypeDescriptor.GetAttributes(CollectionType))
			{
				CollectionItemTypesAttribute itemTypes = attribute as CollectionItemTypesAttribute;
				if (itemTypes != null && itemTypes.ItemType != null && !types.Contains(itemTypes.ItemType))
					types.Add(itemTypes.ItemType);
			}
			return types.Count > 0 ? types.ToArray() : base.CreateNewItemTypes();
		}
	}
}
