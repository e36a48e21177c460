// Stand-in for the grouping engine's record filters (Syncfusion.Grouping): FilterCondition(Collection),
// RecordFilterDescriptor(Collection) and ValueConvert. A record is shown when it meets every RecordFilterDescriptor
// of its table; one descriptor combines its conditions with its LogicalOperator, or evaluates its Expression
// ("[Name] like '*x*' OR [Age] > 3").
using System;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Grouping
{
	/// <summary>One comparison of a field value against a compare value.</summary>
	public class FilterCondition
	{
		private FilterCompareOperator compareOperator;
		private object compareValue;
		internal FilterConditionCollection collection;

		public FilterCondition()
		{
		}

		public FilterCondition(FilterCompareOperator compareOperator, object compareValue)
		{
			this.compareOperator = compareOperator;
			this.compareValue = compareValue;
		}

		public FilterCompareOperator CompareOperator
		{
			get { return compareOperator; }
			set { compareOperator = value; Changed(); }
		}

		/// <summary>The compare value (a string, a typed value, or DBNull for "empty"); the XML schema holds it as CompareText.</summary>
		[XmlIgnore]
		public object CompareValue
		{
			get { return compareValue; }
			set { compareValue = value; Changed(); }
		}

		/// <summary>The compare value as text.</summary>
		public string CompareText
		{
			get { return compareValue == null || compareValue is DBNull ? string.Empty : Convert.ToString(compareValue, CultureInfo.CurrentCulture); }
			set { compareValue = value; Changed(); }
		}

		private void Changed()
		{
			if (collection != null)
				collection.OnChanged();
		}

		public virtual FilterCondition Clone()
		{
			FilterCondition clone = new FilterCondition();
			CopyAllMembersTo(clone);
			return clone;
		}

		protected void CopyAllMembersTo(FilterCondition clone)
		{
			clone.compareOperator = compareOperator;
			clone.compareValue = compareValue;
		}

		/// <summary>True when the value meets this condition.</summary>
		public bool CompareValueWith(object value)
		{
			return FilterEvaluator.Compare(value, compareOperator, compareValue);
		}
	}

	/// <summary>The conditions of one record filter.</summary>
	public class FilterConditionCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();
		internal RecordFilterDescriptor owner;

		public FilterConditionCollection()
		{
		}

		public FilterConditionCollection(FilterCondition[] conditions)
		{
			if (conditions != null)
				foreach (FilterCondition c in conditions)
					if (c != null)
						Add(c);
		}

		public int Count { get { return list.Count; } }

		public FilterCondition this[int index] { get { return (FilterCondition)list[index]; } }

		public void Add(FilterCompareOperator compareOperator, string compareText)
		{
			Add(new FilterCondition(compareOperator, compareText));
		}

		/// <summary>Adds a condition read back from an XML schema.</summary>
		public void Add(object condition)
		{
			Add((FilterCondition)condition);
		}

		public void Add(FilterCondition condition)
		{
			condition.collection = this;
			list.Add(condition);
			OnChanged();
		}

		public void Remove(FilterCondition condition)
		{
			list.Remove(condition);
			OnChanged();
		}

		public void Clear()
		{
			list.Clear();
			OnChanged();
		}

		public virtual FilterConditionCollection Clone()
		{
			FilterConditionCollection clone = new FilterConditionCollection();
			CopyAllMembersTo(clone);
			return clone;
		}

		protected void CopyAllMembersTo(FilterConditionCollection clone)
		{
			foreach (FilterCondition c in list)
			{
				FilterCondition cc = c.Clone();
				cc.collection = clone;
				clone.list.Add(cc);
			}
		}

		internal void OnChanged()
		{
			if (owner != null)
				owner.OnChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>A filter on the records of a table: conditions on the field Name, or a whole Expression.</summary>
	public class RecordFilterDescriptor : DescriptorBase
	{
		private string name;
		private FilterConditionCollection conditions;
		private FilterLogicalOperator logicalOperator = FilterLogicalOperator.And;
		private string expression;
		internal RecordFilterDescriptorCollection collection;

		public RecordFilterDescriptor()
		{
		}

		public RecordFilterDescriptor(string name)
		{
			this.name = name;
		}

		public RecordFilterDescriptor(string name, FilterCondition condition)
		{
			this.name = name;
			if (condition != null)
				Conditions.Add(condition);
		}

		public RecordFilterDescriptor(string name, FilterLogicalOperator logicalOperator, FilterCondition[] conditions)
		{
			this.name = name;
			this.logicalOperator = logicalOperator;
			if (conditions != null)
				foreach (FilterCondition c in conditions)
					Conditions.Add(c);
		}

		public string Name
		{
			get { return name; }
			set { name = value; OnChanged(); }
		}

		public FilterConditionCollection Conditions
		{
			get
			{
				if (conditions == null)
				{
					conditions = CreateFilterConditionCollection(null);
					conditions.owner = this;
				}
				return conditions;
			}
		}

		public FilterLogicalOperator LogicalOperator
		{
			get { return logicalOperator; }
			set { logicalOperator = value; OnChanged(); }
		}

		/// <summary>A filter expression; when set it replaces the conditions.</summary>
		public string Expression
		{
			get { return expression; }
			set { expression = value; OnChanged(); }
		}

		public override string GetName()
		{
			return name;
		}

		protected virtual FilterConditionCollection CreateFilterConditionCollection(FilterCondition[] conditions)
		{
			return new FilterConditionCollection(conditions);
		}

		public virtual RecordFilterDescriptor Clone()
		{
			RecordFilterDescriptor clone = new RecordFilterDescriptor();
			CopyAllMembersTo(clone);
			return clone;
		}

		protected void CopyAllMembersTo(RecordFilterDescriptor clone)
		{
			clone.InitializeFrom(this);
		}

		/// <summary>Takes over name, operator, expression and copies of the conditions of another filter.</summary>
		public void InitializeFrom(RecordFilterDescriptor other)
		{
			name = other.name;
			logicalOperator = other.logicalOperator;
			expression = other.expression;
			ArrayList copies = new ArrayList();
			foreach (FilterCondition c in other.Conditions)
				copies.Add(c.Clone());
			FilterConditionCollection target = Conditions;
			target.owner = null;
			target.Clear();
			foreach (FilterCondition c in copies)
				target.Add(c);
			target.owner = this;
			OnChanged();
		}

		internal void OnChanged()
		{
			if (collection != null)
				collection.OnChanged();
		}

		/// <summary>True when the record meets this filter.</summary>
		public virtual bool CompareRecord(Record record)
		{
			if (expression != null && expression.Trim().Length > 0)
				return FilterEvaluator.EvaluateExpression(expression, record);
			if (conditions == null || conditions.Count == 0)
				return true;
			object value = record.GetValue(name);
			bool or = logicalOperator == FilterLogicalOperator.Or;
			foreach (FilterCondition c in conditions)
			{
				bool ok = c.CompareValueWith(value);
				if (or && ok)
					return true;
				if (!or && !ok)
					return false;
			}
			return !or;
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>The record filters of a table descriptor; a record must meet all of them.</summary>
	public class RecordFilterDescriptorCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();
		internal TableDescriptor owner;

		public int Count { get { return list.Count; } }

		public RecordFilterDescriptor this[int index] { get { return (RecordFilterDescriptor)list[index]; } }

		public RecordFilterDescriptor this[string name]
		{
			get
			{
				int i = IndexOf(name);
				return i == -1 ? null : (RecordFilterDescriptor)list[i];
			}
		}

		public int IndexOf(string name)
		{
			for (int i = 0; i < list.Count; i++)
				if (string.Compare(((RecordFilterDescriptor)list[i]).Name, name, true, CultureInfo.InvariantCulture) == 0)
					return i;
			return -1;
		}

		public bool Contains(string name)
		{
			return IndexOf(name) != -1;
		}

		/// <summary>Adds a filter read back from an XML schema.</summary>
		public void Add(object descriptor)
		{
			Add((RecordFilterDescriptor)descriptor);
		}

		/// <summary>Adds a filter; a filter with the same name is replaced, adding the same instance again changes nothing.</summary>
		public void Add(RecordFilterDescriptor descriptor)
		{
			if (list.Contains(descriptor))
			{
				OnChanged();
				return;
			}
			int i = descriptor.Name != null ? IndexOf(descriptor.Name) : -1;
			if (i != -1)
			{
				((RecordFilterDescriptor)list[i]).collection = null;
				list.RemoveAt(i);
			}
			descriptor.collection = this;
			list.Add(descriptor);
			OnChanged();
		}

		public void Remove(string name)
		{
			int i = IndexOf(name);
			if (i != -1)
			{
				((RecordFilterDescriptor)list[i]).collection = null;
				list.RemoveAt(i);
				OnChanged();
			}
		}

		public void Remove(RecordFilterDescriptor descriptor)
		{
			if (list.Contains(descriptor))
			{
				descriptor.collection = null;
				list.Remove(descriptor);
				OnChanged();
			}
		}

		public void Clear()
		{
			if (list.Count == 0)
				return;
			foreach (RecordFilterDescriptor d in list)
				d.collection = null;
			list.Clear();
			OnChanged();
		}

		internal void OnChanged()
		{
			if (owner != null)
				owner.OnDescriptorChanged("RecordFilters");
		}

		/// <summary>True when the record meets every filter.</summary>
		public bool CompareRecord(Record record)
		{
			foreach (RecordFilterDescriptor d in list)
				if (!d.CompareRecord(record))
					return false;
			return true;
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>Value conversion and formatting used by the engine and the grid.</summary>
	public class ValueConvert
	{
		/// <summary>Formats a value of type pt with an optional format string.</summary>
		public static string FormatValue(object value, Type pt, string format, CultureInfo culture, NumberFormatInfo nf)
		{
			if (value == null || value is DBNull)
				return string.Empty;
			if (culture == null)
				culture = CultureInfo.CurrentCulture;
			IFormattable f = value as IFormattable;
			if (f != null)
			{
				IFormatProvider provider = nf != null && !(value is DateTime) ? (IFormatProvider)nf : culture;
				return f.ToString(format != null && format.Length > 0 ? format : null, provider);
			}
			return Convert.ToString(value, culture);
		}

		/// <summary>Converts a value (often text from an editor) to the given type; empty text becomes DBNull/null.</summary>
		public static object ChangeType(object value, Type type, bool allowDbNull)
		{
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			if (value == null || value is DBNull || (value is string && ((string)value).Length == 0 && target != typeof(string)))
				return allowDbNull ? (object)DBNull.Value : null;
			if (target == typeof(object) || target.IsInstanceOfType(value))
				return value;
			if (value is string)
			{
				TypeConverter tc = TypeDescriptor.GetConverter(target);
				if (tc != null && tc.CanConvertFrom(typeof(string)))
				{
					try
					{
						return tc.ConvertFrom(null, CultureInfo.CurrentCulture, value);
					}
					catch (Exception)
					{
						return tc.ConvertFrom(null, CultureInfo.InvariantCulture, value);
					}
				}
			}
			if (target.IsEnum)
				return Enum.ToObject(target, value);
			return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>Compares values for filters and evaluates filter expressions.</summary>
	internal class FilterEvaluator
	{
		/// <summary>Applies one comparison between a field value and a compare value.</summary>
		public static bool Compare(object value, FilterCompareOperator op, object compareValue)
		{
			bool valueEmpty = value == null || value is DBNull;
			bool compareEmpty = compareValue == null || compareValue is DBNull;
			if (compareEmpty || valueEmpty)
			{
				bool both = valueEmpty && (compareEmpty || (compareValue is string && ((string)compareValue).Length == 0));
				switch (op)
				{
					case FilterCompareOperator.Equals:
						return both;
					case FilterCompareOperator.NotEquals:
						return !both;
					default:
						return false;
				}
			}
			string text = Convert.ToString(value, CultureInfo.CurrentCulture);
			string compareText = Convert.ToString(compareValue, CultureInfo.CurrentCulture);
			switch (op)
			{
				case FilterCompareOperator.Like:
					return IsLike(text, compareText);
				case FilterCompareOperator.Match:
					return Regex.IsMatch(text, compareText, RegexOptions.IgnoreCase);
			}
			int cmp = CompareValues(value, compareValue);
			switch (op)
			{
				case FilterCompareOperator.Equals: return cmp == 0;
				case FilterCompareOperator.NotEquals: return cmp != 0;
				case FilterCompareOperator.LessThan: return cmp < 0;
				case FilterCompareOperator.LessThanOrEqualTo: return cmp <= 0;
				case FilterCompareOperator.GreaterThan: return cmp > 0;
				case FilterCompareOperator.GreaterThanOrEqualTo: return cmp >= 0;
			}
			return false;
		}

		/// <summary>Compares a value with a compare value converted to the value's type; text compares ignore case.</summary>
		public static int CompareValues(object value, object compareValue)
		{
			if (!(value is string) && compareValue != null && value.GetType() != compareValue.GetType())
			{
				try
				{
					object converted = ValueConvert.ChangeType(compareValue, value.GetType(), false);
					if (converted is IComparable)
						return ((IComparable)value).CompareTo(converted);
				}
				catch (Exception)
				{
				}
			}
			else if (!(value is string) && value is IComparable && compareValue != null)
				return ((IComparable)value).CompareTo(compareValue);
			return string.Compare(Convert.ToString(value, CultureInfo.CurrentCulture), Convert.ToString(compareValue, CultureInfo.CurrentCulture), true, CultureInfo.CurrentCulture);
		}

		/// <summary>Wildcard match: '*' or '%' any run of characters, '?' or '_' one character, '[c]' the character c
		/// itself (as "[*]"); ignores case.</summary>
		public static bool IsLike(string text, string pattern)
		{
			StringBuilder sb = new StringBuilder("^");
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				if (c == '[' && i + 2 < pattern.Length && pattern[i + 2] == ']')
				{
					sb.Append(Regex.Escape(pattern[i + 1].ToString()));
					i += 2;
				}
				else if (c == '*' || c == '%')
					sb.Append(".*");
				else if (c == '?' || c == '_')
					sb.Append('.');
				else
					sb.Append(Regex.Escape(c.ToString()));
			}
			sb.Append('$');
			return Regex.IsMatch(text, sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
		}

		// Expression: or-expr := and-expr { OR and-expr }; and-expr := factor { AND factor };
		// factor := NOT factor | '(' or-expr ')' | operand op operand; operand := [field] | field | 'text' | number.
		public static bool EvaluateExpression(string expression, Record record)
		{
			ArrayList tokens = Tokenize(expression);
			int pos = 0;
			bool result = ParseOr(tokens, ref pos, record);
			return result;
		}

		private static bool ParseOr(ArrayList t, ref int pos, Record r)
		{
			bool result = ParseAnd(t, ref pos, r);
			while (pos < t.Count && IsWord(t[pos], "OR"))
			{
				pos++;
				bool right = ParseAnd(t, ref pos, r);
				result = result || right;
			}
			return result;
		}

		private static bool ParseAnd(ArrayList t, ref int pos, Record r)
		{
			bool result = ParseFactor(t, ref pos, r);
			while (pos < t.Count && IsWord(t[pos], "AND"))
			{
				pos++;
				bool right = ParseFactor(t, ref pos, r);
				result = result && right;
			}
			return result;
		}

		private static bool ParseFactor(ArrayList t, ref int pos, Record r)
		{
			if (pos >= t.Count)
				return true;
			if (IsWord(t[pos], "NOT"))
			{
				pos++;
				return !ParseFactor(t, ref pos, r);
			}
			if (t[pos] is Token && ((Token)t[pos]).Text == "(")
			{
				pos++;
				bool inner = ParseOr(t, ref pos, r);
				if (pos < t.Count && t[pos] is Token && ((Token)t[pos]).Text == ")")
					pos++;
				return inner;
			}
			object left = Operand(t, ref pos, r);
			if (pos >= t.Count)
				return left is bool ? (bool)left : false;
			Token opToken = (Token)t[pos++];
			object right = Operand(t, ref pos, r);
			string op = opToken.Text.ToUpperInvariant();
			switch (op)
			{
				case "LIKE": return Compare(left, FilterCompareOperator.Like, right);
				case "MATCH": return Compare(left, FilterCompareOperator.Match, right);
				case "=": return Compare(left, FilterCompareOperator.Equals, right);
				case "<>":
				case "!=": return Compare(left, FilterCompareOperator.NotEquals, right);
				case "<": return Compare(left, FilterCompareOperator.LessThan, right);
				case "<=": return Compare(left, FilterCompareOperator.LessThanOrEqualTo, right);
				case ">": return Compare(left, FilterCompareOperator.GreaterThan, right);
				case ">=": return Compare(left, FilterCompareOperator.GreaterThanOrEqualTo, right);
			}
			throw new Syncfusion.Grouping.Exceptions.GroupingException("Unknown operator '" + opToken.Text + "' in filter expression.");
		}

		private static object Operand(ArrayList t, ref int pos, Record r)
		{
			if (pos >= t.Count)
				return null;
			Token tok = (Token)t[pos++];
			switch (tok.Kind)
			{
				case 'f': return r.GetValue(tok.Text);
				case 's': return tok.Text;
				case 'n': return double.Parse(tok.Text, CultureInfo.InvariantCulture);
				default:
					if (string.Compare(tok.Text, "NULL", true, CultureInfo.InvariantCulture) == 0)
						return DBNull.Value;
					return r.ParentTableDescriptor != null && r.ParentTableDescriptor.Fields.Contains(tok.Text) ? r.GetValue(tok.Text) : tok.Text;
			}
		}

		private static bool IsWord(object o, string word)
		{
			Token t = o as Token;
			return t != null && t.Kind == 'w' && string.Compare(t.Text, word, true, CultureInfo.InvariantCulture) == 0;
		}

		private class Token
		{
			public char Kind; // f field, s string, n number, w word, o operator/parenthesis
			public string Text;
			public Token(char kind, string text) { Kind = kind; Text = text; }
		}

		private static ArrayList Tokenize(string s)
		{
			ArrayList tokens = new ArrayList();
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				if (char.IsWhiteSpace(c))
				{
					i++;
				}
				else if (c == '[')
				{
					int end = s.IndexOf(']', i + 1);
					if (end == -1) end = s.Length;
					tokens.Add(new Token('f', s.Substring(i + 1, end - i - 1)));
					i = end + 1;
				}
				else if (c == '\'' || c == '"')
				{
					StringBuilder sb = new StringBuilder();
					i++;
					while (i < s.Length)
					{
						if (s[i] == c)
						{
							if (i + 1 < s.Length && s[i + 1] == c)
							{
								sb.Append(c);
								i += 2;
								continue;
							}
							break;
						}
						sb.Append(s[i++]);
					}
					i++;
					tokens.Add(new Token('s', sb.ToString()));
				}
				else if (char.IsDigit(c) || (c == '-' && i + 1 < s.Length && char.IsDigit(s[i + 1]) && (tokens.Count == 0 || ((Token)tokens[tokens.Count - 1]).Kind == 'o' || ((Token)tokens[tokens.Count - 1]).Kind == 'w')))
				{
					int start = i++;
					while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'))
						i++;
					tokens.Add(new Token('n', s.Substring(start, i - start)));
				}
				else if (c == '(' || c == ')')
				{
					tokens.Add(new Token('o', c.ToString()));
					i++;
				}
				else if (c == '<' || c == '>' || c == '=' || c == '!')
				{
					int start = i++;
					if (i < s.Length && (s[i] == '=' || s[i] == '>'))
						i++;
					tokens.Add(new Token('o', s.Substring(start, i - start)));
				}
				else
				{
					int start = i;
					while (i < s.Length && !char.IsWhiteSpace(s[i]) && "()<>=!'\"[".IndexOf(s[i]) == -1)
						i++;
					string word = s.Substring(start, i - start);
					string upper = word.ToUpperInvariant();
					tokens.Add(new Token(upper == "LIKE" || upper == "MATCH" ? 'o' : 'w', word));
				}
			}
			return tokens;
		}
	}
}
