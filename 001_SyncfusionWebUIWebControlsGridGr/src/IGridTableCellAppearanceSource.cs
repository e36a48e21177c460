/*
 * Implemented by the engine elements that can carry their own cell appearance
 * (GridRecordRowsPart, GridRecordsDetails, GridRowElementsSection).
 */
using System;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// An object that owns a <see cref="GridTableCellAppearance"/> and is told about its changes.
	/// </summary>
	public interface IGridTableCellAppearanceSource
	{
		GridTableCellAppearance GetAppearance();

		void RaiseAppearanceChanged(GridTableCellStyleInfoChangedEventArgs e);

		void RaiseAppearanceChanging(GridTableCellStyleInfoChangedEventArgs e);

		bool ShouldSerializeAppearance();
	}
}
