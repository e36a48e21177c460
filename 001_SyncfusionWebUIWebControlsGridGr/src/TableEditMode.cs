/*
 * How a table's record is edited: in the grid's own cells or in a form.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Specifies how the current record of a table is edited.
	/// </summary>
	public enum TableEditMode
	{
		/// <summary>The record is edited in its cells.</summary>
		Normal,
		/// <summary>The record is edited in a form that replaces the grid.</summary>
		UseTemplateForm,
		/// <summary>The record is edited in a form shown below its row.</summary>
		UseInlineForm,
		/// <summary>The record is edited in a templated form shown below its row.</summary>
		UseInlineTemplateForm
	}
}
