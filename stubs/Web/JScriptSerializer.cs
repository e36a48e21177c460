// Stand-in for the shared web-controls library's JScriptSerializer
// (Syncfusion.Web.UI.WebControls.Shared.Common), the grid's "Scripter": it collects, per client element
// id, the attributes, event handlers and inline styles that the grid's start-up script applies on the
// client (the grid serialises the four collections to JSON with JavaScriptSerializer and the client's
// initializeCollection/initializeStyles apply them). A later value for the same id and name replaces
// the earlier one; ids keep their first-added order.
using System.Collections.Generic;

namespace Syncfusion.Web.UI.WebControls.Shared.Common
{
	public class JScriptSerializer
	{
		private readonly List<string> idList = new List<string>();
		private readonly Dictionary<string, Dictionary<string, string>> attributes = new Dictionary<string, Dictionary<string, string>>();
		private readonly Dictionary<string, Dictionary<string, string>> events = new Dictionary<string, Dictionary<string, string>>();
		private readonly Dictionary<string, Dictionary<string, string>> styleAttributes = new Dictionary<string, Dictionary<string, string>>();

		/// <summary>Ids of the elements the script touches, in the order they were added.</summary>
		public List<string> IDList
		{
			get { return this.idList; }
		}

		/// <summary>id → attribute name → value.</summary>
		public Dictionary<string, Dictionary<string, string>> Attributes
		{
			get { return this.attributes; }
		}

		/// <summary>id → event name ("onclick") → handler code.</summary>
		public Dictionary<string, Dictionary<string, string>> Events
		{
			get { return this.events; }
		}

		/// <summary>id → style name ("border-width", "Position") → value.</summary>
		public Dictionary<string, Dictionary<string, string>> StyleAttributes
		{
			get { return this.styleAttributes; }
		}

		public void AddElementID(string id)
		{
			if (id != null && !this.idList.Contains(id))
				this.idList.Add(id);
		}

		public void AddElementAttribute(string id, string name, string value)
		{
			Set(this.attributes, id, name, value);
		}

		public void AddElementEvent(string id, string eventName, string code)
		{
			Set(this.events, id, eventName, code);
		}

		/// <param name="returnsValue">True when the code itself returns the handler's result
		/// ("return false;"); the code is stored as given either way.</param>
		public void AddElementEvent(string id, string eventName, string code, bool returnsValue)
		{
			Set(this.events, id, eventName, code);
		}

		public void AddStyleAttribute(string id, string name, string value)
		{
			Set(this.styleAttributes, id, name, value);
		}

		/// <summary>Forgets everything collected.</summary>
		public void Clear()
		{
			this.idList.Clear();
			this.attributes.Clear();
			this.events.Clear();
			this.styleAttributes.Clear();
		}

		private void Set(Dictionary<string, Dictionary<string, string>> table, string id, string name, string value)
		{
			if (id == null || name == null)
				return;
			AddElementID(id);
			Dictionary<string, string> values;
			if (!table.TryGetValue(id, out values))
			{
				values = new Dictionary<string, string>();
				table[id] = values;
			}
			values[name] = value;
		}
	}
}
