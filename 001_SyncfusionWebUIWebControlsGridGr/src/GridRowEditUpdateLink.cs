/*
 * Renders per-row command links for a grouping grid and pages through its rows.
 * GridRowEditUpdateLink finds its enclosing GridCellTemplated and builds anchors such as
 * Edit/Delete, Update or Insert with Cancel, or New, depending on whether the row is being edited
 * or is the add-new row. Each anchor posts back one command string. RaisePostBackEvent switches on
 * that string, raises Click with a GridRowEditUpdateEventArgs, and then calls the matching edit
 * operation on the grid's current table. NextPreviousGridPagerItem keeps its settings in
 * ViewState, records the paging window in PopulateGridPagers, and later turns First/Prev/Next/Last
 * commands into a new start row index for its Pager.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping {
  using System;
  using System.ComponentModel;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using System.Drawing;
  using System.Globalization;
  using System.Web;

  [ToolboxData("<{0}:GridRowEditUpdateLink runat=server></{0}:GridRowEditUpdateLink>")]
  [System.Drawing.ToolboxBitmap(typeof(GridRowEditUpdateLink), "ToolboxIcons.GridRowEditUpdateLink.bmp")]
  public class GridRowEditUpdateLink : System.Web.UI.WebControls.WebControl, System.Web.UI.IPostBackEventHandler {
    /// <summary>
    /// These four strings are written into each link's postback call and are also the case labels
    /// that RaisePostBackEvent switches on, so both sides must use the same values.
    /// </summary>
    private const string c_sEditRecordClientFunction = "START_EDIT";
    private const string c_sDeleteRecordClientFunction = "DELETE_RECORD";
    private const string c_sUpdateRecordClientFunction = "UPDATE_RECORD";
    private const string c_sCancelEditClientFunction = "CANCEL_EDIT";

    /// <summary>
    /// A non-breaking space placed after each link. It is also the only output written when the row
    /// has no record.
    /// </summary>
    private const string c_sLinkButtonsSeparator = "&nbsp;";

    /// <summary>
    /// Set by CreateChildControls when the hosting cell's row has no record. Render then writes
    /// only the separator and none of the children.
    /// </summary>
    bool m_bShouldNotRender = false;

    /// <summary>
    /// ShowEditLink and ShowDeleteLink are read only outside edit mode. While the current row is
    /// being edited, Update or Insert plus Cancel are created whatever these flags hold.
    /// </summary>
    private bool m_bShowEditLink = true;
    [Description("Specify whether to show Edit link button.")]
    [Category("Behavior")]
    [DefaultValue(true)]
    [Browsable(true)]
    public bool ShowEditLink {
      get {
        return m_bShowEditLink;
      }
      set {
        m_bShowEditLink = value;
      }
    }

    private bool m_bShowDeleteLink = true;
    [Category("Behavior")]
    [Description("Specify whether to show Delete link button.")]
    [DefaultValue(true)]
    [Browsable(true)]
    public bool ShowDeleteLink {
      get {
        return m_bShowDeleteLink;
      }
      set {
        m_bShowDeleteLink = value;
      }
    }

    /// <summary>
    /// Each link text is shown only while the matching image URL is the empty string. Otherwise an
    /// image replaces the text inside the anchor.
    /// </summary>
    private string m_sEditLinkText = "Edit";
    [DefaultValue("Edit")]
    [Browsable(true)]
    [Description("Specify text to display on Edit link button.")]
    [Category("Behavior")]
    public string EditLinkText {
      get {
        return m_sEditLinkText;
      }
      set {
        m_sEditLinkText = value;
      }
    }

    private string m_sDeleteLinkText = "Delete";
    [Category("Appearance")]
    [Description("Specify text to display on Delete link button.")]
    [DefaultValue("Delete")]
    [Browsable(true)]
    public string DeleteLinkText {
      get {
        return m_sDeleteLinkText;
      }
      set {
        m_sDeleteLinkText = value;
      }
    }

    /// <summary>
    /// Used for the link shown on the add-new record row while that row is being edited.
    /// </summary>
    private string m_sInsertLinkText = "Insert";
    [Category("Appearance")]
    [Description("Specify text to display on Insert link button.")]
    [DefaultValue("Insert")]
    [Browsable(true)]
    public string InsertLinkText {
      get {
        return m_sInsertLinkText;
      }
      set {
        m_sInsertLinkText = value;
      }
    }

    private string m_sNewRecordLinkText = "New";
    [Description("Specify text to display on New link button.")]
    [Category("Appearance")]
    [DefaultValue("New")]
    [Browsable(true)]
    public string NewRecordLinkText {
      get {
        return m_sNewRecordLinkText;
      }
      set {
        m_sNewRecordLinkText = value;
      }
    }

    private string m_sUpdateLinkText = "Update";
    [Description("Specify text to display on Update link button.")]
    [DefaultValue("Update")]
    [Browsable(true)]
    [Category("Appearance")]
    public string UpdateLinkText {
      get {
        return m_sUpdateLinkText;
      }
      set {
        m_sUpdateLinkText = value;
      }
    }

    private string m_sCancelLinkText = "Cancel";
    [Browsable(true)]
    [Description("Specify text to display on Cancel link button.")]
    [DefaultValue("Cancel")]
    [Category("Appearance")]
    public string CancelLinkText {
      get {
        return m_sCancelLinkText;
      }
      set {
        m_sCancelLinkText = value;
      }
    }

    /// <summary>
    /// Image URLs default to string.Empty, which is the value CreateLinkButton compares against to
    /// choose a text link over an image link.
    /// </summary>
    private string m_sEditImageUrl = string.Empty;
    [Category("Appearance")]
    [Description("Specifies image Url for Edit link button.")]
    [UrlProperty]
    public string EditImageUrl {
      get {
        return m_sEditImageUrl;
      }
      set {
        m_sEditImageUrl = value;
      }
    }

    private string m_sDeleteImageUrl = string.Empty;
    [Category("Appearance")]
    [UrlProperty]
    [Description("Specifies image Url for Delete link button.")]
    public string DeleteImageUrl {
      get {
        return m_sDeleteImageUrl;
      }
      set {
        m_sDeleteImageUrl = value;
      }
    }

    private string m_sInsertImageUrl = string.Empty;
    [Category("Appearance")]
    [Description("Specifies image Url for Insert link button.")]
    [UrlProperty]
    public string InsertImageUrl {
      get {
        return m_sInsertImageUrl;
      }
      set {
        m_sInsertImageUrl = value;
      }
    }

    private string m_sNewRecordImageUrl = string.Empty;
    [Category("Appearance")]
    [UrlProperty]
    [Description("Specifies image Url for New link button.")]
    public string NewRecordImageUrl {
      get {
        return m_sNewRecordImageUrl;
      }
      set {
        m_sNewRecordImageUrl = value;
      }
    }
    
    private string m_sUpdateImageUrl = string.Empty;
    [UrlProperty]
    [Description("Specifies image Url for Update link button.")]
    [Category("Appearance")]
    public string UpdateImageUrl {
      get {
        return m_sUpdateImageUrl;
      }
      set {
        m_sUpdateImageUrl = value;
      }
    }
    
    private string m_sCancelImageUrl = string.Empty;
    [UrlProperty]
    [Description("Specifies image Url for Cancel link button.")]
    [Category("Appearance")]
    public string CancelImageUrl {
      get {
        return m_sCancelImageUrl;
      }
      set {
        m_sCancelImageUrl = value;
      }
    }

    /// <summary>
    /// When non-empty, this class is set on every anchor through HtmlGenericControlEx.SetClassName.
    /// When empty, no class is assigned.
    /// </summary>
    private string m_sLinkButtonCssClass = string.Empty;
    public string LinkButtonCssClass {
      get {
        return m_sLinkButtonCssClass;
      }
      set {
        m_sLinkButtonCssClass = value;
      }
    }

    private void AddSeparator() {
      this.Controls.Add(new LiteralControl(c_sLinkButtonsSeparator));
    }

    /// <summary>
    /// Maps a link type to its text, postback command and image URL. Insert sends the same command
    /// as Update, and NewRecord sends the same command as Edit, so on postback each pair takes the
    /// same path. A type with no case leaves all three values empty.
    /// </summary>
    private void CreateLinkByType(Syncfusion.Web.UI.WebControls.Grid.Grouping.CommandLinkType ltType, string sClientObjectId) {
      string sLinkText = string.Empty;
      string sLinkCommand = string.Empty;
      string sLinkImageUrl = string.Empty;
      switch (ltType) {
        case CommandLinkType.Edit:
          sLinkText = EditLinkText;
          sLinkCommand = c_sEditRecordClientFunction;
          sLinkImageUrl = EditImageUrl;
          break;
        case CommandLinkType.Delete:
          sLinkText = DeleteLinkText;
          sLinkCommand = c_sDeleteRecordClientFunction;
          sLinkImageUrl = DeleteImageUrl;
          break;
        case CommandLinkType.Cancel:
          sLinkText = CancelLinkText;
          sLinkCommand = c_sCancelEditClientFunction;
          sLinkImageUrl = CancelImageUrl;
          break;
        case CommandLinkType.Insert:
          sLinkText = InsertLinkText;
          sLinkCommand = c_sUpdateRecordClientFunction;
          sLinkImageUrl = InsertImageUrl;
          break;
        case CommandLinkType.Update:
          sLinkText = UpdateLinkText;
          sLinkCommand = c_sUpdateRecordClientFunction;
          sLinkImageUrl = UpdateImageUrl;
          break;
        case CommandLinkType.NewRecord:
          sLinkText = NewRecordLinkText;
          sLinkCommand = c_sEditRecordClientFunction;
          sLinkImageUrl = NewRecordImageUrl;
          break;
      }
      CreateLinkButton(sClientObjectId, sLinkText, sLinkCommand, sLinkImageUrl);
    }

    /// <summary>
    /// Builds one anchor and appends it to this control's children, so links appear in the order
    /// they are created.
    /// </summary>
    private void CreateLinkButton(string sClientObjectId, string sLinkText, string sLinkCommand, string sLinkImageUrl) {
      HtmlAnchor ha = new HtmlAnchor();

      // An empty image URL gives a text anchor. Otherwise the anchor wraps an img element with its
      // border style set to none.
      if (sLinkImageUrl == string.Empty) {
        ha.InnerText = sLinkText;
      }
      else {
        HtmlImage himg = new HtmlImage();
        himg.Src = sLinkImageUrl;
        ha.Controls.Add(himg);
        himg.Style.Add(HtmlTextWriterStyle.BorderStyle, "none");
      }

      if (LinkButtonCssClass != string.Empty) {
        HtmlGenericControlEx.SetClassName(ha, LinkButtonCssClass);
      } 

      // The href runs the page's postback script with this control as target and the command as
      // argument. A click therefore returns through IPostBackEventHandler.RaisePostBackEvent with
      // that same string. This line needs Page to be set when children are built.
      ha.HRef = string.Format("javascript:{0};", this.Page.ClientScript.GetPostBackEventReference(this, sLinkCommand));
      this.Controls.Add(ha);
    }

    /// <summary>
    /// Builds the children during Init instead of waiting for a later phase, so the links and the
    /// m_bShouldNotRender decision exist early in the page lifecycle.
    /// </summary>
    protected override void OnInit(EventArgs e) {
      base.OnInit(e);
      EnsureChildControls();
    }

    protected override void CreateChildControls() {
      base.CreateChildControls();

      // Climbs the parent chain to the nearest ancestor whose exact runtime type is
      // GridCellTemplated. Subclasses do not match because the test compares GetType() rather than
      // using "is".
      Control parent = this;
      while ( (parent != null) && ( parent.GetType() != typeof(GridCellTemplated) ) ) {
        parent = parent.Parent;
      }

      // Applies only when no cell ancestor was found and the control is sited in a NestedContainer
      // owned by a GridGroupingControl. The loop scans the grid's columns for an ItemTemplate held
      // as a FileLevelPageControlBuilder whose text contains the name GridRowEditUpdateLink at an
      // index above zero and which has no built objects. A match sets parent to this, so the error
      // below is skipped and links are built without a cell.
      if ( ( parent == null ) && ( Site != null ) && (Site.Container is NestedContainer) && ( (( NestedContainer ) (Site.Container)).Owner is GridGroupingControl ) ) {
        GridGroupingControl ggc = ( (( NestedContainer ) (Site.Container)).Owner as GridGroupingControl );
        foreach (GridColumnDescriptor colDesc  in  ggc.TableDescriptor.Columns) {
          if ( ( colDesc.ItemTemplate != null ) && ( colDesc.ItemTemplate is FileLevelPageControlBuilder ) ) {
            FileLevelPageControlBuilder control = ( colDesc.ItemTemplate as FileLevelPageControlBuilder );
            if ( (control.Text.IndexOf("GridRowEditUpdateLink") > 0) && (control.BuiltObjects.Count == 0))  {
              parent = this;
              break;
            }
          }
        }
      }

      // With no usable parent, adds a label carrying the message and then throws it. Width and
      // height default to 284 by 60 pixels only if the page has not set them.
      if (parent == null) {
        string message = "An unhandled exception has occurred. To successfully complete the operation please create new unbound column in GridGroupingControl and place GridRowEditUpdateLink control into ItemTemplate of this column.";
        Label theControl = new Label();
        theControl.Text = message;
        theControl.BackColor = Color.FromKnownColor(KnownColor.Control);
        theControl.Style.Add(HtmlTextWriterStyle.TextAlign, "center");
        if (this.Width == Unit.Empty) {
          this.Width = Unit.Pixel(284);
        }
        if (this.Height == Unit.Empty) {
          this.Height = Unit.Pixel(60);
        }
        theControl.Width = Unit.Percentage(100);
        theControl.Height = Unit.Percentage(100);

        this.Controls.Add(theControl);
        throw new Exception(message);
      }
      
      GridGroupingControl grid = null;
      GridCellTemplated gridCellTemplated = null;
      string sClientObjectId = string.Empty;

      // Inside a cell, the hosting column is forced read-only and excluded from grouping, and the
      // grid and client id are taken from the cell. On the design-container path, grid and the
      // cell stay null and sClientObjectId stays empty.
      if (parent is GridCellTemplated) {
        gridCellTemplated = parent as GridCellTemplated;
        gridCellTemplated.ColumnDescriptor.ReadOnly = true;
        gridCellTemplated.ColumnDescriptor.AllowGroupByColumn = false;
        grid = gridCellTemplated.GridControl;
        sClientObjectId = gridCellTemplated.ClientObjectId;
      }

      // A row without a record gets no links. Render then outputs only the separator.
      if ( ( grid != null ) && ( gridCellTemplated != null ) && ( gridCellTemplated.Row.Record == null ) ) {
        m_bShouldNotRender = true;
        return;
      }

      // For the current row in edit mode, the first link is Update for an existing record or
      // Insert for the add-new row, followed by Cancel. A separator follows each link.
      if ( (grid != null) && (gridCellTemplated != null) && grid.IsEditing && gridCellTemplated.CurrentRow ) {
        if ( !gridCellTemplated.IsAddNewRecordRow ) {
          CreateLinkByType(CommandLinkType.Update, sClientObjectId);      
        }
        else {
          CreateLinkByType(CommandLinkType.Insert, sClientObjectId);      
        }
        AddSeparator();
        CreateLinkByType(CommandLinkType.Cancel, sClientObjectId);
        AddSeparator();
      }
      else {
        // Outside edit mode, normal rows and the no-cell case get Edit and Delete as allowed. The
        // separator after Edit is added even when ShowEditLink is false. The add-new row gets a
        // single New link.
        if ( (gridCellTemplated == null) || (! gridCellTemplated.IsAddNewRecordRow ) ) {
          if (ShowEditLink) {
            CreateLinkByType(CommandLinkType.Edit, sClientObjectId);
          }
          AddSeparator();

          if (ShowDeleteLink) {
            CreateLinkByType(CommandLinkType.Delete, sClientObjectId);      
            AddSeparator();
          }
        }
        else {
          CreateLinkByType(CommandLinkType.NewRecord, sClientObjectId);
          AddSeparator();
        }
      }
    }
    
    /// <summary>
    /// When the row has no record, writes just the separator and skips the base rendering of the
    /// tag and its children.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
      if ( m_bShouldNotRender == true ) {
        writer.Write(c_sLinkButtonsSeparator);
        return;
      }
      base.Render(writer);
    }

    /// <summary>
    /// A static key under which the Click handlers are stored in each instance's own Events list.
    /// </summary>
    private static readonly object EventClick = new object();
    public event EventHandler<GridRowEditUpdateEventArgs> Click {
      add { Events.AddHandler(EventClick, value); }
      remove { Events.RemoveHandler(EventClick, value); }
    }

    /// <summary>
    /// Looks up the handlers stored under EventClick and calls them only if at least one is
    /// attached.
    /// </summary>
    void OnClick(GridRowEditUpdateEventArgs args) {
      EventHandler<GridRowEditUpdateEventArgs> theClickHandler = Events[EventClick] as EventHandler<GridRowEditUpdateEventArgs>;
      if (theClickHandler != null) {
        theClickHandler(this, args); 
      }
    }

    #region IPostBackEventHandler Members
    /// <summary>
    /// Finds the enclosing cell the same way CreateChildControls does. If there is none, or the
    /// argument matches no case, nothing happens. Each case raises Click first and then acts on the
    /// grid's current table, so handlers see the state from before the edit begins, commits or is
    /// cancelled. The event's row is the cell's parent cast to GridRow, and its record is the
    /// cell's DataItem cast to Record.
    /// </summary>
    protected virtual void RaisePostBackEvent(string eventArgument) {
      Control control = this;
      while ( (control != null) && ( control.GetType() != typeof(GridCellTemplated)) ) {
        control = control.Parent;
      }

      if ( control != null ) {
        GridGroupingControl gr = ( ( GridCellTemplated ) (control) ).grid;       
        switch (eventArgument) { 
          case c_sEditRecordClientFunction:
              // Reached from both the Edit and New links, and the event always reports Edit.
              OnClick ( new GridRowEditUpdateEventArgs ( CommandLinkType.Edit.ToString(), (GridRow)control.Parent, (Syncfusion.Grouping.Record)((IDataItemContainer)control).DataItem ) );
              gr.CurrentTable.BeginEdit();
              break;
          case c_sDeleteRecordClientFunction:
              OnClick ( new GridRowEditUpdateEventArgs ( CommandLinkType.Delete.ToString(), (GridRow)control.Parent, (Syncfusion.Grouping.Record)((IDataItemContainer)control).DataItem ) );
              // Click has already fired before this check, so it fires even when there is no
              // current record to delete. The record manager's DeleteCurrentRecord is used only
              // when a manager exists and the grid has a DataSourceID. In every other case the
              // record deletes itself.
              if (gr.CurrentTable.CurrentRecord != null) {
                if (gr.CurrentTable.CurrentRecordManager != null) {
                  if (!string.IsNullOrEmpty(gr.DataSourceID)) {
                    gr.CurrentTable.CurrentRecordManager.DeleteCurrentRecord();
                  } else {
                    gr.CurrentTable.CurrentRecord.Delete();
                  }
                } else {
                  gr.CurrentTable.CurrentRecord.Delete();
                }
              }
              break;
          // Reached from both the Update and Insert links, and the event always reports Update
          // before EndEdit commits.
          case c_sUpdateRecordClientFunction:
              OnClick(new GridRowEditUpdateEventArgs(CommandLinkType.Update.ToString(), (GridRow)control.Parent, (Syncfusion.Grouping.Record)((IDataItemContainer)control).DataItem));
              gr.CurrentTable.EndEdit();
              break;
          // Raises Click with Cancel, then CancelEdit abandons the pending changes on the current
          // table.
          case c_sCancelEditClientFunction:              
              OnClick ( new GridRowEditUpdateEventArgs ( CommandLinkType.Cancel.ToString(), (GridRow)control.Parent, (Syncfusion.Grouping.Record)((IDataItemContainer)control).DataItem ) );
              gr.CurrentTable.CancelEdit();
              break;
        }
      }

    }

    /// <summary>
    /// The explicit interface member forwards to the protected virtual method, so subclasses can
    /// override postback handling.
    /// </summary>
    void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
      RaisePostBackEvent(eventArgument);
    }
    #endregion
    
  }

  /// <summary>
  /// Read-only data passed to Click. CommandLinkType holds the enum member name as a string, such
  /// as "Delete".
  /// </summary>
  public class GridRowEditUpdateEventArgs : EventArgs {
    private string _commandLinkType;
    private GridRow _currentRow;
    private Syncfusion.Grouping.Record _currentRecord;

    public string CommandLinkType {
      get {
        return _commandLinkType;
      }
    }
    public GridRow CurrentGridRow {
      get {
        return _currentRow;
      }
    }
    public Syncfusion.Grouping.Record CurrentRecord {
      get {
        return _currentRecord;
      }
    }

    public GridRowEditUpdateEventArgs(string commandLinkType, GridRow currentRow, Syncfusion.Grouping.Record currentRecord) {
      _commandLinkType = commandLinkType;
      _currentRecord = currentRecord;
      _currentRow = currentRow;
    }
  }

  /// <summary>
  /// A pager item that renders First, Previous, Next and Last controls. The paging window is
  /// recorded on each PopulateGridPagers call.
  /// </summary>
  public class NextPreviousGridPagerItem : GridPagerItem {
    private int _startRowIndex;
    private int _maximumRows;
    private int _totalRowCount;

    public NextPreviousGridPagerItem() {
    }

    #region gridview backend stuff

    /// <summary>
    /// Next and Last are enabled while the window ends before the total. For example, start 10 with
    /// 10 rows of 30 gives 20 &lt; 30, so they are enabled. Start 20 gives 30 &lt; 30, which is
    /// false.
    /// </summary>
    private bool EnableNextPage {
      get {
        return ((_startRowIndex + _maximumRows) < _totalRowCount);
      }
    }

    /// <summary>
    /// First and Previous are enabled whenever the window does not begin at row 0.
    /// </summary>
    private bool EnablePreviousPage {
      get {
        return (_startRowIndex > 0);
      }
    }
    #endregion

    #region custom properties

    /// <summary>
    /// Each string setting reads as empty when unset. The setter writes ViewState and calls
    /// OnItemChanged only when the new value differs from the current one.
    /// </summary>
    public string FirstPageImageUrl {
      get {
        object obj = ViewState["FirstPageImageUrl"];
        if (obj == null) {
          return string.Empty;
        }
        return (string)obj;
      }
      set {
        if (value != FirstPageImageUrl) {
          ViewState["FirstPageImageUrl"] = value;
          OnItemChanged();
        }
      }
    }

    public string FirstPageText {
      get {
        object obj = ViewState["FirstPageText"];
        if (obj == null) {
          return string.Empty; 
        }
        return (string)obj;
      }
      set {
        if (value != FirstPageText) {
          ViewState["FirstPageText"] = value;
          OnItemChanged();
        }
      }
    }

    public string LastPageImageUrl {
      get {
        object obj = ViewState["LastPageImageUrl"];
        if (obj == null) {
          return string.Empty;
        }
        return (string)obj;
      }
      set {
        if (value != LastPageImageUrl) {
          ViewState["LastPageImageUrl"] = value;
          OnItemChanged();
        }
      }
    }

    public string LastPageText {
      get {
        object obj = ViewState["LastPageText"];
        if (obj == null) {
          return string.Empty;
        }
        return (string)obj;
      }
      set {
        if (value != LastPageText) {
          ViewState["LastPageText"] = value;
          OnItemChanged();
        }
      }
    }

    public string NextPageImageUrl {
      get {
        object obj = ViewState["NextPageImageUrl"];
        if (obj == null) {
          return string.Empty;
        }
        return (string)obj;
      }
      set {
        if (value != NextPageImageUrl) {
          ViewState["NextPageImageUrl"] = value;
          OnItemChanged();
        }
      }
    }

    public string NextPageText {
      get {
        object obj = ViewState["NextPageText"];
        if (obj == null) {
          return string.Empty;
        }
        return (string)obj;
      }
      set {
        if (value != NextPageText) {
          ViewState["NextPageText"] = value;
          OnItemChanged();
        }
      }
    }

    public string PreviousPageImageUrl {
      get {
        object obj = ViewState["PreviousPageImageUrl"];
        if (obj == null) {
          return string.Empty;
        }
        return (string)obj;
      }
      set {
        if (value != PreviousPageImageUrl) {
          ViewState["PreviousPageImageUrl"] = value;
          OnItemChanged();
        }
      }
    }

    public string PreviousPageText {
      get {
        object obj = ViewState["PreviousPageText"];
        if (obj == null) {
          return string.Empty;
        }
        return (string)obj;
      }
      set {
        if (value != PreviousPageText) {
          ViewState["PreviousPageText"] = value;
          OnItemChanged();
        }
      }
    }

    /// <summary>
    /// Each Show flag reads false when unset, so no button appears until it is turned on.
    /// </summary>
    public bool ShowFirstPageButton {
      get {
        object obj = ViewState["ShowFirstPageButton"];
        return ((obj != null) && (bool)obj);
      }
      set {
        if (value != ShowFirstPageButton) {
          ViewState["ShowFirstPageButton"] = value;
          OnItemChanged();
        }
      }
    }

    public bool ShowLastPageButton {
      get {
        object obj = ViewState["ShowLastPageButton"];
        return ((obj != null) && (bool)obj);
      }
      set {
        if (value != ShowLastPageButton) {
          ViewState["ShowLastPageButton"] = value;
          OnItemChanged();
        }
      }
    }

    public bool ShowNextPageButton {
      get {
        object obj = ViewState["ShowNextPageButton"];
        return ((obj != null) && (bool)obj);
      }
      set {
        if (value != ShowNextPageButton) {
          ViewState["ShowNextPageButton"] = value;
          OnItemChanged();
        }
      }
    }

    public bool ShowPreviousPageButton {
      get {
        object obj = ViewState["ShowPreviousPageButton"];
        return ((obj != null) && (bool)obj);
      }
      set {
        if (value != ShowPreviousPageButton) {
          ViewState["ShowPreviousPageButton"] = value;
          OnItemChanged();
        }
      }
    }

    /// <summary>
    /// Defaults to Link. The setter rejects integer values outside 0 to 2, the range of the Button,
    /// Image and Link members.
    /// </summary>
    public ButtonType ButtonType {
      get {
        object obj = ViewState["ButtonType"];
        if (obj == null) {
          return ButtonType.Link;
        }
        return (ButtonType)obj;
      }
      set {
        if (((int)value < 0) || ((int)value > 2)) {
          throw new ArgumentOutOfRangeException("value");
        }
        if (value != ButtonType) {
          ViewState["ButtonType"] = value;
          OnItemChanged();
        }
      }
    }
    #endregion

    /// <summary>
    /// Copies every setting onto other, which must be a NextPreviousGridPagerItem or the cast
    /// throws. Each copy goes through the property setter, so other raises OnItemChanged once for
    /// every value that differs.
    /// </summary>
    protected override void InitializeOn(GridPagerItem other) {
      ((NextPreviousGridPagerItem)other).FirstPageImageUrl = FirstPageImageUrl;
      ((NextPreviousGridPagerItem)other).FirstPageText = FirstPageText;
      ((NextPreviousGridPagerItem)other).LastPageImageUrl = LastPageImageUrl;
      ((NextPreviousGridPagerItem)other).LastPageText = LastPageText;
      ((NextPreviousGridPagerItem)other).NextPageImageUrl = NextPageImageUrl;
      ((NextPreviousGridPagerItem)other).NextPageText = NextPageText;
      ((NextPreviousGridPagerItem)other).PreviousPageImageUrl = PreviousPageImageUrl;
      ((NextPreviousGridPagerItem)other).PreviousPageText = PreviousPageText;
      ((NextPreviousGridPagerItem)other).ShowFirstPageButton = ShowFirstPageButton;
      ((NextPreviousGridPagerItem)other).ShowLastPageButton = ShowLastPageButton;
      ((NextPreviousGridPagerItem)other).ShowNextPageButton = ShowNextPageButton;
      ((NextPreviousGridPagerItem)other).ShowPreviousPageButton = ShowPreviousPageButton;
      ((NextPreviousGridPagerItem)other).ButtonType = ButtonType;
      base.InitializeOn(other);
    }

    /// <summary>
    /// Returns a new NextPreviousGridPagerItem with default settings.
    /// </summary>
    protected override GridPagerItem CreatePagerItem() {
      return new NextPreviousGridPagerItem();
    }

    /// <summary>
    /// Turns the command name into a new start row index and passes it to Pager with the current
    /// page size. It reads _startRowIndex and _totalRowCount from the last PopulateGridPagers call,
    /// so that call must come first. Unknown command names are ignored.
    /// </summary>
    public override void HandleEvent(CommandEventArgs args) {
      if (args.CommandName == "Prev") {
        // Example: start 5 with page size 10 gives -5, which is clamped to 0.
        int newStartRowIndex = _startRowIndex - Pager.PageSize;
        if (newStartRowIndex < 0) {
          newStartRowIndex = 0;
        }
        Pager.SetPagingParameters(newStartRowIndex, Pager.PageSize, true);
      }
      else if (args.CommandName == "Next") {
        // Example: start 20 with page size 10 and 25 rows gives 30. That exceeds 25, so the index
        // becomes 25 - 10 = 15.
        int newStartRowIndex = _startRowIndex + Pager.PageSize;
        if (newStartRowIndex > _totalRowCount) {
          newStartRowIndex = _totalRowCount - Pager.PageSize;
        }
        Pager.SetPagingParameters(newStartRowIndex, Pager.PageSize, true);
      }
      else if (args.CommandName == "First") {
        int newStartRowIndex = 0;
        Pager.SetPagingParameters(newStartRowIndex, Pager.PageSize, true);
      }
      else if (args.CommandName == "Last") {
        int newStartRowIndex;
        // Starts the last page at the final partial page when there is one. Example: 25 rows with
        // page size 10 gives a remainder of 5 and a start of 20. 30 rows gives a remainder of 0
        // and a start of 30 - 10 = 20.
        int lastPageRows = _totalRowCount % Pager.PageSize;
        if (lastPageRows == 0) {
          newStartRowIndex = _totalRowCount - Pager.PageSize;
        }
        else {
          newStartRowIndex = _totalRowCount - lastPageRows;
        }
        Pager.SetPagingParameters(newStartRowIndex, Pager.PageSize, true);
      }
    }

    /// <summary>
    /// Stores the window first, because the enable checks used while building the controls read
    /// these fields.
    /// </summary>
    public override void PopulateGridPagers(GridPagerItemContainer container, int startRowIndex, int maximumRows, int totalRowCount, int fieldIndex) {
      _startRowIndex = startRowIndex;
      _maximumRows = maximumRows;
      _totalRowCount = totalRowCount;
      CreateGridPagers(container, fieldIndex);
    }

    /// <summary>
    /// Adds the controls in First, Previous, Next, Last order, each followed by a non-breaking
    /// space. First uses the same enable rule as Previous, and Last uses the same rule as Next.
    /// </summary>
    private void CreateGridPagers(GridPagerItemContainer container, int fieldIndex) {
      if (this.ShowFirstPageButton) {
        container.Controls.Add(CreateControl("First", FirstPageText, fieldIndex, FirstPageImageUrl, EnablePreviousPage));
        container.Controls.Add(new LiteralControl("&nbsp;"));
      }      
      if (this.ShowPreviousPageButton) {
        container.Controls.Add(CreateControl("Prev", PreviousPageText, fieldIndex, PreviousPageImageUrl, EnablePreviousPage));
        container.Controls.Add(new LiteralControl("&nbsp;"));
      }      
      if (this.ShowNextPageButton) {
        container.Controls.Add(CreateControl("Next", NextPageText, fieldIndex, NextPageImageUrl, EnableNextPage));
        container.Controls.Add(new LiteralControl("&nbsp;"));
      }
      if (this.ShowLastPageButton) {
        container.Controls.Add(CreateControl("Last", LastPageText, fieldIndex, LastPageImageUrl, EnableNextPage));
        container.Controls.Add(new LiteralControl("&nbsp;"));
      }
    }

    /// <summary>
    /// A disabled entry is always a plain Label with the disabled skin class, whatever ButtonType
    /// is, so it carries no command.
    /// </summary>
    private Control CreateControl(string commandName, string text, int fieldIndex, string imageUrl, bool enabled) {
      IButtonControl button;

      if (!enabled) {
        Label label = new Label();
        label.Text = text;
        label.CssClass = PagerConstants.NextPrevItemDisabledSkin;
        return label;
      }
      switch (ButtonType) {
        case ButtonType.Button:
          button = new Button();
          ((Button)button).Enabled = enabled;
          ((Button)button).CssClass = PagerConstants.NextPrevItemSkin;
          break;
        // An image button shows imageUrl, and its alternate text is the HTML-decoded form of the
        // text.
        case ButtonType.Image:
          button = new ImageButton();
          ((ImageButton)button).Enabled = enabled;
          ((ImageButton)button).ImageUrl = imageUrl;
          ((ImageButton)button).AlternateText = HttpUtility.HtmlDecode(text);
          ((ImageButton)button).CssClass = PagerConstants.NextPrevItemSkin;
          break;
        default:
          button = new LinkButton();
          ((LinkButton)button).Enabled = enabled;
          ((LinkButton)button).CssClass = PagerConstants.NextPrevItemSkin;
          break;
      }
      // The command name is the string HandleEvent compares. The argument is fieldIndex formatted
      // with the invariant culture.
      button.Text = text;
      button.CommandName = commandName;
      button.CommandArgument = fieldIndex.ToString(CultureInfo.InvariantCulture);
      return button as Control;
    }
  }
}
