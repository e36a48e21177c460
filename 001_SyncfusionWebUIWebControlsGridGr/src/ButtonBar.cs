using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Reflection.Emit;
using System.Security.Permissions;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using Syncfusion.Collections;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// This derived Bar object implements a collection to manage raw buttons, which can be chosen in the ButtonBarItemType enumeration.
	/// </summary>
	public class ButtonBar : Bar
	{
		/// <summary>
		/// Serves as default constructor posing no special requirements to be fulfilled.
		/// </summary>
		public ButtonBar()
		{}

		/// <summary>
		/// Returns a string that represents the status of the this instance.
		/// </summary>
		/// <returns>A <see cref="String"/> that represents the object.</returns>
		public override string ToString()
		{
			return "Custom " + (Visible ? "(Visible)": "(Hidden)");
		}

		private System.Web.UI.WebControls.TableItemStyle editorStyle;
		private ITemplate buttonTemplate;

		internal bool AreTemplatesAvailable()
		{
			if(this.buttonTemplate != null)
				return true;

			foreach( ButtonBarItem bbi in BarItems )
			{
				if( bbi.ButtonTemplate != null )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Indicates the vertical indent of the buttonbar.
		/// </summary>
		/// <value>Default value is 15.</value>
		[DefaultValue(typeof(Unit),"15px")]
		[Description("Specifies the vertical indent of the ButtonBar.")]
		[Bindable(true)]
		public Unit VerticalIndent
		{
			get
			{
				object val = this.ViewState["VertIndent"];

				if ( val == null )
					return (Unit)15;

				return (Unit)val;
			}

			set
			{
                if (value != Unit.Pixel(15))
					this.ViewState["VertIndent"] = value;
				else
					this.ViewState.Remove("VertIndent");
			}
		}

		/// <summary>
		/// Indicates the vertical position of the buttonbar.
		/// </summary>
		/// <value>Default value is <b>RelativePosition</b>.BelowGrid.</value>
		[Description("Specifies the relative vertical position of the ButtonBar.")]
		[DefaultValue(Syncfusion.Web.UI.WebControls.Grid.Grouping.RelativePosition.BelowGrid)]
		[Bindable(true)]
		public RelativePosition RelativePosition
		{
			get
			{
				object val = this.ViewState["VertPos"];

				if ( val == null )
					return RelativePosition.BelowGrid;

				return (RelativePosition)val;
			}

			set
			{
				if ( value != RelativePosition.BelowGrid )
					this.ViewState["VertPos"] = value;
				else
					this.ViewState.Remove( "VertPos" );
			}
		}

		/// <summary>
		/// Indicates the height of the buttons within the ButtonBar.
		/// </summary>
		/// <value>Default value is 24.</value>
		[DefaultValue(typeof( Unit ),"24px")]
		[Description("Specifies the height of the buttons within the ButtonBar.")]
		[Bindable( true )]
		public Unit ButtonHeight
		{
			get
			{
				object val = this.ViewState["ButtonHeight"];

				if ( val == null )
					return (Unit)24;

				return (Unit)val;
			}

			set
			{
				if ( value != Unit.Pixel(24) )
					this.ViewState["ButtonHeight"] = value;
				else
					this.ViewState.Remove( "ButtonHeight" );
			}
		}

		/// <summary>
		/// Indicates the width of the buttons within the ButtonBar.
		/// </summary>
		/// <value>Default value is 24.</value>
		[Description("Specifies the width of buttons within the ButtonBar.")]
		[DefaultValue(typeof( Unit ),"24px")]
		[Bindable( true )]
		public Unit ButtonWidth
		{
			get
			{
				object val = this.ViewState["ButtonWidth"];

				if ( val == null )
					return (Unit)24;

				return (Unit)val;
			}

			set
			{
				if ( value != Unit.Pixel(24) )
					this.ViewState["ButtonWidth"] = value;
				else
					this.ViewState.Remove( "ButtonWidth" );
			}
		}

		/// <summary>
		/// Indicates the background color of the buttons within the ButtonBar.
		/// </summary>
		/// <value>Default value is <b>Color</b>.Control.</value>
		[DefaultValue(typeof( KnownColor ),"Control")]
		[Description("Determines the background color of the buttons within the ButtonBar.")]
		[Bindable( true )]
		public Color ButtonBackColor
		{
			get
			{
				object val = this.ViewState["ButtonBackColor"];

				if ( val == null )
					return Color.FromKnownColor( KnownColor.Control );

				return (Color)val;
			}
			
			set
			{
				if ( !value.IsKnownColor || value.ToKnownColor() != KnownColor.Control )
					this.ViewState["ButtonBackColor"] = value;
				else
					this.ViewState.Remove( "ButtonBackColor" );
			}
		}

		/// <summary>
		/// Gets the style of the editor that should be used when there are button
		/// items and the accompanying editor features enabled.
		/// </summary>
		[Description("Specifies the style of the editor if any that accompanies the compound buttons in the ButtonBar.")]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public System.Web.UI.WebControls.TableItemStyle EditorStyle
		{
			get
			{
				if( editorStyle == null )
				{
					editorStyle= new System.Web.UI.WebControls.TableItemStyle();
					if(IsTrackingViewState)
						((IStateManager)editorStyle).TrackViewState();
				}
				return editorStyle;
			}
		}
		
		/// <summary>
		/// Specifies the template that should be used to render the buttons in the ButtonBar.
		/// </summary>
		[TemplateContainer(typeof(GridButtonBarItemCellTemplated))]
		[Description("Specifies the template used for rendering buttons.")]
		[Browsable( false )]
		[DefaultValue( null )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual ITemplate ButtonTemplate
		{
			get { return buttonTemplate; }
			set { buttonTemplate = value; }
		}

		#region ViewState
		/// <summary>
		/// Override <see cref="Bar.LoadViewState"/> to load the ViewState for the Bar-derived object.
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState( object savedState )
		{
			if( savedState != null )
			{
				object[] myState = (object[])savedState;

				if ( myState[0] != null )
					base.LoadViewState( myState[0] );

				if ( myState[1] != null )
					((IStateManager)this.EditorStyle).LoadViewState( myState[1] );

				if (myState[2] != null)
				{
                    buttonTemplate = new CompiledTemplateBuilder((BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), this.Owner.Owner.NamingContainer, (string)myState[2]));
				}
			}
		}

		/// <summary>
		/// Override <see cref="Bar.SaveViewState"/> to save the ViewState for the Bar-derived object.
		/// </summary>
		/// <returns>The view state that needs to be saved.</returns>
		protected override object SaveViewState()
		{
			object [] myState = new object[3];

			myState[0] = base.SaveViewState();

			myState[1] = null;

			if(this.editorStyle != null)
				myState[1] = ((IStateManager)this.editorStyle).SaveViewState();

			myState[2] = null;

			if( this.buttonTemplate != null && this.buttonTemplate is CompiledTemplateBuilder )
			{
				MethodInfo mi = (buttonTemplate.GetType().GetField("_buildTemplateMethod", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(buttonTemplate) as BuildTemplateMethod).Method;
				myState[2] = mi.GetType().GetProperty("Name", BindingFlags.Public | BindingFlags.Instance).GetValue(mi, null);
			}

			if( myState[0] != null ||
				myState[1] != null ||
				myState[2] != null )
				return myState;

			return null;
		}

		/// <summary>
		/// Override TrackViewState to track the view state for the Bar-derived object.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();

			if(this.editorStyle != null)
				((IStateManager)this.editorStyle).TrackViewState();
		}
		#endregion
	}
}
