/*
 * Named base styles of a grid ("BaseStyles"). A cell style names one with its BaseStyle property;
 * a base style may itself name a further base style, and GetBaseStylesMapStyles follows that chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A named cell style other styles can refer to through their BaseStyle.
	/// </summary>
	public class GridTableBaseStyle
	{
		private readonly string name;
		private GridTableCellStyleInfo styleInfo = new GridTableCellStyleInfo();

		public GridTableBaseStyle(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}

		public GridTableCellStyleInfo StyleInfo
		{
			get { return styleInfo; }
			set { styleInfo = value != null ? value : new GridTableCellStyleInfo(); }
		}
	}

	/// <summary>
	/// The base styles of a grid, by name.
	/// </summary>
	public class GridTableBaseStyleCollection : IEnumerable
	{
		private readonly List<GridTableBaseStyle> list = new List<GridTableBaseStyle>();

		/// <summary>
		/// Adds a base style; one with the same name is replaced.
		/// </summary>
		public void Add(GridTableBaseStyle baseStyle)
		{
			int index = IndexOf(baseStyle.Name);
			if (index >= 0)
				list[index] = baseStyle;
			else
				list.Add(baseStyle);
		}

		public void Clear()
		{
			list.Clear();
		}

		public int Count
		{
			get { return list.Count; }
		}

		/// <summary>
		/// The base style with this name, or null.
		/// </summary>
		public GridTableBaseStyle this[string name]
		{
			get
			{
				int index = IndexOf(name);
				return index >= 0 ? list[index] : null;
			}
		}

		private int IndexOf(string name)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i].Name == name)
					return i;
			return -1;
		}

		/// <summary>
		/// The style named baseStyle followed by the styles its own BaseStyle chain names (each
		/// at most once); cBases is the number of styles returned.
		/// </summary>
		public GridTableCellStyleInfo[] GetBaseStylesMapStyles(string baseStyle, out int cBases)
		{
			List<GridTableCellStyleInfo> styles = new List<GridTableCellStyleInfo>();
			List<string> seen = new List<string>();
			string name = baseStyle;
			while (!string.IsNullOrEmpty(name) && !seen.Contains(name))
			{
				seen.Add(name);
				GridTableBaseStyle bs = this[name];
				if (bs == null)
					break;
				styles.Add(bs.StyleInfo);
				name = bs.StyleInfo.Store.HasValue(Syncfusion.Windows.Forms.Grid.GridStyleInfoStore.BaseStyleProperty)
					? bs.StyleInfo.BaseStyle : null;
			}
			cBases = styles.Count;
			return styles.ToArray();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
