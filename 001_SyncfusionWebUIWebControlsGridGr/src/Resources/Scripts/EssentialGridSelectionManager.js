// Row dragging (AllowDragOnSelect): a grid table's onmousedown calls
// "_sfSelectMgr.Register(this, 4, _sfGridSelectionManager.BeginDragging, ...DoDragging, ...StopDragging, null)".
// Dropping the grid's selected rows (or the current row) on an element outside the grid sends
// {"SourceType":"DragDropRows","Rows":[row ids],"TargetHtmlElement":"<element id>"}, which
// ProcessJSONClientEvent turns into the OnRowsDropped event.

var _sfSelectMgr = {
	// layer (4 = selected rows only) is kept for the callbacks; context is passed back to them.
	Register: function (element, layer, begin, drag, stop, context) {
		var e = window.event || arguments.callee.caller && arguments.callee.caller.arguments[0];
		if (e == null || (e.button != null && e.button > 1)) return;
		var state = { element: element, layer: layer, context: context, started: false };
		EG_DnD.Start(e, state, function (s, ev) {
			if (!s.moved) return;
			if (!s.started) {
				s.started = true;
				if (begin(s, ev) === false) { s.cancelled = true; }
			}
			if (!s.cancelled) drag(s, ev);
		}, function (s, ev) {
			if (s.started && !s.cancelled) stop(s, ev);
		});
	}
};

var _sfGridSelectionManager = {
	BeginDragging: function (s, e) {
		var grid = EG_FindGrid(s.element);
		if (grid == null) return false;
		var rows = grid.selectedRows.length > 0 ? grid.selectedRows.slice(0) : [];
		var cur = grid.CurrentRow();
		if (rows.length == 0 && cur != null) rows.push(cur.id);
		if (rows.length == 0) return false;
		var hook = grid.Hook("ClientOnBeginDragRows");
		if (hook && hook(grid, rows) === false) return false;
		s.grid = grid;
		s.rows = rows;
		s.ghost = EG_DnD.Ghost(rows.length + (rows.length == 1 ? " record" : " records"));
		if (grid.dragSelectionBackColor) s.ghost.style.backgroundColor = grid.dragSelectionBackColor;
	},

	DoDragging: function (s, e) {
		EG_DnD.Place(s.ghost, e, 8, 8);
	},

	StopDragging: function (s, e) {
		s.ghost.parentNode.removeChild(s.ghost);
		var target = EG_Up(EG_DnD.ElementAt(e), function (n) { return !!n.id; });
		if (target == null || EG_FindGrid(target) == s.grid) return;
		var hook = s.grid.Hook("ClientOnRowsDropping");
		if (hook && hook(s.grid, s.rows, target) === false) return;
		s.grid.Send(JSON.stringify({ SourceType: "DragDropRows", Rows: s.rows, TargetHtmlElement: target.id }));
	}
};
