// Client description of one grid table, filled by the start-up script (AddGridTablesScript,
// AddVisibleColumns, AddColumnInfoScript): "new GridTable(gridId, tdId)", its visible columns,
// column options, grouped columns and the custom filters the filter dialog shows.

function GridTable(gridId, tdId) {
	this.gridId = gridId;
	this.tdId = tdId;
	this.CustomFilters = [];
	this.groupedColumns = [];
	this.visibleColumns = [];
	this.columnsInfo = [];
	this.HeaderIdList = [];
	this.allowRemove = true;
	this.allowEdit = true;
	this.showRowHeader = false;
	this.firstRowIndex = 0;
	this.selectedForeColor = "";
	this.selectedBackColor = "";
	this.selectedufForeColor = "";
	this.selectedufBackColor = "";
}

GridTable.prototype = {
	// Name of the column with the given index in TableDescriptor.Columns (the n of a "~CH~n" key):
	// AddColumnInfoScript pushes one "DataCol" GridColumn and one GridColumnInfo per data column,
	// so the k-th of each belong together.
	ColumnName: function (colIndex) {
		var k = -1, i, n = 0;
		for (i = 0; i < this.columnsInfo.length; i++) if (this.columnsInfo[i].index == colIndex) k = i;
		if (k < 0) return null;
		for (i = 0; i < this.visibleColumns.length; i++) {
			if (this.visibleColumns[i].type == "DataCol") {
				if (n == k) return this.visibleColumns[i].name;
				n++;
			}
		}
		return null;
	},

	ColumnInfo: function (colIndex) {
		for (var i = 0; i < this.columnsInfo.length; i++) if (this.columnsInfo[i].index == colIndex) return this.columnsInfo[i];
		return null;
	},

	CustomFilter: function (name) {
		for (var i = 0; i < this.CustomFilters.length; i++) if (this.CustomFilters[i].Name == name) return this.CustomFilters[i];
		return null;
	}
};

// One visible column: position, kind ("RowHdrCol", "IndentCol", "DataCol") and column name.
function GridColumn(index, type, name) {
	this.index = index;
	this.type = type;
	this.name = name || "";
}

// Options of a data column: its index in TableDescriptor.Columns, width and what may be done with it.
function GridColumnInfo(index, width, allowSort, allowDrag, allowGroup, allowMove, allowResize) {
	this.index = index;
	this.width = width;
	this.allowSort = allowSort;
	this.allowDrag = allowDrag;
	this.allowGroup = allowGroup;
	this.allowMove = allowMove;
	this.allowResize = allowResize;
}
