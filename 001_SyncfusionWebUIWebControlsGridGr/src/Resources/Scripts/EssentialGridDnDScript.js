// Column header and group-area header gestures (handlers the server wires to "<ClientID>+<key>"
// cells whose key ends in "~CH~n" (column header) or "~GH~n" (header in the group drop area)):
//  click            -> SORT:CH|GH:<key>:            (Ctrl/Shift state in <id>CtrlPressed/<id>ShiftPressed)
//  drag right edge  -> <id>ResizedColumns += "<key>;<width>;" (client-side resizing) or RESIZECOLUMN:CH:<key>:<width>
//  drag CH to the group drop area          -> GROUP:CH:<key>:<position or -1>
//  drag GH out of the group drop area      -> UNGROUP:GH:<key>:<column index dropped on or -1>
//  drag CH onto another CH                 -> MOVECOLUMN:CH:<key>:<target column index>
//  drag CH out of the grid                 -> <id>HiddenColState += "<id>:<column name>:added," and a postback

function EG_HeaderCell(el) {
	return EG_Up(el, function (n) { return n.id && n.id.indexOf("+") > 0 && /~(CH|GH)~\d+$/.test(n.id); });
}

function EG_HeaderKey(cell) { return cell.id.substring(cell.id.indexOf("+") + 1); }

function EG_HeaderIndex(cell) { return parseInt(cell.id.substring(cell.id.lastIndexOf("~") + 1), 10); }

function EG_NearRightEdge(cell, e) {
	var r = cell.getBoundingClientRect();
	return e.clientX >= r.right - 5;
}

function OnHeaderMouseDown(e) {
	e = e || window.event;
	var t = EG_Target(e), cell = EG_HeaderCell(t), grid = cell ? EG_FindGrid(cell) : null;
	if (grid == null || (e.button != null && e.button > 1)) return;
	// The group button in a header has its own click (EG_OnGBCl).
	if (EG_Up(t, function (n) { return n == cell || (n.id && n.id.indexOf("~GB~") > 0); }) != cell) return;
	var state = { grid: grid, cell: cell, key: EG_HeaderKey(cell), inGroupArea: /~GH~\d+$/.test(cell.id),
		ctrl: e.ctrlKey, shift: e.shiftKey };
	var table = grid.TableOf(cell);
	state.info = table ? table.ColumnInfo(EG_HeaderIndex(cell)) : null;
	state.resize = !state.inGroupArea && EG_NearRightEdge(cell, e) && (state.info == null || state.info.allowResize);
	EG_DnD.Start(e, state, EG_HeaderDrag, EG_HeaderDrop);
	if (e.preventDefault) e.preventDefault();
	return false;
}

function EG_HeaderDrag(s, e) {
	if (!s.moved) return;
	if (s.resize) {
		var line = s.grid.Field("sizerline"), table = document.getElementById(s.grid.id + "~OT~") || s.grid.Element();
		if (line != null && table != null) {
			var r = table.getBoundingClientRect(), sy = window.pageYOffset || document.documentElement.scrollTop || 0;
			line.style.visibility = "visible";
			line.style.zIndex = "10000";
			line.style.width = "1px";
			line.style.borderLeft = "1px dotted #000000";
			line.style.height = (r.bottom - r.top) + "px";
			EG_DnD.Place(line, e, 0, 0);
			line.style.top = (r.top + sy) + "px";
		}
		return;
	}
	if (s.ghost == null) s.ghost = EG_DnD.Ghost(s.cell.innerText || s.cell.textContent || "");
	EG_DnD.Place(s.ghost, e, 8, 8);
}

function EG_HeaderDrop(s, e) {
	var grid = s.grid;
	if (s.ghost) s.ghost.parentNode.removeChild(s.ghost);
	if (s.resize) {
		var line = grid.Field("sizerline");
		if (line) line.style.visibility = "hidden";
		if (!s.moved) return;
		var width = Math.max(10, Math.round(s.cell.offsetWidth + e.clientX - s.x));
		if (grid.m_bClientSideResizing) {
			s.cell.style.width = width + "px";
			var field = grid.Field("ResizedColumns");
			if (field) field.value += s.key + ";" + width + ";";
		}
		else {
			grid.PostBack("RESIZECOLUMN", "CH", s.key, width);
		}
		return;
	}
	if (!s.moved) {
		var ctrl = grid.Field("CtrlPressed"), shift = grid.Field("ShiftPressed");
		if (ctrl) ctrl.value = s.ctrl ? "true" : "false";
		if (shift) shift.value = s.shift ? "true" : "false";
		grid.PostBack("SORT", s.inGroupArea ? "GH" : "CH", s.key, "");
		return;
	}
	var target = EG_DnD.ElementAt(e), over = EG_HeaderCell(target);
	var dropArea = EG_Up(target, function (n) { return n.id && /groupdroparea$/.test(n.id); });
	if (over != null && EG_FindGrid(over) != grid) over = null;
	if (dropArea != null && EG_FindGrid(dropArea) != grid) dropArea = null;
	if (!s.inGroupArea) {
		if (s.info != null && !s.info.allowDrag) return;
		if (dropArea != null || (over != null && /~GH~\d+$/.test(over.id))) {
			if (s.info != null && !s.info.allowGroup) return;
			var pos = over != null && /~GH~\d+$/.test(over.id) ? over.cellIndex : -1;
			grid.PostBack("GROUP", "CH", s.key, pos);
		}
		else if (over != null && over != s.cell) {
			grid.PostBack("MOVECOLUMN", "CH", s.key, EG_HeaderIndex(over));
		}
		else if (EG_FindGrid(target) != grid) {
			EG_HideColumn(s);
		}
	}
	else if (dropArea == null) {
		grid.PostBack("UNGROUP", "GH", s.key, over != null && /~CH~\d+$/.test(over.id) ? EG_HeaderIndex(over) : -1);
	}
}

// A column header dropped outside the grid hides that column (read by LoadHiddenColumnStates).
function EG_HideColumn(s) {
	var table = s.grid.TableOf(s.cell), name = table ? table.ColumnName(EG_HeaderIndex(s.cell)) : null;
	var field = s.grid.Field("HiddenColState");
	if (name == null || field == null) return;
	field.value += s.grid.id + ":" + name + ":added,";
	s.grid.PostBack("HIDECOLUMN", "CH", s.key, "");
}

var EG_HotCell = null;

// Hot tracking of a header (colours from the server) and the resize cursor near its right edge.
function OnHeaderMouseMove(e, hotTrack, flat, backColor, borderColor) {
	e = e || window.event;
	var cell = EG_HeaderCell(EG_Target(e));
	if (cell == null) return;
	var grid = EG_FindGrid(cell);
	cell.style.cursor = grid && !/~GH~\d+$/.test(cell.id) && EG_NearRightEdge(cell, e) ? "col-resize" : "default";
	if (EG_HotCell != null && EG_HotCell != cell) OnButtonMouseOut();
	if (!hotTrack || EG_HotCell == cell) return;
	EG_HotCell = cell;
	cell.egBack = cell.style.backgroundColor;
	cell.egBorder = cell.style.borderColor;
	if (flat) cell.style.backgroundColor = backColor;
	cell.style.borderColor = borderColor;
}

function OnButtonMouseOut() {
	if (EG_HotCell == null) return;
	EG_HotCell.style.backgroundColor = EG_HotCell.egBack || "";
	EG_HotCell.style.borderColor = EG_HotCell.egBorder || "";
	EG_HotCell = null;
}

// Handlers of the hidden dragging-header samples ("~DH~" cells): a release over one ends the drag.
function OnDragHeaderMouseUp(e) { EG_DnD.Up(e); }

function OnDragHeaderMouseOut(e) { OnButtonMouseOut(); }

function OnDHMDown(e) { EG_Cancel(e); }
