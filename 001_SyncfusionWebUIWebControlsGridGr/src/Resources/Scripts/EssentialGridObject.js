// Client half of GridGroupingControl: the grid object that the start-up script creates
// ("new SF_EssentialGridObject(ClientID, UniqueID, enableCallbacks)", then the property lines of
// CreatePropertyInitingStartupScript), the control collection the script names, and the two
// functions that apply the server's element lists (initializeCollection, initializeStyles).
// Every user action ends in Send: a postback (__doPostBack with the grid's UniqueID) or, with
// callbacks on, WebForm_DoCallback; the argument is "TYPE:SOURCE:ELEMENT:ARG" (see PostBack) or JSON.

if (!window.__sfControlCollection) {
	window.__sfControlCollection = {
		items: {},
		Add: function (obj) { this.items[obj.id] = obj; },
		Get: function (id) { return this.items.hasOwnProperty(id) ? this.items[id] : null; }
	};
}
var __EssentialGridCollection = window.__sfControlCollection;

// Finds the grid object that owns an element: the nearest ancestor whose id is a grid's ClientID.
function EG_FindGrid(el) {
	for (; el != null && el.nodeType == 1; el = el.parentNode) {
		var g = el.id ? window.__sfControlCollection.Get(el.id) : null;
		if (g != null && g.PostBack) return g;
	}
	return null;
}

function EG_Target(e) {
	e = e || window.event;
	return e.target || e.srcElement;
}

// Nearest ancestor (or the element itself) for which test returns true.
function EG_Up(el, test) {
	for (; el != null && el.nodeType == 1; el = el.parentNode)
		if (test(el)) return el;
	return null;
}

function EG_Cancel(e) {
	e = e || window.event;
	if (e.stopPropagation) e.stopPropagation();
	e.cancelBubble = true;
}

// Sets the attributes and event handlers the server listed per element id.
function initializeCollection(objects, attributes, events) {
	var id, name, el, list;
	for (id in attributes) {
		el = document.getElementById(id);
		if (el == null) continue;
		for (name in attributes[id]) {
			el.setAttribute(name, attributes[id][name]);
			if (name == "value") el.value = attributes[id][name];
			if (name == "disabled") el.disabled = true;
		}
	}
	for (id in events) {
		el = document.getElementById(id);
		if (el == null) continue;
		for (name in events[id]) {
			list = events[id][name];
			el[name.toLowerCase()] = new Function("event", typeof list == "string" ? list : list.join(";"));
		}
	}
}

// Applies the server's inline styles per element id. Names come as CSS names ("border-width",
// "-moz-user-select") or as HtmlTextWriterStyle names ("Position", "ZIndex").
function initializeStyles(stobjects, styles) {
	for (var id in styles) {
		var el = document.getElementById(id);
		if (el == null) continue;
		for (var name in styles[id]) {
			var value = String(styles[id][name]);
			var prop = name.charAt(0) == "-" ? name : name.charAt(0).toLowerCase() + name.substring(1);
			prop = prop.replace(/-([a-z])/g, function (m, c) { return c.toUpperCase(); });
			if (prop == "zIndex") value = String(parseInt(value, 10));
			else if (/^(width|height|top|left)$/.test(prop) && /^\d+$/.test(value)) value += "px";
			try { el.style[prop] = value; } catch (ex) { }
		}
	}
}

function SF_EssentialGridObject(id, uniqueId, enableCallbacks) {
	this.id = id;
	this.uniqueId = uniqueId;
	this.enableCallbacks = enableCallbacks === true;
	this.BeforePostback = "";
	this.showGroupDropArea = true;
	this.postBackOnFocusedChanged = false;
	this.postBackOnRowDblClick = true;
	this.readOnly = false;
	this.preventEnterKey = false;
	this.confirmDelete = true;
	this.m_bClientSideResizing = true;
	this.cssPrefix = "";
	this.hoverColor = "";
	this.selectionMode = "none";
	this.selectedRows = [];
	this.gridTables = {};
	this.gridState = "";
	this.hasFocus = false;
	window.__sfControlCollection.Add(this);
}

SF_EssentialGridObject.prototype = {
	Element: function () { return document.getElementById(this.id); },

	// The hidden inputs written by CreateHiddenControls ("<ClientID>CurrentRow" ...).
	Field: function (name) { return document.getElementById(this.id + name); },

	// A client hook named in an attribute of the grid element (ClientOnRecordClick ...).
	Hook: function (attr) {
		var el = this.Element(), name = el ? el.getAttribute(attr) : null, f = null;
		if (!name) return null;
		f = window[name];
		if (typeof f != "function") { try { f = (0, eval)(name); } catch (ex) { f = null; } }
		return typeof f == "function" ? f : null;
	},

	// Builds the argument RaisePostBackEvent/ParseEventArgument reads: exactly four ':'-separated
	// tokens; a ':' inside ELEMENT is doubled, a ':' inside ARG becomes \x1B. ELEMENT must not be empty.
	PostBack: function (type, source, element, arg) {
		element = element == null || element === "" ? "x" : String(element);
		arg = arg == null ? "" : String(arg);
		this.Send(type + ":" + source + ":" + element.replace(/:/g, "::") + ":" + arg.replace(/:/g, "\x1B"));
	},

	Send: function (arg) {
		if (this.BeforePostback) {
			try { if ((0, eval)(this.BeforePostback) === false) return; } catch (ex) { }
		}
		if (this.enableCallbacks && typeof WebForm_DoCallback == "function") {
			var self = this;
			if (typeof WebForm_InitCallback == "function") {
				// Re-read the form so the hidden fields changed since load go with the callback.
				__theFormPostData = "";
				__theFormPostCollection = [];
				WebForm_InitCallback();
			}
			WebForm_DoCallback(this.uniqueId, arg, function (result) { self.OnCallbackResult(result); }, null,
				function (message) { window.alert(message); }, true);
		}
		else {
			__doPostBack(this.uniqueId, arg);
		}
	},

	// A callback answers {"html": the grid's markup, "script": its property script}.
	OnCallbackResult: function (result) {
		var r;
		try { r = JSON.parse(result); } catch (ex) { r = { html: result, script: "" }; }
		var el = this.Element();
		if (el != null && r.html) {
			// The answer's script creates the filter boxes' AJAX components again.
			if (typeof Sys != "undefined" && Sys.Application && Sys.Application.disposeElement) Sys.Application.disposeElement(el, false);
			var box = document.createElement("div");
			box.innerHTML = r.html;
			while (box.firstChild) el.parentNode.insertBefore(box.firstChild, el);
			el.parentNode.removeChild(el);
		}
		// The property script sets only what differs from the defaults, so start from them again.
		SF_EssentialGridObject.call(this, this.id, this.uniqueId, this.enableCallbacks);
		if (r.script) (0, eval)(r.script);
	},

	Init: function () {
		if (typeof filterUrl != "undefined") this.filterUrl = filterUrl;
		if (this.RemoveFilterDialog) {
			var w = document.getElementById(this.id + "_FilterDialog");
			if (w != null) w.parentNode.removeChild(w);
		}
		if (!this.selectedRows) this.selectedRows = [];
	},

	InitializeSelection: function () {
		for (var i = 0; i < this.selectedRows.length; i++)
			this.MarkRow(document.getElementById(this.selectedRows[i]), true);
	},

	SetFocusOnLoad: function () {
		var t = document.getElementById(this.id + "~OT~");
		if (t != null && t.focus) { try { t.focus(); } catch (ex) { } }
	},

	// The GridTable (EssentialGridTableObject.js) of the table that holds a row.
	TableOf: function (el) {
		var t = EG_Up(el, function (n) { return n.getAttribute("tdid") != null; });
		return t ? this.gridTables[t.getAttribute("tdid")] || null : null;
	},

	CurrentRow: function () {
		var input = this.Field("CurrentRow");
		return input && input.value ? document.getElementById(input.value) : null;
	},

	// Makes a row current: writes <id>CurrentRow, moves the indicator, updates the selection and,
	// when postBack is set and the server asked for it, posts MOVETO.
	MoveTo: function (tr, shift, ctrl, postBack) {
		if (tr == null) return;
		var old = this.CurrentRow(), input = this.Field("CurrentRow");
		if (input) input.value = tr.id;
		if (this.imgIndicator) {
			this.SetRowImage(old, this.imgDummy);
			this.SetRowImage(tr, this.imgIndicator);
		}
		if (this.selectionMode != "none") this.Select(tr, shift, ctrl);
		if (postBack && (this.postBackOnFocusedChanged || this.gridState == "Edit") && (old == null || old.id != tr.id))
			this.PostBack("MOVETO", "R", tr.id, "");
	},

	// The indicator sits in the row header cell, the first cell of a row of a table with row headers.
	SetRowImage: function (tr, src) {
		if (tr == null || !src || !tr.cells || tr.cells.length == 0) return;
		var t = this.TableOf(tr);
		if (t == null || !t.showRowHeader) return;
		var img = tr.cells[0].getElementsByTagName("img")[0];
		if (img) img.src = src;
	},

	// Keeps selectedRows and the hidden fields LoadRowStates reads: UnSelectedRows "*" clears the
	// server's selection, SelectedRows lists the selected row ids separated by ';'.
	Select: function (tr, shift, ctrl) {
		var i, pos = -1, multi = this.selectionMode == "multisimple" || (this.selectionMode == "multiextended" && (ctrl || shift));
		for (i = 0; i < this.selectedRows.length; i++) if (this.selectedRows[i] == tr.id) pos = i;
		if (!multi) {
			for (i = 0; i < this.selectedRows.length; i++)
				if (this.selectedRows[i] != tr.id) this.MarkRow(document.getElementById(this.selectedRows[i]), false);
			this.selectedRows = [tr.id];
			this.MarkRow(tr, true);
		}
		else if (pos >= 0) {
			this.selectedRows.splice(pos, 1);
			this.MarkRow(tr, false);
		}
		else {
			this.selectedRows.push(tr.id);
			this.MarkRow(tr, true);
		}
		var sel = this.Field("SelectedRows"), unsel = this.Field("UnSelectedRows");
		if (sel) sel.value = this.selectedRows.join(";");
		if (unsel) unsel.value = "*";
		var hook = this.Hook("ClientOnSelectionChanged");
		if (hook) hook(this, this.selectedRows);
	},

	IsSelected: function (tr) {
		for (var i = 0; i < this.selectedRows.length; i++) if (tr && this.selectedRows[i] == tr.id) return true;
		return false;
	},

	// Paints a row as selected (auto-format class <prefix>SelectedRowCells, or the table's selection
	// colours) or restores it.
	MarkRow: function (tr, on) {
		if (tr == null || !tr.cells) return;
		var prefix = this.cssPrefix.replace(/^\s+|\s+$/g, ""), t = this.TableOf(tr);
		for (var i = 0; i < tr.cells.length; i++) {
			var td = tr.cells[i];
			if (prefix) {
				EG_SetClass(td, prefix + "SelectedRowCells", on);
			}
			else if (t != null) {
				if (on && td.egBack === undefined) { td.egBack = td.style.backgroundColor; td.egFore = td.style.color; }
				td.style.backgroundColor = on ? (this.hasFocus ? t.selectedBackColor : t.selectedufBackColor) : td.egBack || "";
				td.style.color = on ? (this.hasFocus ? t.selectedForeColor : t.selectedufForeColor) : td.egFore || "";
			}
		}
	},

	SetFocused: function (focused) {
		if (this.hasFocus == focused) return;
		this.hasFocus = focused;
		this.InitializeSelection();
	},

	// Right-click on a record cell: the page's ClientSideOnContextMenu function.
	OnContextMenu: function (cell, e) {
		var hook = this.Hook("ClientOnContextMenu");
		if (hook) return hook(this, cell, e || window.event);
	},

	// Right-click without a context-menu function: the page's ClientSideOnRecordClick function.
	OnRecordRightClick: function (cell, e) {
		var hook = this.Hook("ClientOnRecordClick");
		if (hook) return hook(this, cell, e || window.event);
	},

	// After PRINT_START the server renders all records and calls Print(url, cssClass): show them in a
	// window with the page's style sheets (the auto-format one included) and the url as one more
	// style sheet, print, and post PRINT_END so the server restores paging.
	Print: function (cssUrl, cssClass) {
		var el = this.Element(), w = window.open("", "_blank"), head = "", i;
		var links = document.getElementsByTagName("link"), styles = document.getElementsByTagName("style");
		for (i = 0; i < links.length; i++)
			if (/stylesheet/i.test(links[i].rel)) head += "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + links[i].href + "\" />";
		for (i = 0; i < styles.length; i++) head += "<style type=\"text/css\">" + styles[i].innerHTML + "</style>";
		if (cssUrl) head += "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + cssUrl + "\" />";
		if (el != null && w != null) {
			w.document.write("<html><head>" + head + "</head><body class=\"" + cssClass + "\">" + el.innerHTML + "</body></html>");
			w.document.close();
			w.focus();
			w.print();
			w.close();
		}
		this.PostBack("PRINT_END", "BB", "x", "");
	}
};

function EG_SetClass(el, cls, on) {
	var list = (" " + el.className + " ").replace(" " + cls + " ", " ");
	el.className = (on ? list + cls : list).replace(/^\s+|\s+$/g, "");
}
