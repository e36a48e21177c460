// Client type of FilterBox (a filter text box in the grid's filter bar), created by the ASP.NET AJAX
// descriptor "Syncfusion.Web.UI.WebControls.Grid.ClientScripts.FilterBox" with the properties
// activeFilteringMode, columnName, parentId (grid ClientID), contextMenuId and appendedText.
// It sends {"SourceType":"FilterText","FilterString":text,"FilterType":type,"ColumnName":column}
// to the grid (ProcessJSONClientEvent): while typing with FilterType "ActiveFilter" in active
// filtering mode, otherwise on Enter or when an operator is chosen from the filter menu
// (whose items call window.sfEGridfilterTextCellFnCall(item)).

Type.registerNamespace("Syncfusion.Web.UI.WebControls.Grid.ClientScripts");

Syncfusion.Web.UI.WebControls.Grid.ClientScripts.FilterBox = function (element) {
	Syncfusion.Web.UI.WebControls.Grid.ClientScripts.FilterBox.initializeBase(this, [element]);
	this._activeFilteringMode = false;
	this._columnName = "";
	this._parentId = "";
	this._contextMenuId = "";
	this._appendedText = "";
	this._filterType = "Equals";
	this._timer = null;
	this._handlers = null;
};

Syncfusion.Web.UI.WebControls.Grid.ClientScripts.FilterBox.prototype = {
	initialize: function () {
		Syncfusion.Web.UI.WebControls.Grid.ClientScripts.FilterBox.callBaseMethod(this, "initialize");
		var box = this.get_textBox(), image = this.get_element().getElementsByTagName("img")[0];
		if (box != null) {
			if (this._appendedText) box.value = this._appendedText;
			this._handlers = { keydown: Function.createDelegate(this, this._onKeyDown), keyup: Function.createDelegate(this, this._onKeyUp) };
			$addHandlers(box, this._handlers);
		}
		if (image != null) {
			this._image = image;
			this._imageClick = Function.createDelegate(this, this._onImageClick);
			$addHandler(image, "click", this._imageClick);
		}
	},

	dispose: function () {
		var box = this.get_textBox();
		if (box != null && this._handlers) $clearHandlers(box);
		if (this._image && this._imageClick) $removeHandler(this._image, "click", this._imageClick);
		Syncfusion.Web.UI.WebControls.Grid.ClientScripts.FilterBox.callBaseMethod(this, "dispose");
	},

	get_textBox: function () { return this.get_element().getElementsByTagName("input")[0] || null; },

	get_activeFilteringMode: function () { return this._activeFilteringMode; },
	set_activeFilteringMode: function (value) { this._activeFilteringMode = value; },
	get_columnName: function () { return this._columnName; },
	set_columnName: function (value) { this._columnName = value; },
	get_parentId: function () { return this._parentId; },
	set_parentId: function (value) { this._parentId = value; },
	get_contextMenuId: function () { return this._contextMenuId; },
	set_contextMenuId: function (value) { this._contextMenuId = value; },
	get_appendedText: function () { return this._appendedText; },
	set_appendedText: function (value) { this._appendedText = value; },

	// Sends the box's text with the given filter type to the grid.
	applyFilter: function (filterType) {
		var grid = window.__sfControlCollection ? window.__sfControlCollection.Get(this._parentId) : null, box = this.get_textBox();
		if (grid == null || box == null) return;
		grid.Send(Sys.Serialization.JavaScriptSerializer.serialize({
			SourceType: "FilterText", FilterString: box.value, FilterType: filterType, ColumnName: this._columnName }));
	},

	_onKeyDown: function (e) {
		if (e.keyCode == 13) {
			e.preventDefault();
			this.applyFilter(this._activeFilteringMode ? "ActiveFilter" : this._filterType);
		}
	},

	_onKeyUp: function (e) {
		if (!this._activeFilteringMode || e.keyCode == 13) return;
		var self = this;
		if (this._timer) window.clearTimeout(this._timer);
		this._timer = window.setTimeout(function () { self._timer = null; self.applyFilter("ActiveFilter"); }, 500);
	},

	// The filter image opens the grid's filter menu (the Menu "<grid>InnerMenu").
	_onImageClick: function (e) {
		window.sfEGridActiveFilterBox = this;
		var menu = window[this._contextMenuId] || $find(this._contextMenuId);
		if (menu && menu.Show) { menu.Show(e.clientX, e.clientY); return; }
		var el = $get(this._contextMenuId) || $get(this._parentId + "InnerMenu");
		if (el != null) {
			el.style.position = "absolute";
			el.style.left = (e.clientX + (document.documentElement.scrollLeft || document.body.scrollLeft)) + "px";
			el.style.top = (e.clientY + (document.documentElement.scrollTop || document.body.scrollTop)) + "px";
			el.style.visibility = "visible";
			el.style.display = "block";
		}
	}
};

Syncfusion.Web.UI.WebControls.Grid.ClientScripts.FilterBox.registerClass("Syncfusion.Web.UI.WebControls.Grid.ClientScripts.FilterBox", Sys.UI.Control);

// A filter menu item was chosen: its text is one of FilterBoxConstants.ComparerList ("NoFilter",
// "Equals", ..., "Match"); the box that opened the menu filters with it.
window.sfEGridfilterTextCellFnCall = function (item) {
	var fb = window.sfEGridActiveFilterBox, type = item ? (item.innerText || item.textContent || item.text || item.Text || "") : "";
	type = String(type).replace(/^\s+|\s+$/g, "");
	if (fb == null || type == "") return;
	fb._filterType = type;
	fb.applyFilter(type);
};

if (typeof (Sys) !== "undefined") Sys.Application.notifyScriptLoaded();
