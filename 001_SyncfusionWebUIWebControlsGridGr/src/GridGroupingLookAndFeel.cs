/*
 * The look and feel of a grouping grid: its cell appearance, table options, group options and
 * base styles. InitializeFrom copies them from a grid, ApplyTo copies them onto a grid, and
 * WriteXml / CreateFromXml write and read them as XML, one element per style property that was set
 * (values as invariant strings; properties whose type cannot be read back from a string, such as
 * cell values or images, are left out).
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Appearance and options of a <see cref="GridGroupingControl"/>, readable and writable as XML.
	/// </summary>
	public class GridGroupingLookAndFeel
	{
		private const string RootElement = "GridGroupingLookAndFeel";
		// the properties a cell style (appearance, base style) reads from XML
		private static readonly StaticData[] CellTables = new StaticData[] { GridStyleInfoStore.StaticData, GridTableCellStyleInfo.TableCellStaticData };

		private readonly GridTableCellAppearance appearance = new GridTableCellAppearance();
		private readonly GridTableOptionsStyleInfo tableOptions = new GridTableOptionsStyleInfo();
		private readonly GridGroupOptionsStyleInfo topLevelGroupOptions = new GridGroupOptionsStyleInfo();
		private readonly GridGroupOptionsStyleInfo childGroupOptions = new GridGroupOptionsStyleInfo();
		private readonly GridGroupOptionsStyleInfo nestedTableGroupOptions = new GridGroupOptionsStyleInfo();
		private readonly GridTableBaseStyleCollection baseStyles = new GridTableBaseStyleCollection();

		public GridGroupingLookAndFeel()
		{
		}

		#region Grid
		/// <summary>
		/// Copies the look and feel of grid.
		/// </summary>
		public void InitializeFrom(GridGroupingControl grid)
		{
			appearance.InitializeFrom(grid.Appearance);
			tableOptions.CopyFrom(grid.TableOptions);
			topLevelGroupOptions.CopyFrom(grid.TopLevelGroupOptions);
			childGroupOptions.CopyFrom(grid.ChildGroupOptions);
			nestedTableGroupOptions.CopyFrom(grid.NestedTableGroupOptions);
			CopyBaseStyles(grid.BaseStyles, baseStyles);
		}

		/// <summary>
		/// Gives grid this look and feel.
		/// </summary>
		public void ApplyTo(GridGroupingControl grid)
		{
			grid.Appearance.InitializeFrom(appearance);
			grid.TableOptions.CopyFrom(tableOptions);
			grid.TopLevelGroupOptions.CopyFrom(topLevelGroupOptions);
			grid.ChildGroupOptions.CopyFrom(childGroupOptions);
			grid.NestedTableGroupOptions.CopyFrom(nestedTableGroupOptions);
			CopyBaseStyles(baseStyles, grid.BaseStyles);
		}

		private static void CopyBaseStyles(GridTableBaseStyleCollection from, GridTableBaseStyleCollection to)
		{
			to.Clear();
			foreach (GridTableBaseStyle bs in from)
			{
				GridTableBaseStyle copy = new GridTableBaseStyle(bs.Name);
				copy.StyleInfo.CopyFrom(bs.StyleInfo);
				to.Add(copy);
			}
		}
		#endregion

		#region Xml
		/// <summary>
		/// Writes the look and feel as one GridGroupingLookAndFeel element.
		/// </summary>
		public void WriteXml(XmlWriter xw)
		{
			xw.WriteStartElement(RootElement);

			xw.WriteStartElement("Appearance");
			WriteAppearance(xw, appearance);
			xw.WriteEndElement();

			WriteStyle(xw, "TableOptions", tableOptions);
			WriteStyle(xw, "TopLevelGroupOptions", topLevelGroupOptions);
			WriteStyle(xw, "ChildGroupOptions", childGroupOptions);
			WriteStyle(xw, "NestedTableGroupOptions", nestedTableGroupOptions);

			xw.WriteStartElement("BaseStyles");
			foreach (GridTableBaseStyle bs in baseStyles)
				WriteNamedStyle(xw, bs.Name, bs.StyleInfo);
			xw.WriteEndElement();

			xw.WriteEndElement();
		}

		/// <summary>
		/// Writes the styles of appearance that have a value set, one Style element each (also the schema XML's appearances).
		/// </summary>
		internal static void WriteAppearance(XmlWriter xw, GridTableCellAppearance appearance)
		{
			foreach (KeyValuePair<string, GridTableCellStyleInfo> pair in appearance.GetModifiedStyles())
				WriteNamedStyle(xw, pair.Key, pair.Value);
		}

		private static void WriteNamedStyle(XmlWriter xw, string name, StyleInfoBase style)
		{
			xw.WriteStartElement("Style");
			xw.WriteAttributeString("Name", name);
			WriteProperties(xw, style);
			xw.WriteEndElement();
		}

		private static void WriteStyle(XmlWriter xw, string elementName, StyleInfoBase style)
		{
			xw.WriteStartElement(elementName);
			WriteProperties(xw, style);
			xw.WriteEndElement();
		}

		private static void WriteProperties(XmlWriter xw, StyleInfoBase style)
		{
			foreach (StyleInfoProperty sip in style.Store.GetProperties())
			{
				object value = style.Store.GetValue(sip);
				TypeConverter converter = TypeDescriptor.GetConverter(sip.PropertyType);
				if (value == null || !converter.CanConvertTo(typeof(string)) || !converter.CanConvertFrom(typeof(string)))
					continue;
				xw.WriteStartElement("Property");
				xw.WriteAttributeString("Name", sip.PropertyName);
				xw.WriteString(converter.ConvertToInvariantString(value));
				xw.WriteEndElement();
			}
		}

		public static GridGroupingLookAndFeel CreateFromXml(TextReader reader)
		{
			XmlTextReader xr = new XmlTextReader(reader);
			xr.XmlResolver = null;
			xr.DtdProcessing = DtdProcessing.Prohibit;
			return CreateFromXml(xr);
		}

		/// <summary>
		/// Reads a look and feel written by WriteXml.
		/// </summary>
		public static GridGroupingLookAndFeel CreateFromXml(XmlReader xr)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(xr);
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != RootElement)
				throw new XmlException("The XML does not hold a " + RootElement + " element.");

			GridGroupingLookAndFeel look = new GridGroupingLookAndFeel();

			ReadAppearance(root["Appearance"], look.appearance);
			foreach (XmlElement el in ChildElements(root["BaseStyles"], "Style"))
			{
				GridTableBaseStyle bs = new GridTableBaseStyle(el.GetAttribute("Name"));
				ReadProperties(el, bs.StyleInfo, CellTables);
				look.baseStyles.Add(bs);
			}

			ReadStyle(root, "TableOptions", look.tableOptions, GridTableOptionsStyleInfoStore.StaticData);
			ReadStyle(root, "TopLevelGroupOptions", look.topLevelGroupOptions, GridGroupOptionsStyleInfoStore.StaticData);
			ReadStyle(root, "ChildGroupOptions", look.childGroupOptions, GridGroupOptionsStyleInfoStore.StaticData);
			ReadStyle(root, "NestedTableGroupOptions", look.nestedTableGroupOptions, GridGroupOptionsStyleInfoStore.StaticData);
			return look;
		}

		/// <summary>
		/// Reads the Style elements of section (written by WriteAppearance) into appearance.
		/// </summary>
		internal static void ReadAppearance(XmlElement section, GridTableCellAppearance appearance)
		{
			foreach (XmlElement el in ChildElements(section, "Style"))
				ReadProperties(el, appearance.GetNamedStyle(el.GetAttribute("Name")), CellTables);
		}

		private static List<XmlElement> ChildElements(XmlElement section, string itemName)
		{
			List<XmlElement> list = new List<XmlElement>();
			if (section != null)
				foreach (XmlNode node in section.ChildNodes)
					if (node is XmlElement && node.Name == itemName)
						list.Add((XmlElement)node);
			return list;
		}

		private static void ReadStyle(XmlElement root, string elementName, StyleInfoBase style, StaticData table)
		{
			XmlElement el = root[elementName];
			if (el != null)
				ReadProperties(el, style, new StaticData[] { table });
		}

		private static void ReadProperties(XmlElement el, StyleInfoBase style, StaticData[] tables)
		{
			foreach (XmlNode node in el.ChildNodes)
			{
				XmlElement propertyElement = node as XmlElement;
				if (propertyElement == null || propertyElement.Name != "Property")
					continue;
				StyleInfoProperty sip = null;
				foreach (StaticData sd in tables)
				{
					sip = sd.Find(propertyElement.GetAttribute("Name"));
					if (sip != null)
						break;
				}
				if (sip == null)
					continue;
				TypeConverter converter = TypeDescriptor.GetConverter(sip.PropertyType);
				style.SetValue(sip, converter.ConvertFromInvariantString(propertyElement.InnerText));
			}
		}
		#endregion
	}
}
