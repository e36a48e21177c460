/*
 * Base of the grid's groups of simple settings (Images, ButtonTooltips). The derived classes keep
 * each setting in ViewState under its own key, leaving it out while it has its default value, and
 * call Changed after a setter, which tells the owner (the grid, which then notifies the designer).
 */
using System.ComponentModel;
using System.Web.UI;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A group of settings kept in a <see cref="StateBag"/> and owned by a control.
	/// </summary>
	public abstract class PropertiesCollection
	{
		private readonly IPropertiesCollectionOwner owner;
		private readonly StateBag viewState = new StateBag();

		/// <summary>
		/// Initializes the collection for <paramref name="owner"/>, which is told about changes.
		/// </summary>
		protected PropertiesCollection(IPropertiesCollectionOwner owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Whether every property of the collection is to be checked when the collection is
		/// persisted; true here, ButtonTooltips answers false. The grid itself does not read it.
		/// </summary>
		[Browsable(false)]
		public virtual bool CheckAllProperties
		{
			get { return true; }
		}

		/// <summary>The control that owns the collection.</summary>
		protected object Owner
		{
			get { return owner; }
		}

		/// <summary>The settings of the collection, by key.</summary>
		protected StateBag ViewState
		{
			get { return viewState; }
		}

		/// <summary>Tells the owner that a setting changed.</summary>
		protected void Changed()
		{
			if (owner != null)
				owner.OnPropertiesCollectionChanged();
		}
	}
}
