// Stand-in for the outside component-model library's TracePropertyAttribute
// (Syncfusion.ComponentModel): marks an event-args property as one to show when the event is traced
// (001's GridQueryAddColumnEventArgs).
using System;

namespace Syncfusion.ComponentModel
{
	/// <summary>
	/// Marks a property whose value belongs in a trace of the event.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class TracePropertyAttribute : Attribute
	{
		private readonly bool traceProperty;

		public TracePropertyAttribute(bool traceProperty)
		{
			this.traceProperty = traceProperty;
		}

		/// <summary>Whether the property is traced.</summary>
		public bool TraceProperty
		{
			get { return traceProperty; }
		}
	}
}
