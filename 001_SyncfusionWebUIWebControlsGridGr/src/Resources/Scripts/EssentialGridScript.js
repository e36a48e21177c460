// Handlers the grid's markup calls (rows, expand buttons, button bars, filter bar, search box,
// group buttons, keyboard and focus). Each one turns the user's action into the postback or
// callback argument ProcessClientEvent parses (see SF_EssentialGridObject.PostBack).

function EG_Row(el) {
	return EG_Up(el, function (n) { return n.tagName == "TR" && n.id && n.id.split("~").length == 4; });
}

// Row click: makes the row current (and selects it); a double click starts editing it.
function EG_OnGRClick(e) {
	e = e || window.event;
	var tr = EG_Row(EG_Target(e)), grid = tr ? EG_FindGrid(tr) : null;
	if (grid == null) return;
	if (e.detail == 2 && grid.postBackOnRowDblClick && !grid.readOnly && grid.gridState != "Edit") {
		var t = grid.TableOf(tr);
		if (t == null || t.allowEdit) {
			grid.MoveTo(tr, false, false, false);
			grid.PostBack("START_EDIT", "R", tr.id, "");
			return;
		}
	}
	grid.MoveTo(tr, e.shiftKey, e.ctrlKey, true);
	var hook = grid.Hook("ClientOnRecordClick");
	if (hook) hook(grid, tr, e);
}

function EG_OnGRMouseOver(e) { EG_RowHover(e, true); }

function EG_OnGRMouseOut(e) { EG_RowHover(e, false); }

// Hover colour: the auto-format class <prefix>MouseHover or the table's RecordMouseHoverColor.
function EG_RowHover(e, on) {
	var tr = EG_Row(EG_Target(e)), grid = tr ? EG_FindGrid(tr) : null;
	if (grid == null) return;
	var prefix = grid.cssPrefix.replace(/^\s+|\s+$/g, "");
	if (!grid.IsSelected(tr)) {
		for (var i = 0; i < tr.cells.length; i++) {
			var td = tr.cells[i];
			if (prefix) EG_SetClass(td, prefix + "MouseHover", on);
			else if (grid.hoverColor) {
				if (on) { td.egHover = td.style.backgroundColor; td.style.backgroundColor = grid.hoverColor; }
				else td.style.backgroundColor = td.egHover || "";
			}
		}
	}
	var hook = grid.Hook(on ? "ClientOnRowMouseOver" : "ClientOnRowMouseOut");
	if (hook) hook(grid, tr, e);
}

// Expand/collapse button of a group caption or record ("<id>~EB~<level>~<key>").
function OnEBCl(e) {
	var cell = EG_Up(EG_Target(e), function (n) { return n.id && n.id.indexOf("~EB~") > 0; });
	var grid = cell ? EG_FindGrid(cell) : null;
	EG_Cancel(e);
	if (grid != null) grid.PostBack("GROUP_EXPAND", "EB", cell.id, "");
}

// Group button in a column header ("<id>+<key>~GB~n"): groups by the column, or ungroups it.
function EG_OnGBCl(e) {
	var cell = EG_Up(EG_Target(e), function (n) { return n.id && /~GB~\d+$/.test(n.id); });
	var grid = cell ? EG_FindGrid(cell) : null;
	EG_Cancel(e);
	if (grid != null) grid.PostBack("GROUP", "GB", cell.id.substring(cell.id.indexOf("+") + 1), -1);
}

// Button bar buttons call handler(event, gridClientId, barButtonId); barButtonId is
// "<bar>~<item>", which the server passes to ParseBarButtonID.
function EG_Bar(e, gridId, type, element, barId) {
	var grid = window.__sfControlCollection.Get(gridId);
	var cell = e ? EG_Up(EG_Target(e), function (n) { return n.tagName == "TD"; }) : null;
	if (e) EG_Cancel(e);
	if (grid == null || (cell != null && cell.getAttribute("disabled"))) return;
	grid.PostBack(type, "BB", element, barId);
}

function OnBBFirstCl(e, gridId, barId) { EG_Bar(e, gridId, "FIRST", barId, barId); }
function OnBBPrevPageCl(e, gridId, barId) { EG_Bar(e, gridId, "PREVPAGE", barId, barId); }
function OnBBPrevCl(e, gridId, barId) { EG_Bar(e, gridId, "PREV", barId, barId); }
function OnBBNextCl(e, gridId, barId) { EG_Bar(e, gridId, "NEXT", barId, barId); }
function OnBBNextPageCl(e, gridId, barId) { EG_Bar(e, gridId, "NEXTPAGE", barId, barId); }
function OnBBLastCl(e, gridId, barId) { EG_Bar(e, gridId, "LAST", barId, barId); }
function OnBBRefreshCl(e, gridId, barId) { EG_Bar(e, gridId, "REFRESH", barId, barId); }
function OnBBPrintCl(e, gridId, barId) { EG_Bar(e, gridId, "PRINT_START", barId, barId); }
function OnBBOkCl(e, gridId, barId) { EG_Bar(e, gridId, "POSTEDIT", barId, barId); }
function OnBBCancelCl(e, gridId, barId) { EG_Bar(e, gridId, "CANCELEDIT", barId, barId); }
function OnBBCustom(e, gridId, barId) { EG_Bar(e, gridId, "CUSTOM", barId, barId); }

function OnBBEditCl(e, gridId, barId) {
	var grid = window.__sfControlCollection.Get(gridId);
	if (grid != null && !grid.readOnly) EG_Bar(e, gridId, "START_EDIT", barId, barId);
}

function OnBBDelCl(e, gridId, barId) {
	var grid = window.__sfControlCollection.Get(gridId);
	if (grid == null || grid.readOnly) return;
	if (grid.confirmDelete && !window.confirm("Delete the current record?")) return;
	EG_Bar(e, gridId, "DELETE", barId, barId);
}

// Page-number buttons pass the page text: GOTOPAGE:BB:<page>:<bar>.
function OnBBGoToPageIndCl(e, gridId, pageText, barId) { EG_Bar(e, gridId, "GOTOPAGE", pageText, barId); }

// Page drop-down: handler(event, select, gridClientId, barButtonId).
function OnBBSelPgCh(e, select, gridId, barId) { EG_Bar(null, gridId, "GOTOPAGE", select.value, barId); }

// The page-size and go-to-page boxes are "<gridClientId>PageSizeEdit<bar>" / "...GoToPageEdit<bar>";
// the number goes in ELEMENT (CHANGEPAGESIZE:BB:<size>:<bar>, GOTOPAGE:BB:<page>:<bar>).
function EG_EditNumber(gridId, editor, barId) {
	var box = document.getElementById(gridId + editor + barId), n = box ? parseInt(box.value, 10) : NaN;
	return isNaN(n) ? null : String(n);
}

function OnBBChPSCl(e, gridId, barId) {
	var n = EG_EditNumber(gridId, "PageSizeEdit", barId);
	if (n != null) EG_Bar(e, gridId, "CHANGEPAGESIZE", n, barId);
}

function OnBBGoToPageCl(e, gridId, barId) {
	var n = EG_EditNumber(gridId, "GoToPageEdit", barId);
	if (n != null && n > 0) EG_Bar(e, gridId, "GOTOPAGE", n, barId);
}

// Key press in the boxes: digits only; Enter acts like the button.
function EG_NumberKey(e, onEnter) {
	e = e || window.event;
	var key = e.keyCode || e.which;
	if (key == 13) { onEnter(); return false; }
	return key < 32 || (key >= 48 && key <= 57);
}

function OnEChPgSzKPrs(e, gridId, barId) { return EG_NumberKey(e, function () { OnBBChPSCl(null, gridId, barId); }); }

function OnEGoToPgKPrs(e, gridId, barId) { return EG_NumberKey(e, function () { OnBBGoToPageCl(null, gridId, barId); }); }

function OnBBMouseOver(e) { var b = EG_Target(e); if (b && b.style) b.style.outline = "1px solid #316AC5"; }

function OnBBMouseOut(e) { var b = EG_Target(e); if (b && b.style) b.style.outline = ""; }

// Filter bar drop-down ("<row id>^<column>"): FILTER:FB:<select id>:<value>; "(Custom...)" opens
// the filter dialog instead.
function EG_OnFilterBarSelChange(e) {
	var select = EG_Target(e), grid = EG_FindGrid(select);
	if (grid == null) return;
	if (select.value == "(Custom...)") {
		var prev = select.getAttribute("prevvalue");
		if (prev != null) select.value = prev;
		EG_ShowFilterDialog(grid, select);
		return;
	}
	grid.PostBack("FILTER", "FB", select.id, select.value);
}

// Search button cell: SEARCH:SB:x:<text of the search box in the same row>.
function EG_OnSearchStart(cell) {
	var grid = EG_FindGrid(cell), inputs = cell.parentNode.getElementsByTagName("input");
	for (var i = 0; grid != null && i < inputs.length; i++) {
		if (inputs[i].type == "text") { grid.PostBack("SEARCH", "SB", "x", inputs[i].value); return; }
	}
}

// Keys on a grid table: arrows move the current row, F2 edits, Enter saves, Esc cancels, Delete deletes.
function OnGKeyDown(e) {
	e = e || window.event;
	var t = EG_Target(e), grid = EG_FindGrid(t), key = e.keyCode;
	if (grid == null) return;
	var inEditor = /^(INPUT|SELECT|TEXTAREA)$/.test(t.tagName);
	if (grid.gridState == "Edit") {
		if (key == 13 && !grid.preventEnterKey && t.tagName != "TEXTAREA") { grid.PostBack("POSTEDIT", "R", "x", ""); return EG_Stop(e); }
		if (key == 27) { grid.PostBack("CANCELEDIT", "R", "x", ""); return EG_Stop(e); }
		return;
	}
	if (inEditor) return;
	var cur = grid.CurrentRow();
	if ((key == 38 || key == 40) && cur != null) {
		var rows = cur.parentNode.rows, i = cur.sectionRowIndex, step = key == 38 ? -1 : 1;
		for (i += step; i >= 0 && i < rows.length; i += step) {
			if (rows[i].id && rows[i].id.split("~").length == 4 && rows[i].onclick) {
				grid.MoveTo(rows[i], e.shiftKey, e.ctrlKey, true);
				break;
			}
		}
		return EG_Stop(e);
	}
	if (key == 113 && cur != null && !grid.readOnly) { grid.PostBack("START_EDIT", "R", cur.id, ""); return EG_Stop(e); }
	if (key == 46 && cur != null && !grid.readOnly) {
		var table = grid.TableOf(cur);
		if ((table == null || table.allowRemove) && (!grid.confirmDelete || window.confirm("Delete the current record?")))
			grid.PostBack("DELETE", "R", cur.id, "");
		return EG_Stop(e);
	}
}

function EG_Stop(e) {
	if (e.preventDefault) e.preventDefault();
	e.returnValue = false;
	return false;
}

function EG_OnFocusIn(e) { EG_Focus(e, true); }
function EG_OnFocus(e) { EG_Focus(e, true); }
function EG_OnFocusOut(e) { EG_Focus(e, false); }
function EG_OnBlur(e) { EG_Focus(e, false); }

// Selected rows use the focused or unfocused selection colours.
function EG_Focus(e, focused) {
	var grid = EG_FindGrid(EG_Target(e));
	if (grid != null) grid.SetFocused(focused);
}

// Custom filter dialog: FilterDialog.htm (filterUrl) in a frame over the page. The page reads its
// arguments from window.__egFilterDialog and calls Apply or Close on it.
function EG_ShowFilterDialog(grid, select) {
	var url = grid.filterUrl || (typeof filterUrl != "undefined" ? filterUrl : null);
	if (!url) return;
	var column = select.id.substring(select.id.lastIndexOf("^") + 1), table = grid.TableOf(select);
	var box = document.createElement("div");
	box.style.cssText = "position:fixed;left:50%;top:20%;margin-left:-200px;width:400px;height:260px;z-index:10001;" +
		"border:1px solid #808080;background-color:#FFFFFF";
	var frame = document.createElement("iframe");
	frame.style.cssText = "width:100%;height:100%;border:0";
	window.__egFilterDialog = {
		column: column,
		filter: table ? table.CustomFilter(column) : null,
		Close: function () { box.parentNode.removeChild(box); window.__egFilterDialog = null; },
		// lines: "column\tAnd|Or\tOperator\tValue[\tOperator\tValue...]" (ParseFilterConditionString).
		Apply: function (logical, conditions) {
			var line = column + "\t" + logical;
			for (var i = 0; i < conditions.length; i++)
				line += "\t" + conditions[i].op + "\t" + String(conditions[i].value).replace(/[\t\r\n]/g, " ");
			this.Close();
			grid.PostBack("FILTER", "FB", "Custom~" + select.id, line);
		}
	};
	box.appendChild(frame);
	document.body.appendChild(box);
	frame.src = url;
}
