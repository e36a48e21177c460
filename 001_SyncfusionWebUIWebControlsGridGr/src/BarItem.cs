using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Syncfusion.Collections;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Base class for BarItem implementations like <see cref="ButtonBarItem"/>
	/// </summary>
	/// <seealso cref="ButtonBar"/>
	public class BarItem:System.Web.UI.IStateManager
	{
		private BarItemCollection owner;

		/// <summary>
		/// This ViewState implementation holds the items attributes and sets.
		/// </summary>
		protected System.Web.UI.StateBag ViewState
		{
			get{ return stateBag; }
		}
		private System.Web.UI.StateBag stateBag;

		/// <summary>
		/// Determines, whether a BarItem derived object is regarded as "visible" and can be recognized by the <see cref="Bar"/> object as a part
		/// of its collection, which means that the button bar item is going to be rendered, otherwise it is omitted.
		/// </summary>
		/// <value>Default value is true.</value>
		[Bindable(true)]
		[DefaultValue(true)]
		[Description("Specifies whether or not the BarItem should be shown in the Bar.")]
		public bool Visible
		{
			get
			{
				object val = this.ViewState["Visible"];

				if ( val == null )
					return true;

				return (bool)val;
			}

			set
			{
				if ( !value )
					this.ViewState["Visible"] = value;
				else
					this.ViewState.Remove( "Visible" );
			}
		}

		/// <summary>
		/// The collection that owns the BarItem object.
		/// </summary>
		[Description("Returns the collection that owns a BarItem derived object.")]
		[Browsable (false)]
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public BarItemCollection  Owner
		{
			get{ return owner; }
		}
		/// <summary>
		/// Protected default constructor. Can only be instantiated through the BarItem's derived classes.
		/// </summary>
		protected BarItem ()
		{
			stateBag = new StateBag ();
			TrackViewState ();
		}
		/// <summary>
		/// Sets the Owner for a BarItem derived object.
		/// </summary>
		internal void  SetOwner (BarItemCollection owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Copies the Visible property of a BarItem derived object.
		/// </summary>
		/// <param name="source">The copy source of type <see cref="BarItem"/></param>
		public virtual void  Copy (BarItem source)
		{
			this.Visible = source.Visible;
		}

		#region IStateManager STUFF
		bool System.Web.UI.IStateManager.IsTrackingViewState
		{
			get { return IsTrackingViewState; }
		}

		void System.Web.UI.IStateManager.LoadViewState(object savedState)
		{
			LoadViewState( savedState );
		}

		object System.Web.UI.IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		void System.Web.UI.IStateManager.TrackViewState()
		{
			TrackViewState();
		}

		private bool marked;

		protected bool IsTrackingViewState
		{
			get { return marked; }
		}

		protected virtual void LoadViewState( object savedState )
		{
			if( savedState != null )
				((IStateManager)ViewState).LoadViewState( savedState );
		}

		protected virtual object SaveViewState()
		{
			return ((IStateManager)ViewState).SaveViewState();
		}

		protected virtual void TrackViewState()
		{
			marked = true;
			((IStateManager)ViewState).TrackViewState();
		}
		#endregion		
	}
}
