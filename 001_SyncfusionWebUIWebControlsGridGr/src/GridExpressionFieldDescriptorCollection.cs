/*
 * The <ExpressionFields> element of a table descriptor in page markup (see TDBuilder): a list of
 * the expression fields declared there.
 */
using System;
using System.Collections;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The expression fields declared for a table descriptor.
	/// </summary>
	public class GridExpressionFieldDescriptorCollection : ArrayList
	{
	}
}
