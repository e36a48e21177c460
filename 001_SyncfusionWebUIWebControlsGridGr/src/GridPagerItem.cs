using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Represents base type for the user defined GridPagerItem.
    /// </summary>
    public abstract class GridPagerItem : IStateManager
    {
        private GridPager _gridPager;  //Instance varible for GridPager        
        private bool _trackViewState = false; //Instance varible for check view state object
        private StateBag _stateBag; //Instance varible to store view state

        /// <summary>
        /// Initializes new instance of GridPagerItem.
        /// </summary>
        public GridPagerItem()
        {
            _stateBag = new StateBag();
        }

        /// <summary>
        /// Gets the associated GridPager instance.
        /// </summary>       
        public GridPager Pager
        {
            get
            {
                return _gridPager;
            }
        }

        /// <summary>
        /// Gets the value indicates whether the Pagerfield saves its state obects or not.
        /// </summary>       
        public bool IsTrackingViewState
        {
            get
            {
                return this._trackViewState;
            }
        }

        /// <summary>
        /// Indicates whether the <see cref="GridPagerItem"/> render the control or not.
        /// </summary>
        public bool Visible
        {
            get
            {
                object visible = this.ViewState["Visible"];
                if (visible == null)
                    return true;
                return (bool)visible;
            }

            set
            {
                if (value != this.Visible)
                {
                    this.ViewState["Visible"] = value;                    
                }
            }
        }

        /// <summary>
        /// Gets the StateBag object that stores the state information for Gridfield control.
        /// </summary>       
        protected StateBag ViewState
        {
            get
            {
                return this._stateBag;
            }
        }

        /// <summary>
        /// Gets cloned instance of the  GridPagerItem
        /// </summary>
        protected internal GridPagerItem CloneFiled()
        {
            GridPagerItem item = this.CreatePagerItem();
            InitializeOn(item);
            
            return item;
        }

        /// <summary>
        /// Copies the Visible property to the target GridPagerItem.
        /// </summary>
        /// <param name="other">Instance for copying the properties to.</param>
        protected virtual void InitializeOn(GridPagerItem other)
        {                       
            other.Visible = this.Visible;            
        }
        

        #region IStateManager Members

        /// <summary>
        /// This method marks the starting point at which view-state tracking should begin.
        /// </summary>
        protected virtual void TrackViewState()
        {
            this._trackViewState = true;
            ((IStateManager)this.ViewState).TrackViewState();
        }

        protected virtual void LoadViewState(object savedState)
        {
            if (savedState != null)
            {
                object[] statearray = (object[])savedState;
                if (statearray[0] != null)
                    ((IStateManager)this.ViewState).LoadViewState(statearray[0]);                
            }
        }

        protected virtual object SaveViewState()
        {
            object baseState = ((IStateManager)this.ViewState).SaveViewState();

            if (baseState != null)
            {
                object[] allStates = new object[1];
                allStates[0] = baseState;
                return allStates;
            }
            return null;
        }

        void IStateManager.LoadViewState(object state)
        {
            this.LoadViewState(state);
        }

        object IStateManager.SaveViewState()
        {
            return this.SaveViewState();
        }

        void IStateManager.TrackViewState()
        {
            this.TrackViewState();
        }

        #endregion

        protected abstract GridPagerItem CreatePagerItem();

        public abstract void HandleEvent(CommandEventArgs args);

        internal void SetGridPager(GridPager gridPager)
        {
            this._gridPager = gridPager;
        }

        #region GridPagerItem Events

        internal event EventHandler ItemChanged;
        protected virtual void OnItemChanged()
        {
            if (this.ItemChanged != null)
                this.ItemChanged(this, EventArgs.Empty);
        }

        #endregion

        public abstract void PopulateGridPagers(GridPagerItemContainer container, int startRowIndex, int maximumRows, int totalRowCount, int fieldIndex);
        
        internal void SetDirty()
        {
            this._stateBag.SetDirty(true);           
        }
    }
}
