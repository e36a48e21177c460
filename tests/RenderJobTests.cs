using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Tests
{
	// J2 cell styles from page code, J3 covered ranges, J21 summary rows, J27 appearance options, render rules.
	public class RenderJobTests
	{
		[Fact]
		public void QueryCellStyleInfoColoursACellAndGivesItATooltip()
		{
			// as 003's gridViewDadosLeitura_QueryCellStyleInfo: TextColor and CellTipText of data cells
			string html = new Browser().Get(JobPages.Listed(GridJobTests.People(), g => g.QueryCellStyleInfo += (s, e) => {
				if (e.TableCellIdentity.TableCellType == GridTableCellType.DataCell && e.TableCellIdentity.Column.MappingName == "Age")
				{
					e.Style.TextColor = Color.Red;
					e.Style.CellTipText = "was " + e.Style.CellValue;
					e.Style.Borders.Left = new GridBorder(GridBorderStyle.DashDot, Color.Red, GridBorderWeight.Thin);
				}
			})());
			string cells = JobPages.Cells(html, "1");
			Assert.Matches("<td title=\"was 25\" style=\"color:Red;[^\"]*\">25</td>", cells);
			// a side border in a style CSS knows
			Assert.Contains("border-left:Red Dashed 1px;", cells);
			Assert.DoesNotContain("color:Red", cells.Substring(0, cells.IndexOf("Salvador")));
		}

		[Fact]
		public void QueryCellFormattedTextGivesTheTextACellShows()
		{
			string html = new Browser().Get(JobPages.Listed(GridJobTests.People(), g => g.QueryCellFormattedText += (s, e) => {
				if (e.Value is int)
				{
					e.Text = e.Value + " years";
					e.Handled = true;
				}
			})());
			Assert.Matches(">Bruno</td><td[^>]*>Salvador</td><td[^>]*>25 years</td>", JobPages.Cells(html, "1"));
			// the text is shown as text
			html = new Browser().Get(JobPages.Listed(new System.Collections.Generic.List<Person> { new Person("Tom & Jerry <b>", "Recife", 3) })());
			Assert.Contains(">Tom &amp; Jerry &lt;b&gt;</td>", JobPages.Cells(html, "0"));
		}

		[Fact]
		public void TableQueryCoveredRangeMergesHeaderCells()
		{
			// as 003's Table_QueryCoveredRange: a header cell spans the next column
			string html = new Browser().Get(JobPages.Listed(GridJobTests.People(), g => g.Table.QueryCoveredRange += (s, e) => {
				Element el = e.RowIndex < e.Table.DisplayElements.Count ? e.Table.DisplayElements[e.RowIndex] : null;
				if (el != null && el.Kind == DisplayElementKind.ColumnHeader && e.ColIndex == 1)
				{
					e.Range = GridRangeInfo.Cells(e.RowIndex, 1, e.RowIndex, 2);
					e.Handled = true;
				}
			})());
			Assert.Matches("<td id=\"Grid1\\+_TOPGROUP_~CH~0\" class=\"Grid1CH\" colspan=\"2\"", html);
			Assert.DoesNotContain("_TOPGROUP_~CH~1\"", html);
			Assert.Contains("_TOPGROUP_~CH~2\"", html);
		}

		[Fact]
		public void GridQueryCoveredRangeMergesRecordCells()
		{
			string html = new Browser().Get(JobPages.Listed(GridJobTests.People(), g => g.QueryCoveredRange += (s, e) => {
				Element el = e.RowIndex < e.Table.DisplayElements.Count ? e.Table.DisplayElements[e.RowIndex] : null;
				if (el != null && el.Kind == DisplayElementKind.Record && e.ColIndex == 2)
				{
					e.Range = GridRangeInfo.Cells(e.RowIndex, 2, e.RowIndex, 3);
					e.Handled = true;
				}
			})());
			string cells = JobPages.Cells(html, "1");
			Assert.Contains("colspan=\"2\"", cells);
			Assert.Contains(">Salvador</td>", cells);
			Assert.DoesNotContain(">25</td>", cells);
		}

		[Fact]
		public void QueryValueRowDataBoundAndBeforeRenderLetThePageShapeTheTable()
		{
			System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();
			string html = new Browser().Get(JobPages.Listed(GridJobTests.People(), g => {
				GridColumnDescriptor decade = new GridColumnDescriptor();
				decade.Name = "Decade";
				decade.MappingName = "Decade";
				g.TableDescriptor.Columns.Add(decade);
				g.QueryValue += (s, e) => { if (e.Field.Name == "Decade") e.Value = ((Person)e.Record.GetData()).Age / 10 * 10 + "s"; };
				g.BeforeRender += (s, e) => g.TopLevelTable.CssClass = "ready";
				g.RowDataBound += (s, e) => { if (e.Element.Kind == DisplayElementKind.Record) { rows.Add(e.Row.ID); e.Row.Attributes["data-age"] = e.Element.GetData() is Person ? ((Person)e.Element.GetData()).Age.ToString() : ""; } };
			})());
			Assert.Matches("<tr id=\"" + Regex.Escape(JobPages.Row) + "1\" data-age=\"25\">\\s*<td[^>]*>Bruno</td><td[^>]*>Salvador</td><td[^>]*>25</td><td[^>]*>20s</td>", html);
			Assert.Equal(5, rows.Count);
			Assert.Contains("<table id=\"Grid1~OT~\" class=\"ready\"", html);
		}

		[Fact]
		public void SummaryRowShowsTheColumnSum()
		{
			// declared in markup (<TableDescriptor><SummaryRows>): the page parser finds the property by its name
			Func<GridPage> page = JobPages.Listed(GridJobTests.People(), g => ((GridSummaryRowDescriptorCollection)typeof(GridTableDescriptor)
				.GetProperty("SummaryRows").GetValue(g.TableDescriptor, null)).Add(
				new GridSummaryRowDescriptor("Total", new GridSummaryColumnDescriptor[] {
					new GridSummaryColumnDescriptor("AgeSum", SummaryType.Sum, "Age", "{Sum}") })));
			string sum = "<tr id=\"Grid1~SM~0~_TOPGROUP_0\">\\s*<td[^>]*>&nbsp;</td><td[^>]*>&nbsp;</td><td align=\"right\"[^>]*>167</td>";
			Browser b = new Browser();
			Assert.Matches(sum, b.Get(page()));
			// declared again at each request, it is shown once after postbacks
			b.PostBack(page(), "", "");
			string html = b.PostBack(page(), "", "");
			Assert.Single(Regex.Matches(html, sum));
			Assert.Single(Regex.Matches(html, "<tr id=\"Grid1~SM~"));
		}

		[Fact]
		public void StackedHeaderRowsSpanTheirColumnsAboveTheColumnHeaders()
		{
			DataTable contacts = new DataTable("Contacts");
			foreach (string name in new string[] { "First", "Last", "Phone", "Mail" })
				contacts.Columns.Add(name);
			contacts.Rows.Add("Ana", "Lima", "555-0101", "ana@example.org");
			bool show = true;
			Func<GridPage> page = () => new GridPage(g => g.DataSource = contacts, (g, post) => {
				g.TopLevelGroupOptions.ShowStackedHeaders = show;
				if (post)
					return;
				GridStackedHeaderRowDescriptor row = new GridStackedHeaderRowDescriptor("Groups");
				row.Headers.Add(new GridStackedHeaderDescriptor("Name", new GridStackedHeaderVisibleColumnDescriptor[] {
					new GridStackedHeaderVisibleColumnDescriptor("First"), new GridStackedHeaderVisibleColumnDescriptor("Last") }));
				row.Headers.Add(new GridStackedHeaderDescriptor("ContactHeader", "Contact", new GridStackedHeaderVisibleColumnDescriptor[] {
					new GridStackedHeaderVisibleColumnDescriptor("Phone"), new GridStackedHeaderVisibleColumnDescriptor("Mail") }));
				g.TableDescriptor.StackedHeaderRows.Add(row);
				g.DataBind();
			});
			// the stacked header row right above the column header row, one cell over each pair of columns
			string stacked = "<tr[^>]*>\\s*<td colspan=\"2\"[^>]*>Name</td><td colspan=\"2\"[^>]*>Contact</td>\\s*</tr><tr[^>]*>\\s*<td id=\"Grid1\\+_TOPGROUP_~CH~0\"";
			Browser b = new Browser();
			Assert.Matches(stacked, b.Get(page()));
			// kept in the schema of the view state
			Assert.Matches(stacked, b.PostBack(page(), "", ""));
			show = false;
			string html = b.PostBack(page(), "", "");
			Assert.DoesNotContain(">Name</td>", html);
			Assert.Contains("<td id=\"Grid1+_TOPGROUP_~CH~0\"", html);
		}

		/// <summary>Bruno and Ana with Name, City, Phone and Mail.</summary>
		internal static DataTable Contacts()
		{
			DataTable contacts = new DataTable("Contacts");
			foreach (string name in new string[] { "Name", "City", "Phone", "Mail" })
				contacts.Columns.Add(name);
			contacts.Rows.Add("Bruno", "Natal", "555-0102", "bruno@example.org");
			contacts.Rows.Add("Ana", "Recife", "555-0101", "ana@example.org");
			return contacts;
		}

		/// <summary>
		/// The contacts with one column set: Name over two columns, City (as the column Town) and Phone below it;
		/// Mail, as the column EMail, in no set. Spans are named by field. markup runs at each request.
		/// </summary>
		internal static Func<GridPage> ColumnSetPage(DataTable contacts, Action<GridGroupingControl> markup)
		{
			return () => new GridPage(g => { g.DataSource = contacts; markup(g); }, (g, post) => {
				if (post)
					return;
				g.TableDescriptor.Columns.Clear();
				g.TableDescriptor.Columns.Add(new GridColumnDescriptor("Name", "Name", "Name"));
				g.TableDescriptor.Columns.Add(new GridColumnDescriptor("Town", "City", "Town"));
				g.TableDescriptor.Columns.Add(new GridColumnDescriptor("Phone", "Phone", "Phone"));
				g.TableDescriptor.Columns.Add(new GridColumnDescriptor("EMail", "Mail", "E-mail"));
				GridColumnSetDescriptor cs = new GridColumnSetDescriptor("S1");
				cs.ColumnSpans.Add(new GridColumnSpanDescriptor("Name", GridRangeInfo.Cells(0, 0, 0, 1)));
				cs.ColumnSpans.Add(new GridColumnSpanDescriptor("City", GridRangeInfo.Cell(1, 0)));
				cs.ColumnSpans.Add(new GridColumnSpanDescriptor("Phone", GridRangeInfo.Cell(1, 1)));
				g.TableDescriptor.ColumnSets.Add(cs);
				g.DataBind();
			});
		}

		[Fact]
		public void ColumnSetsLayEachRecordAndTheHeaderOutOverTwoRows()
		{
			Func<GridPage> page = ColumnSetPage(Contacts(), g => g.TableDescriptor.SummaryRows.Add(new GridSummaryRowDescriptor("Total", new GridSummaryColumnDescriptor[] {
				new GridSummaryColumnDescriptor("People", SummaryType.Count, "Name", "{Count} people"),
				new GridSummaryColumnDescriptor("Mails", SummaryType.Count, "Mail", "{Count} mails") })));
			Func<int, string, string, string> record = (key, row0, row1) => Regex.Escape("<tr id=\"" + JobPages.Row + key + "*R0\">")
				+ "\\s*<td colspan=\"2\"[^>]*>" + row0 + "</td>\\s*</tr>" + Regex.Escape("<tr id=\"" + JobPages.Row + key + "*R1\">") + "\\s*<td[^>]*>" + row1 + "</td>\\s*</tr>";
			string bruno = record(0, "Bruno</td><td[^>]*>bruno@example.org", "Natal</td><td[^>]*>555-0102");
			string ana = record(1, "Ana</td><td[^>]*>ana@example.org", "Recife</td><td[^>]*>555-0101");
			Browser b = new Browser();
			string html = b.Get(page());
			Assert.Matches(bruno + ana, html);
			Assert.Matches("~CH~0\" class=\"Grid1CH\" colspan=\"2\"[\\s\\S]*?>E-mail<[\\s\\S]*?_TOPGROUP_\\*R1\"[^>]*>\\s*<td id=\"Grid1\\+_TOPGROUP_~CH~1\"[\\s\\S]*?>Town<[\\s\\S]*?>Phone<", html);
			Assert.Matches("<tr id=\"Grid1~SM~0~_TOPGROUP_0\">\\s*<td[^>]*colspan=\"2\"[^>]*>2 people</td><td[^>]*>2 mails</td>\\s*</tr>", html);
			// kept in the schema of the view state; a click on the Name header sorts the records
			Assert.Matches(ana + bruno, b.PostBack(page(), "Grid1", "SORT:CH:_TOPGROUP_~CH~0:", "Grid1CtrlPressed", "false", "Grid1ShiftPressed", "false"));
		}

		[Fact]
		public void AppearanceOptionsReachTheOutput()
		{
			string html = new Browser().Get(JobPages.Listed(GridJobTests.People(), g => {
				g.GridLines = GridLines.None;
				g.CellPadding = 5;
				g.CellSpacing = 2;
				g.Height = Unit.Pixel(200);
				g.EnableRTL = true;
				g.ShowFocusedBorder = true;
				g.FocusedBorderColor = Color.Lime;
				g.BorderCollapse = BorderCollapse.Separate;
			})());
			Assert.Contains("<table id=\"Grid1~OT~\" cellspacing=\"2\" cellpadding=\"5\" style=", html);
			Assert.Matches("<div id=\"Grid1XXtablescrollerXX\"[^>]*height:200px;overflow:auto", html);
			Assert.Contains("\"direction\":\"rtl\"", html);
			Assert.Contains("focusedBorderColor=\"Lime\"", html);
			Assert.Contains(".borderCollapse = false;", html);
			Assert.DoesNotContain(".borderCollapse = false;", new Browser().Get(JobPages.Listed(GridJobTests.People())()));
		}

		[Fact]
		public void EmptyListShowsTheEmptyRecordsText()
		{
			string html = new Browser().Get(JobPages.Listed(new System.Collections.Generic.List<Person>())());
			Assert.Contains("<span>No records to display.</span>", html);
			Assert.DoesNotContain("~TR~1~", html);
		}
	}
}
