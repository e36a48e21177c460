// Layout of a record that spans several rows (TableDescriptor.RowsPerRecord > 1), written by
// AddMultiRowInfo: "__gridTable.multiRowInfo = new GridMultiRowRecordInfo()" and one array of
// GridColumn per row of the record in multiRowInfo.rows.

function GridMultiRowRecordInfo() {
	this.rows = [];
}
