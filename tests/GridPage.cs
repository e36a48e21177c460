// A page holding one GridGroupingControl in a form, as 003's Default.aspx holds its grid; the test sets the grid up
// in the callback given, which runs at each request (as a page's markup and Page_Load do). The optional markup
// callback runs when the grid is created, before the life cycle begins (declared properties, sibling controls
// such as an ObjectDataSource).
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;

namespace Tests
{
	internal class GridPage : Page
	{
		private readonly Action<GridGroupingControl> markup;
		private readonly Action<GridGroupingControl, bool> setUp;
		public GridGroupingControl Grid;

		public GridPage(Action<GridGroupingControl, bool> setUp) : this(null, setUp)
		{
		}

		public GridPage(Action<GridGroupingControl> markup, Action<GridGroupingControl, bool> setUp)
		{
			this.markup = markup;
			this.setUp = setUp;
		}

		protected override void OnInit(EventArgs e)
		{
			HtmlForm form = new HtmlForm();
			form.ID = "form1";
			Controls.Add(form);
			Grid = new GridGroupingControl();
			Grid.ID = "Grid1";
			form.Controls.Add(Grid);
			if (markup != null)
				markup(Grid);
			base.OnInit(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			setUp(Grid, IsPostBack);
			base.OnLoad(e);
		}
	}
}
