// Stand-in for the outside collections library's ArrayListExt (Syncfusion.Collections): an ArrayList
// that hands every item it takes in to AddHandlers and every item it lets go of to ReleaseHandler, so
// a derived collection can hook its items (001's Collection and BarCollection set the item's owner
// and view-state tracking there). SuspendEvents/ResumeEvents bracket a bulk reload (Collection's
// LoadViewState): while suspended the hooks are not called; ResumeEvents(true) then hooks every
// item the list holds.
using System;
using System.Collections;

namespace Syncfusion.Collections
{
	/// <summary>
	/// An <see cref="ArrayList"/> that calls <see cref="AddHandlers"/> for each added item and
	/// <see cref="ReleaseHandler"/> for each removed item.
	/// </summary>
	public class ArrayListExt : ArrayList
	{
		private int suspendCount;

		/// <summary>Called for an item that enters the list.</summary>
		protected virtual void AddHandlers(object item)
		{
		}

		/// <summary>Called for an item that leaves the list.</summary>
		protected virtual void ReleaseHandler(object item)
		{
		}

		/// <summary>Stops calling the item hooks until the matching <see cref="ResumeEvents"/>.</summary>
		public void SuspendEvents()
		{
			suspendCount++;
		}

		/// <summary>
		/// Ends one <see cref="SuspendEvents"/>. When the last one ends and <paramref name="addHandlers"/>
		/// is true, every item now in the list is handed to <see cref="AddHandlers"/>.
		/// </summary>
		public void ResumeEvents(bool addHandlers)
		{
			if (suspendCount > 0)
				suspendCount--;
			if (suspendCount == 0 && addHandlers)
			{
				for (int n = 0; n < Count; n++)
					AddHandlers(base[n]);
			}
		}

		private void Hook(object item)
		{
			if (suspendCount == 0)
				AddHandlers(item);
		}

		private void Unhook(object item)
		{
			if (suspendCount == 0)
				ReleaseHandler(item);
		}

		public override int Add(object value)
		{
			// The hook runs first, so a collection that refuses the item (by throwing) leaves the
			// list unchanged.
			Hook(value);
			return base.Add(value);
		}

		public override void AddRange(ICollection c)
		{
			InsertRange(Count, c);
		}

		public override void Insert(int index, object value)
		{
			Hook(value);
			base.Insert(index, value);
		}

		public override void InsertRange(int index, ICollection c)
		{
			if (c == null)
				throw new ArgumentNullException("c");
			foreach (object item in c)
				Hook(item);
			base.InsertRange(index, c);
		}

		public override void Remove(object obj)
		{
			int index = IndexOf(obj);
			if (index >= 0)
				RemoveAt(index);
		}

		public override void RemoveAt(int index)
		{
			object item = base[index];
			base.RemoveAt(index);
			Unhook(item);
		}

		public override void RemoveRange(int index, int count)
		{
			object[] items = GetRange(index, count).ToArray();
			base.RemoveRange(index, count);
			foreach (object item in items)
				Unhook(item);
		}

		public override void Clear()
		{
			object[] items = ToArray();
			base.Clear();
			foreach (object item in items)
				Unhook(item);
		}

		public override object this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				object old = base[index];
				if (old == value)
					return;
				Hook(value);
				base[index] = value;
				Unhook(old);
			}
		}

		public override void SetRange(int index, ICollection c)
		{
			if (c == null)
				throw new ArgumentNullException("c");
			object[] old = GetRange(index, c.Count).ToArray();
			foreach (object item in c)
				Hook(item);
			base.SetRange(index, c);
			foreach (object item in old)
				Unhook(item);
		}
	}
}
