/*
 * Saves and restores the items' view state: SaveViewState writes parallel arrays of type names and
 * item states, and LoadViewState clears the list and rebuilds each item from its type name and
 * state with events suspended. Tracking marks the collection and its state-managing items, and
 * items added later start tracking too.
 */
using System;
using System.Web.UI;

namespace Syncfusion.Collections.Web
{
	/// <summary>
	/// The Collection class is a collection type that allows implementing classes
	/// to support view state management.
	/// </summary>
	public class Collection : ArrayListExt,  IStateManager
	{
		#region State management

		private bool marked = false;

		bool IStateManager.IsTrackingViewState
		{
			get { return marked; }
		}

		protected override void AddHandlers(object item)
		{
			// Once tracking is on, newly added items track at once, so their later changes are
			// saved.
			if (((IStateManager)this).IsTrackingViewState && item is IStateManager)
				((IStateManager)item).TrackViewState();
			base.AddHandlers (item);
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState != null)
			{
				object[] all = (object[])savedState;
				object[] typeNames = (object[])all[0];
				object[] states = (object[])all[1];

				SuspendEvents();
				try
				{
					// The saved arrays alone define the contents.
					Clear();
					for (int n = 0; n < states.Length; n++)
					{
						object item = CreateItem ((string)typeNames[n]);
						if (marked && item is IStateManager)
							((IStateManager)item).TrackViewState();
						// A null entry is an item that saved nothing; it is still created and
						// added.
						if (states[n] != null && item is IStateManager)
							((IStateManager)item).LoadViewState(states[n]);
						Add (item);
					}
				}
				finally
				{
					ResumeEvents(true);
				}
			}
		}

		protected virtual object CreateItem(string itemType)
		{
			// The named type needs a public parameterless constructor.
			return Activator.CreateInstance (Type.GetType(itemType));
		}

		object IStateManager.SaveViewState()
		{
			object[] states = new object[Count];
			object[] typeNames = new object[Count];

			for (int n=0; n<Count; n++)
			{
                if (this[n] is IStateManager)
					states[n] = ((IStateManager)this[n]).SaveViewState();
				// Every item gets a type name, even without state, so two items give two-element
				// arrays.
				typeNames[n] = GetItemType (this[n]);
			}
			object[] all = new object [2];
			all[0] = typeNames;
			all[1] = states;
			return all;
		}

		protected virtual string GetItemType (object item)
		{
			return item.GetType().ToString();
		}

		void IStateManager.TrackViewState()
		{
			marked = true;
			for (int n=0; n<Count; n++)
			{
                if (this[n] is IStateManager)
					((IStateManager)this[n]).TrackViewState();
			}
		}

		#endregion
	}
}
