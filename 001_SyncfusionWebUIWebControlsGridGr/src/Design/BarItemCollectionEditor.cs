/*
 * The designer's collection editor for a bar's items (Bar.BarItems): new items are ButtonBarItems.
 */
using System;
using System.ComponentModel.Design;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Design
{
	/// <summary>
	/// Collection editor for <see cref="BarItemCollection"/>; it creates <see cref="ButtonBarItem"/>s.
	/// </summary>
	public class BarItemCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		public BarItemCollectionEditor(Type type)
			: base(type)
		{
		}

		protected override Type CreateCollectionItemType()
		{
			return typeof(ButtonBarItem);
		}
	}
}
