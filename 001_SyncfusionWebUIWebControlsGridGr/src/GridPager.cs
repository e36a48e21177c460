/*
 * Renders a div of pager items for a list control and keeps that control's row window in step with
 * the pager. The list control is found either through PagingControlID or by walking up the naming
 * containers. It is located during Init, or failing that during Load or control-state loading; the
 * pager then subscribes to its TotalRowCountAvailable event and pushes the stored start index and
 * page size to it. When the container reports its row count, the pager moves an out-of-range start
 * index back and rebinds, or else rebuilds one GridPagerItemContainer per configured
 * GridPagerItem. Start index, page size and total count are kept across postbacks in control
 * state, while size, skin, target ID and the item collection are kept in view state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using AttributeCollection = System.Web.UI.AttributeCollection;


    namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
    {
    /// <summary>
    /// A seriese of page numbers and command buttons for paging records.
    /// </summary>
        [ParseChildren(true)]
        [ToolboxBitmap(typeof(GridPager), "ToolboxIcons.GridPager.bmp")]
        [SupportsEventValidation]
        [ToolboxData("<{0}:GridPager runat=server></{0}:GridPager>")]
        [Themeable(true)]
        [PersistChildren(false)]
        [System.Web.AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = System.Web.AspNetHostingPermissionLevel.Minimal)]
        [System.Web.AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = System.Web.AspNetHostingPermissionLevel.Minimal)]
        public class GridPager : Control, IAttributeAccessor, INamingContainer
        {
            /// <summary>
            /// Created lazily by Attributes; null means no custom attribute was ever set, which
            /// AddAttributesToRender checks before writing any.
            /// </summary>
            private AttributeCollection _attributes;
            /// <summary>
            /// True only while CreateGridPagerItems runs, so a row-count notification raised during
            /// a build does not start a nested rebuild.
            /// </summary>
            private bool _creatingGridPagerItems;
            private GridPagerItemCollection _pagerItems;
            /// <summary>
            /// Set at the end of OnInit; before that, changes to PageSize or to the items only
            /// store values instead of rebuilding items or pushing the window to the container.
            /// </summary>
            private bool _initialized;
            /// <summary>
            /// Page size, starting at 12, the same default that LoadControlState restores and
            /// SaveControlState treats as nothing to store.
            /// </summary>
            private int _maximumRows;
            /// <summary>
            /// Records that the container has already been subscribed to and given the window, so
            /// OnLoad does not subscribe a second time.
            /// </summary>
            private bool _setPageProperties;
            /// <summary>
            /// Index of the first row of the current page; 0 is the first page.
            /// </summary>
            private int _startRowIndex;
            /// <summary>
            /// Row count last reported by the container; LoadControlState resets it to -1 before
            /// reading saved state.
            /// </summary>
            private int _totalRowCount;
            /// <summary>
            /// The list control being paged, found once and reused for every SetPagingParameters
            /// call.
            /// </summary>
            private IPagingContainer _pagingContainer;

            /// <summary>
            /// Initializes a new instance of the GridPager class. 
            /// </summary>
            public GridPager()
            {
                this._maximumRows = 12;
            }

            /// <summary>
            /// Gets a collection of name/value pairs (attributes) that are not explicitly defined as properties for the GridPager control.
            /// </summary>
            public AttributeCollection Attributes
            {
                get
                {
                    if (this._attributes == null)
                    {
                        // The backing StateBag ignores key case, so "Title" and "title" address
                        // the same attribute.
                        this._attributes = new AttributeCollection(new StateBag(true));
                    }
                    return this._attributes;
                }
            }

            /// <summary>
            /// Gets the collection of child controls that belong to a Web server control.
            /// </summary>    
            public override ControlCollection Controls
            {
                get
                {
                    // Child controls are built before any caller reads or changes the collection.
                    this.EnsureChildControls();
                    return base.Controls;
                }
            }

            [Category("Default"), PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
            public virtual GridPagerItemCollection PagerItems
            {
                get
                {
                    if (this._pagerItems == null)
                    {
                        // Created on first use and, if view state is already being tracked, told
                        // to track as well so later changes to the items are saved.
                        this._pagerItems = new GridPagerItemCollection(this);
                        if (this.IsTrackingViewState)
                        {
                            ((IStateManager)this._pagerItems).TrackViewState();
                        }
                        // Item changes reach OnItemsChanged, which rebinds the container once the
                        // pager is initialized.
                        this._pagerItems.FieldsChanged += new EventHandler(this.OnItemsChanged);
                    }
                    return this._pagerItems;
                }
            }

            /// <summary>
            /// Renders the specified Web server control attributes to the specified HTML writer.
            /// </summary>
            /// <param name="writer"> An HtmlTextWriter that represents the output stream to render HTML content on the Web page. </param>
            protected virtual void AddAttributesToRender(HtmlTextWriter writer)
            {
                // The id attribute is written only when an ID was set, using the page-unique
                // ClientID.
                if (ID != null)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
                }

                // The class is the resolved skin name, built by GetResolvedSkin.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, GetResolvedSkin());
            
                if (!this.Width.IsEmpty)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.Width.ToString(CultureInfo.InvariantCulture));
                }

                if (!this.Height.IsEmpty)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.Height.ToString(CultureInfo.InvariantCulture));
                }
                // Custom attributes are written after the built-in ones, one attribute per key.
                if (_attributes != null)
                {
                    AttributeCollection attributes = this.Attributes;
                    System.Collections.IEnumerator keys = attributes.Keys.GetEnumerator();
                    while (keys.MoveNext())
                    {
                        string key = (string)keys.Current;
                        writer.AddAttribute(key, attributes[key]);
                    }
                }
            }

            private bool HasAttributes
            {
                get
                {
                    return ((this._attributes != null) && (this._attributes.Count > 0));
                }
            }

            public int MaximumRows
            {
                get
                {
                    return this._maximumRows;
                }
            }

            public int PageSize
            {
                get
                {
                    return this._maximumRows;
                }
                set
                {
                    // Sizes below 1 are rejected; assigning the current size again does nothing.
                    if (value < 1)
                    {
                        throw new ArgumentOutOfRangeException("value");
                    }
                    else if (value != this._maximumRows)
                    {
                        this._maximumRows = value;
                        // After Init, a new size rebuilds the items at once and sends the
                        // unchanged start index with the new size to the container without
                        // rebinding it.
                        if (this._initialized)
                        {
                            this.CreateGridPagerItems();
                            this.SetPagingParameters(this._startRowIndex, this._maximumRows, false);
                        }
                    }
                }
            }

            public int StartRowIndex
            {
                get
                {
                    return this._startRowIndex;
                }
            }

            protected virtual HtmlTextWriterTag TagKey
            {
                get
                {
                    return HtmlTextWriterTag.Div;
                }
            }

            public int TotalRowCount
            {
                get
                {
                    return this._totalRowCount;
                }
            }
          
            public virtual string PagingControlID
            {
                get
                {
                    // Empty means the pager searches its naming containers for the list instead of
                    // looking it up by ID.
                    object ret = this.ViewState["PagingControlID"];
                    if (ret == null)
                    {
                        return string.Empty;
                    }
                return ret.ToString();
             }
             set
             {
                this.ViewState["PagingControlID"] = value;
             }
          }

            /// <summary>
            /// Gets skin name value. 
            /// </summary>
            internal string CssClass
            {
                get
                {
                    return PagerConstants.GridPagerSkin;
                }
            }

            public Unit Width
            {
                get
                {
                    object width = this.ViewState["Width"];
                    if (width == null)
                    {
                        return Unit.Empty;
                    }
                    return (Unit)width;
                }
                set
                {
                    // Only a changed value is written, so assigning the same size does not mark
                    // view state as changed.
                    if (value != this.Width)
                    {
                        this.ViewState["Width"] = value;
                    }
                }
            }

            public Unit Height
            {
                get
                {
                    object height = this.ViewState["Height"];
                    if (height == null)
                    {
                        return Unit.Empty;
                    }
                    return (Unit)height;
                }
                set
                {
                    if (value != this.Height)
                    {
                        this.ViewState["Height"] = value;
                    }
                }
            }

            /// <summary>
            /// Gets or sets of GridPager control skin.
            /// </summary>
            [DefaultValue("Default")]
            public string Skin
            {
                get
                {
                    object skin = this.ViewState["Skin"];
                    if (skin == null)
                    {
                        return PagerConstants.Default;
                    }
                    return skin.ToString();
                }
                set
                {
                    this.ViewState["Skin"] = value;
                }
            }

            /// <summary>
            /// Gets resolved skin name of the control.
            /// </summary>
            /// <returns>returns fully qualified skin name.</returns>
            internal string GetResolvedSkin()
            {
                // A skin without an underscore gets one inserted: Skin "Blue" gives CssClass +
                // "_Blue", and Skin "_Blue" gives the same result.
                return CssClass + (!Skin.Contains("_") ? "_" + Skin : Skin); //Add skin prifix if not exist.
            }

            protected virtual IPagingContainer FindPagingItemContainer()
            {
                // With an ID set, the control must exist and implement IPagingContainer, or Init
                // fails with an exception.
                if (!string.IsNullOrEmpty(PagingControlID))
                {
                    IPagingContainer container = PagerUtils.FindControl<IPagingContainer>(PagingControlID, this);
                    if (container == null)
                    {
                        throw new System.InvalidOperationException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Control has not implemented IPagingContainer", new object[] { PagingControlID }));
                    }
                    return container;
                }
                // Otherwise walks outward through naming containers and returns the first one
                // implementing IPagingContainer, or null once the Page is reached; a chain that
                // ends in null before reaching the Page throws.
                Control parent = this.NamingContainer;
                IPagingContainer pagingContainer = null;
                while ((pagingContainer == null) && parent != this.Page)
                {
                    if (parent == null)
                    {
                        throw new InvalidOperationException("Could not find NamingContainer control");
                    }
                    pagingContainer = parent as IPagingContainer;
                    parent = parent.NamingContainer;
                }
                return pagingContainer;
            }

            public virtual void SetPagingParameters(int startRowIndex, int maximumRows, bool databind)
            {
                // Ignored at design time; at run time a container is required, so a call made
                // before OnInit, OnLoad or LoadControlState has found one throws.
                if (!this.DesignMode)
                {
                    if (this._pagingContainer == null)
                    {
                        throw new InvalidOperationException("Paging parameters cannot be set");
                    }
                    // The window is stored locally before being passed on, so control state saves
                    // what the container was last told.
                    this._startRowIndex = startRowIndex;
                    this._maximumRows = maximumRows;
                    this._pagingContainer.SetPagingParameters(startRowIndex, maximumRows, databind);
                }
            }

            public override void DataBind()
            {
       
            base.DataBind();
                    // Children are created before being data-bound, so binding reaches the item
                    // containers.
                    this.EnsureChildControls();
                this.DataBindChildren();
            }

            protected virtual void CreateGridPagerItems()
            {    
                this._creatingGridPagerItems = true;               
                // Clearing first means each call replaces all earlier item containers instead of
                // adding to them.
                this.Controls.Clear();               
                if (this.PagerItems != null)
                {
                    foreach (GridPagerItem current in PagerItems)
                    {
                        // Every item gets a container that is added and data-bound, but only
                        // visible items are populated, given the current window, the total count
                        // and the item's position in the collection.
                        GridPagerItemContainer container = new GridPagerItemContainer(current, this);
                        this.Controls.Add(container);
                        container.DataBind(); 
                        if (current.Visible)
                        {
                            current.PopulateGridPagers(container, this._startRowIndex, this._maximumRows, this._totalRowCount, this._pagerItems.IndexOf(current));
                    }
                }
            }
                this._creatingGridPagerItems = false;                
        }

            protected virtual void ConnectToEvents(IPagingContainer container)
            {
                if (container == null)
                {
                    throw new System.ArgumentNullException("container");
                }
                // Row counts reach the pager only through this event; without the subscription the
                // items are never rebuilt with real totals.
                container.TotalRowCountAvailable += new EventHandler<GridPagerEventArgs>(this.OnTotalRowCountAvailable);
            }

            private void OnTotalRowCountAvailable(object sender, GridPagerEventArgs e)
            {
                // The container's report replaces the pager's own copy of the window.
                this._totalRowCount = e.TotalRowCount;
                this._startRowIndex = e.StartRowIndex;
                this._maximumRows = e.MaximumRows;
                // A start index at or past the end of a non-empty list is moved to the start of
                // the last page and the container is rebound; for example, 45 rows, 10 per page
                // and start 50 give 44 - 44 % 10 = 40, and 40 rows give 39 - 39 % 10 = 30.
                if (_totalRowCount <= this._startRowIndex && this._totalRowCount > 0)
                {

                    if (this._startRowIndex < 0)
                    {
                        this._startRowIndex = 0;
                    }
                    if (_startRowIndex >= this._totalRowCount)
                    {
                        this._startRowIndex = (this._totalRowCount - 1) - ((this._totalRowCount - 1) % _maximumRows );                        
                    }
                    this._pagingContainer.SetPagingParameters(this._startRowIndex, this._maximumRows, true);

                }
                else if (!this._creatingGridPagerItems)
                    this.CreateGridPagerItems();
            }
                    
            protected override bool OnBubbleEvent(object source, EventArgs args)
            {
                // Only pager commands are handled; returning true stops them from bubbling
                // further, while any other event keeps bubbling up.
                GridPagerCommandEventArgs commandArgs = args as GridPagerCommandEventArgs;
                bool handled = false;
                if (commandArgs != null)
                {
                    GridPagerItemContainer container = commandArgs.Item;
                    if (container != null && container.PagerItem != null)
                    {
                        // The item that raised the command decides what the command does.
                        container.PagerItem.HandleEvent(commandArgs);
                        handled = true;
                    }
                }
                return handled;
            }
              

            protected override void OnInit(EventArgs e)
            {
                base.OnInit(e);
                if (!this.DesignMode)
                {
                    // Finding the container in Init lets the window be pushed before the list
                    // binds, without rebinding.
                    this._pagingContainer = this.FindPagingItemContainer();
                    if (this._pagingContainer != null)
                    {
                        this.ConnectToEvents(this._pagingContainer);
                        this._pagingContainer.SetPagingParameters(this._startRowIndex, this._maximumRows, false);
                        this._setPageProperties = true;
                    }
                    if (this.Page != null)
                    {
                        // Control state is registered on every request, so the window survives
                        // postbacks even when view state is turned off.
                        this.Page.RegisterRequiresControlState(this);
                    }
                }
                this._initialized = true;
            }

            protected override void OnLoad(EventArgs e)
            {
                // Fallback for when Init found no container; at this stage a missing container is
                // an error.
                if (this._pagingContainer == null)
                {
                    this._pagingContainer = this.FindPagingItemContainer();
                }
                if (this._pagingContainer == null)
                {
                    throw new InvalidOperationException("No Paging container found");
                }
                // Subscribes and pushes the window only if Init or LoadControlState has not
                // already done so.
                if (!this._setPageProperties)
                {
                    this.ConnectToEvents(this._pagingContainer);
                    this._pagingContainer.SetPagingParameters(this._startRowIndex, this._maximumRows, false);
                    this._setPageProperties = true;
                }
                base.OnLoad(e);
            }
                      
            protected virtual void RecreateChildControls()
            {
                this.ChildControlsCreated = false;
                this.EnsureChildControls();
            }

            protected override void LoadControlState(object savedState)
            {
                // Defaults are restored first, so a null or non-array state leaves the pager on
                // the first page with size 12 and an unknown count of -1.
                this._startRowIndex = 0;
                this._maximumRows = 12;
                this._totalRowCount = -1;
                object[] state = savedState as object[];
                // The array layout matches SaveControlState: base state, start index, page size,
                // then total count.
                if (state != null)
                {
                    base.LoadControlState(state[0]);
                    if (state[1] != null)
                    {
                        this._startRowIndex = (int)state[1];
                    }
                    if (state[2] != null)
                    {
                        this._maximumRows = (int)state[2];
                    }
                    if (state[3] != null)
                    {
                        this._totalRowCount = (int)state[3];
                    }
                }
                else
                {
                    base.LoadControlState(savedState);
                }
                // Control state is loaded after Init, so the container is usually already known;
                // if not, it is found and subscribed here, and the restored window is then pushed
                // without rebinding.
                if (this._pagingContainer == null)
                {
                    this._pagingContainer = this.FindPagingItemContainer();
                    if (this._pagingContainer == null)
                    {
                        throw new InvalidOperationException("No Paging container found");
                    }
                    this.ConnectToEvents(this._pagingContainer);
                }
                this._pagingContainer.SetPagingParameters(this._startRowIndex, this._maximumRows, false);
                this._setPageProperties = true;
            }

            protected override object SaveControlState()
            {
                object baseState = base.SaveControlState();
                // Nothing is saved when the base state is empty and all three values are at their
                // defaults.
                if (((baseState != null) || (this._startRowIndex != 0)) || ((this._maximumRows != 12) || (this._totalRowCount != -1)))
                {
                    object[] state = new object[4];
                    state[0] = baseState;
                    state[1] = (this._startRowIndex == 0) ? 0 : this._startRowIndex;
                    state[2] = (this._maximumRows == 12) ? 12 : this._maximumRows;
                    state[3] = (this._totalRowCount == -1) ? 0 : this._totalRowCount;
                    return state;
                }
                return null;
            }

            protected override void LoadViewState(object savedState)
            {
                // Two slots from SaveViewState: the base view state, then the item collection's
                // state, which is restored only when present.
                if (savedState != null)
                {
                    object[] state = (object[])savedState;
                    base.LoadViewState(state[0]);
                    if (state[1] != null)
                    {
                        ((IStateManager)PagerItems).LoadViewState(state[1]);
                    }
                }
            }

            protected override object SaveViewState()
            {
                object baseState = base.SaveViewState();
                // Items that were never created are not saved, so an untouched collection adds
                // nothing to view state.
                object itemsState = (this._pagerItems != null) ? ((IStateManager)this._pagerItems).SaveViewState() : null;
                object[] state = new object[2];
                state[0] = baseState;
                state[1] = itemsState;
                return state;
            }

            protected override void TrackViewState()
            {
                base.TrackViewState();
                // The item collection tracks changes only from this point, matching the pager, so
                // its later edits are saved.
                if (this._pagerItems != null)
                {
                    ((IStateManager)this._pagerItems).TrackViewState();
                }
            }

            protected override void Render(HtmlTextWriter writer)
            {
                // At design time there is no container, so a made-up row count is fed in so the
                // items have something to show.
                if (this.DesignMode)
                {  
                    this.EnsureChildControls();
                    this.OnTotalRowCountAvailable(null, new GridPagerEventArgs(0, this.PageSize, 101));

                }
             
                // Writes the opening div with id, class, size and custom attributes, then the item
                // containers, then closes the tag.
                this.RenderBeginTag(writer);
                this.RenderContents(writer);
                writer.RenderEndTag();
            }

            /// <summary>
            /// Renders the start tag of an HTML control to a specified HTML writer. 
            /// </summary>
            public virtual void RenderBeginTag(HtmlTextWriter writer)
            {
                this.AddAttributesToRender(writer);
                writer.RenderBeginTag(this.TagKey);
            }

            protected virtual void RenderContents(HtmlTextWriter writer)
            {
                // Base Control.Render writes the child controls, here the item containers.
                base.Render(writer);
            }

            public string GetAttribute(string key)
            {
                return this.Attributes[key];
            }

            public void SetAttribute(string key, string value)
            {
                this.Attributes[key] = value;
            }

            private void OnItemsChanged(object sender, EventArgs args)
            {
                // Changes before Init are ignored; after Init the container is rebound with the
                // current window.
                if (this._initialized)
                {
                    this.SetPagingParameters(this._startRowIndex, this._maximumRows, true);
                }
            }            
        }
    }
