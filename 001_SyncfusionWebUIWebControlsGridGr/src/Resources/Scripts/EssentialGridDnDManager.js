// Mouse tracking shared by the header drag (EssentialGridDnDScript.js) and the row drag
// (EssentialGridSelectionManager.js): after a mouse-down, follows the mouse on the document
// until the button is released, and tells the caller where the mouse is.

var EG_DnD = {
	active: null,

	// onMove(state, e) runs on every move, onUp(state, e) once on release.
	Start: function (e, state, onMove, onUp) {
		e = e || window.event;
		state.x = e.clientX;
		state.y = e.clientY;
		state.moved = false;
		state.onMove = onMove;
		state.onUp = onUp;
		this.active = state;
		EG_DnD.Listen(true);
	},

	Listen: function (on) {
		var f = on ? "addEventListener" : "removeEventListener";
		if (document[f]) {
			document[f]("mousemove", EG_DnD.Move, false);
			document[f]("mouseup", EG_DnD.Up, false);
		}
		else if (on) {
			document.attachEvent("onmousemove", EG_DnD.Move);
			document.attachEvent("onmouseup", EG_DnD.Up);
		}
		else {
			document.detachEvent("onmousemove", EG_DnD.Move);
			document.detachEvent("onmouseup", EG_DnD.Up);
		}
	},

	Move: function (e) {
		var s = EG_DnD.active;
		e = e || window.event;
		if (s == null) return;
		if (Math.abs(e.clientX - s.x) > 4 || Math.abs(e.clientY - s.y) > 4) s.moved = true;
		if (s.onMove) s.onMove(s, e);
	},

	Up: function (e) {
		var s = EG_DnD.active;
		e = e || window.event;
		EG_DnD.active = null;
		EG_DnD.Listen(false);
		if (s != null && s.onUp) s.onUp(s, e);
	},

	// The element under the mouse, looking through the drag ghost.
	ElementAt: function (e) {
		var t = document.elementFromPoint ? document.elementFromPoint(e.clientX, e.clientY) : null;
		return t || e.target || e.srcElement;
	},

	// A small floating box that follows the mouse while dragging.
	Ghost: function (text) {
		var g = document.createElement("div");
		g.style.position = "absolute";
		g.style.zIndex = "10000";
		g.style.pointerEvents = "none";
		g.style.border = "1px solid #808080";
		g.style.backgroundColor = "#F0F0F0";
		g.style.padding = "2px 4px";
		g.style.font = "8pt Verdana, Arial, sans-serif";
		g.appendChild(document.createTextNode(text));
		document.body.appendChild(g);
		return g;
	},

	Place: function (el, e, dx, dy) {
		var sx = window.pageXOffset || document.documentElement.scrollLeft || 0;
		var sy = window.pageYOffset || document.documentElement.scrollTop || 0;
		el.style.left = (e.clientX + sx + dx) + "px";
		el.style.top = (e.clientY + sy + dy) + "px";
	}
};
