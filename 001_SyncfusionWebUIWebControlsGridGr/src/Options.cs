using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.ComponentModel;
using Syncfusion.Windows.Forms;
using Syncfusion.Grouping;
using Syncfusion.Collections.Web;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    internal class Options
    {
        private bool showGroupDropArea = true;
		private bool showIndicator = true;
		private bool showFocusedBorder;
		private bool flatStyle;
		private bool hotTrack;
		private bool enableMultiSorting = true;
		private bool postBackOnFocusedChanged;
		private bool postBackOnRowDblClick = true;
		private bool confirmDelete = true;
		private bool enableGroupingButtons;
		
        // ------------------------------

		protected IOptionsOwner	owner;

		// ------------------------------

		internal Options(IOptionsOwner owner)
		{
		    this.owner = owner;
		}

        // ------------------------------

        protected void OptionChanged()
		{
			if (owner != null)
				owner.OnOptionsChanged();
		}

		public void Clear() 
		{
			ClearInternal();
		}

        protected virtual void ClearInternal()
		{
			showGroupDropArea = false;
			showIndicator = false;
			showFocusedBorder = false;
			flatStyle = false;
			hotTrack = false;
			enableMultiSorting = false;
			postBackOnFocusedChanged = false;
			postBackOnRowDblClick = false;
			confirmDelete = false;
			enableGroupingButtons = false;
		}

		/// <summary>
        /// Specifies a value indicating whether the group drop area is displayed.
		/// </summary>
		/// <value>
		/// <see langword="true"/> to display the Group Drop Area; 
		/// otherwise, <see langword="false"/>. The default value is <see langword="true"/>.
		/// </value>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("Specifies a value indicating whether the group drop area is displayed.")]
		public bool ShowGroupDropArea
		{
			get { return showGroupDropArea; }

			set 
			{
				if (showGroupDropArea != value) 
				{
					showGroupDropArea = value;
					OptionChanged();
				}
			}
		}

		/// <summary>
        /// Specifies a value indicating whether the Indicator panel is displayed 
        /// in the grid control.
		/// </summary>
		/// <value>
		/// <see langword="true"/> to display the Indicator Panel; 
		/// otherwise, <see langword="false"/>. The default value is <see langword="true"/>.
		/// </value>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("Specifies a value indicating whether the Indicator panel is displayed in the grid control.")]
		public bool ShowIndicator
		{
			get { return showIndicator; }

			set 
			{
				if (showIndicator != value) 
				{
					showIndicator = value;
					OptionChanged();
				}
			}
		}

        /// <summary>
        /// Determines whether a border with a specified color and style is drawn around the focused row.
        /// </summary>
        /// <value>
        /// <see langword="true"/> to draw a Focused Border; 
        /// otherwise, <see langword="false"/>. The default value is <see langword="false"/>.
        /// </value>
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [Description("Determines whether a border with a specified color and style is drawn around the focused row.")]
        public bool ShowFocusedBorder
        {
            get { return showFocusedBorder; }

            set
            {
                if (showFocusedBorder != value)
                {
                    showFocusedBorder = value;
                    OptionChanged();
                }
            }
        }

		/// <summary>
        /// Determines whether the grid control is displayed using a flat style of drawing.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the Grid control is displayed using a flat style of drawing; 
		/// otherwise, <see langword="false"/>. The default value is <see langword="false"/>.
		/// </value>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[Description("Determines whether the grid control is displayed using a flat style of drawing.")]
		public bool FlatStyle
		{
			get { return flatStyle; }

			set 
			{
				if (flatStyle != value) 
				{
					flatStyle = value;
					OptionChanged();
				}
			}
		}

		/// <summary>
        /// Determines whether the Hot Track feature is enabled.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the Hot Track feature is enabled; 
		/// otherwise, <see langword="false"/>. The default value is <see langword="false"/>.
		/// </value>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[Description("Determines whether the Hot Track feature is enabled.")]
		public bool HotTrack
		{
			get { return hotTrack; }

			set 
			{
				if (hotTrack != value) 
				{
					hotTrack = value;
					OptionChanged();
				}
			}
		}
		
		/// <summary>
        /// Specifies a value indicating whether the end user can perform sorting 
        /// by multiple columns of the grid control.
		/// </summary>
		/// <value>
		/// <see langword="true"/> to allow multicolumn sorting; 
		/// otherwise, <see langword="false"/>. The default value is <see langword="true"/>.
		/// </value>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("Specifies a value indicating whether the end user can perform sorting by multiple columns of the grid control.")]
		public bool AllowMultiSorting
		{
			get { return enableMultiSorting; }

			set 
			{
				if (enableMultiSorting != value) 
				{
					enableMultiSorting = value;
				}
			}
		}

		/// <summary>
        /// Specifies a value indicating whether a postback is generated each time 
        /// focus shifts to another row within the current page.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if a postback is generated each time focus shifts to another row; 
		/// otherwise, <see langword="false"/>. The default value is <see langword="false"/>.
		/// </value>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[Description("Specifies a value indicating whether a postback is generated each time focus shifts to another row within the current page.")]
		public bool PostBackOnFocusedChanged
		{
			get { return postBackOnFocusedChanged; }

			set 
			{
				if (postBackOnFocusedChanged != value) 
				{
					postBackOnFocusedChanged = value;
				}
			}
		}

		/// <summary>
        /// Specifies a value indicating whether a postback is generated 
        /// when the end user clicks twice on a row.
		/// </summary>
		/// <value>
		/// <see langword="true"/> to generate a postback upon double clicking on a particular grid row;
		/// otherwise, <see langword="false"/>. The default value is <see langword="true"/>.
		/// </value>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("Specifies a value indicating whether a postback is generated when the end user clicks twice on a row.")]
		public bool PostBackOnRowDblClick
		{
			get { return postBackOnRowDblClick; }

			set 
			{
				if (postBackOnRowDblClick != value) 
				{
					postBackOnRowDblClick = value;
				}
			}
		}

		/// <summary>
        /// Specifies a value indicating whether to display a confirmation dialog 
        /// when the end user tries to delete a row from the grid.
		/// </summary>
		/// <value>
		/// <see langword="true"/> to display a Confirmation Dialog;
		/// otherwise, <see langword="false"/>. The default value is <see langword="true"/>.
		/// </value>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("Specifies a value indicating whether to display a confirmation dialog when the end user tries to delete a row from the grid.")]
        public bool ConfirmDelete
		{
			get { return confirmDelete; }

			set 
			{
				if (confirmDelete != value) 
				{
					confirmDelete = value;
				}
			}
		}

		/// <summary>
        /// Specifies a value indicating whether grouping buttons are displayed 
        /// within column headers.
		/// </summary>
		/// <value>
		/// <see langword="true"/> to display grouping buttons within column headers; 
		/// otherwise, <see langword="false"/>. The default value is <see langword="false"/>.
		/// </value>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[Description("Specifies a value indicating whether grouping buttons are displayed within column headers.")]
		public bool ShowHeaderGroupingIndicators
		{
			get { return enableGroupingButtons; }

			set 
			{
				if (enableGroupingButtons != value) 
				{
					enableGroupingButtons = value;
					OptionChanged();
				}
			}
		}
    }

    /// <summary>
    /// Represents the collection of bars which in turn can contain a collection of BarItems. 
    /// </summary>
    /// <remarks>
    /// Every bar which contains Bar items is added to this collection.
    /// Currently, only two types of bars can be added:
    /// Navigator bar - identified by the NavigatorBar class. Every GridGroupingControl has 
    /// one "built-in" NavigatorBar, which can be programatically accessed using the 
    /// <see cref="GridGroupingControl.NavigatorBar"/> property.
    /// Button bar - An instance of the ButtonBar class. Used to store a set 
    /// of clickable buttons. A GridGroupingControl can contain any number of 
    /// ButtonBars.
    /// </remarks>
    public class BarCollection : Collection
    {
        private GridGroupingControl owner;

        /// <summary>
        /// The GridGroupingControl to which this collection belongs to.
        /// </summary>
        [Description("Returns the GridGroupingControl control to which the bar collection belongs.")]
        public GridGroupingControl Owner
        {
            get
            {
                return owner;
            }
        }

        // ------------------------------

        protected BarCollection(GridGroupingControl owner) : base()
        {
            this.owner = owner;
        }

        // ------------------------------

        protected override void AddHandlers(object item)
        {
            Bar bar = item as Bar;
            if (bar == null)
                throw new ArgumentException("BarCollection can only take items of type Bar.", "item");

            bar.SetOwner(this);

            base.AddHandlers(item);
        }

        protected override void ReleaseHandler(object item)
        {
            Bar bar = item as Bar;
            bar.SetOwner(null);

            base.ReleaseHandler(item);
        }

        // ------------------------------

        protected override object CreateItem(string itemType)
        {
            Bar bar = Activator.CreateInstance(typeof(ButtonBar)) as Bar;
            bar.SetOwner(this);
            return bar;
        }
    }

    /// <summary>
    /// Stores a collection of Bars.
    /// </summary>
    [Syncfusion.Windows.Forms.Design.CollectionItemTypesAttribute(typeof(NavigatorBar))]
    [Syncfusion.Windows.Forms.Design.CollectionItemTypesAttribute(typeof(ButtonBar))]
    [Syncfusion.Windows.Forms.Design.CollectionItemTypesAttribute(typeof(PagerBar))]
    public class ButtonBarCollection : BarCollection
    {
        internal ButtonBarCollection(GridGroupingControl owner) : base(owner)
        {
        }

        // ------------------------------

        protected override void AddHandlers(object item)
        {
            // Special case for the Navigator Bar and PagerBar
            if (item is NavigatorBar) 
            {
                if (Owner.NavigatorBar != null)
                    throw new ArgumentException("ButtonBarCollection can take only 1 NavigatorBar. You are trying to add more than 1.", "item");

                Owner.NavigatorBar = item as NavigatorBar;
            }

            if (item is PagerBar) 
            {
                if (Owner.PagerBar != null)
                    throw new ArgumentException("ButtonBarCollection can take only 1 PagerBar. You are trying to add more than 1.", "item");

                Owner.PagerBar = item as PagerBar;
            }

            base.AddHandlers(item);
        }

        protected override void ReleaseHandler(object item)
        {
            // Special case for the Navigator Bar and PagerBar
            if (item is NavigatorBar) 
            {
                Owner.NavigatorBar = null;
            }

            if (item is PagerBar) 
            {
                Owner.PagerBar = null;
            }

            base.ReleaseHandler(item);
        }
    }

    /// <summary>
    /// Represents a basic bar type.
    /// </summary>
    public class Bar : IStateManager
    {
        private BarCollection owner;
		private System.Web.UI.StateBag stateBag;
		private bool marked;

        private TableItemStyle style;
        protected BarItemCollection barItemCollection;

        // ------------------------------

        internal Bar()
        {
            barItemCollection = CreateItemCollection();
            stateBag = new System.Web.UI.StateBag();

            TrackViewState();
        }

        // ------------------------------

        protected virtual BarItemCollection CreateItemCollection()
        {
            return new BarItemCollection(this);
        }

        /// <summary>
        /// Test to see if the bar should be shown.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the bar rows are visible; otherwise, 
        /// <see langword="false"/>. The default value is <see langword="true"/>.
        /// </value>
        [
        DefaultValue(true),
        Description("Specifies whether or not the Bar should be shown."),
        Bindable(true)
        ]
        public bool Visible
        {
            get 
            {
                object visible = ViewState["Visible"];

                if (visible == null) {
                    return true;            
                } else {
                    return (bool)visible;
                }
            }
            set 
            {
                if (value == true) {
                    ViewState.Remove("Visible");
                } else {
                    ViewState["Visible"] = value;
                }
            }
        }

        /// <summary>
        /// The BarItemCollection which contains the items in the bar.
        /// </summary>
        [
        Description("Returns the collection of BarItems within the bar."),
        PersistenceMode(PersistenceMode.InnerProperty),
        Editor(typeof(Syncfusion.Web.UI.WebControls.Grid.Grouping.Design.BarItemCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public BarItemCollection BarItems
        {
            get { return barItemCollection; }
        }

        /// <summary>
        /// The BarCollection which this bar belongs to.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Description("Returns a reference to the collection that owns the Bar.")
        ]
        public BarCollection Owner
        {
            get 
            {
                return owner;
            }
        }

		[Syncfusion.Documentation.DocumentationExclude]
		protected System.Web.UI.StateBag ViewState
		{
			get
			{
				return stateBag;
			}
		}

        internal TableItemStyle StyleInternal
        {
            get 
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Specifies the CSS style for the bar when it gets rendered.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Specifies the CSS style for the bar when it gets rendered."),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public TableItemStyle Style
        {
            get
            {
                if (style == null)
                {
                    style = CreateStyle();
                }
                return style;
            }
        }

		// ------------------------------

        internal void SetOwner(BarCollection owner)
        {
            this.owner = owner;
        }

        internal TableItemStyle CreateStyle()
        {
            TableItemStyle newStyle = new TableItemStyle();
            if(IsTrackingViewState)
                ((IStateManager)newStyle).TrackViewState();

            return newStyle;
        }

        // ------------------------------
        #region IStateManager Members
		public virtual void Copy(Bar source)
		{
            if (source != null)
            {
                style = CreateStyle();
                style.CopyFrom(source.Style);
                Visible = source.Visible;
            }
		}

        bool IStateManager.IsTrackingViewState
        {
            get { return this.IsTrackingViewState; }
        }

        void IStateManager.LoadViewState(object savedState)
        {
            LoadViewState(savedState);
        }

        object IStateManager.SaveViewState()
        {
            return SaveViewState();
        }

        void IStateManager.TrackViewState()
        {
            TrackViewState();
        }
        #endregion

		// Member for getting tracking status
		protected bool IsTrackingViewState
		{
			get { return marked; }
		}

		// Loads the previous view state.
		protected virtual void LoadViewState(object savedState)
		{
			if (savedState != null)
			{
				object[] states = (object[])savedState;
                if(states[0] != null)
				    ((IStateManager)stateBag).LoadViewState(states[0]);
                if(states[1] != null)
				    ((IStateManager)barItemCollection).LoadViewState(states[1]);
				if(states[2] != null)
					((IStateManager)Style).LoadViewState(states[2]);
			}
		}

		// Saves the current view state.
		protected virtual object SaveViewState()
		{
			object stateBagState = ((IStateManager)stateBag).SaveViewState();
			object bodyState = ((IStateManager)barItemCollection).SaveViewState();
			object styleState = null;
			if (style != null) 
			{
				styleState = ((IStateManager)style).SaveViewState();
			}

			if(stateBagState == null && bodyState == null && styleState == null)
				return null;

			object[] jointState = new object[3];
			jointState[0] = stateBagState;
			jointState[1] = bodyState;
			jointState[2] = styleState;

			return jointState;
		}
    
		// Tells the control to monitor it's changes.
		protected virtual void TrackViewState()
		{
			marked = true;
			((IStateManager)ViewState).TrackViewState();
			((IStateManager)barItemCollection).TrackViewState();
            if (style != null)
                ((IStateManager)style).TrackViewState();
		}
    }
}
