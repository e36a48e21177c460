/*
 * Drives the grid through a simulated browser and checks what its client-side jobs send back:
 * printing, dropped rows, callback answers, state kept across callbacks, auto-format styling and
 * button images. Each test builds a set-up delegate that binds the grid and sets its options, and
 * wraps it in a new GridPage for every request. One Browser is reused, so each callback or
 * postback sends the state that the previous answer left. The same set-up runs on the first Get
 * and on each later request; its bool says whether the request is a postback.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Xunit;

namespace Tests
{
	public class ClientJobTests
	{
		/// <summary>
		/// Binds the five records and then shows two a page. The first page is therefore Ana,Bruno,
		/// and a print that lists all five stands apart from the paged view.
		/// </summary>
		private static void Paged(GridGroupingControl g, bool post)
		{
			JobPage.Bind(g, post);
			g.PageSize = 2;
		}

		[Fact]
		public void PrintShowsAllRecordsAndCallsThePrintScriptThenPrintEndRestoresThePage()
		{
			// with callbacks on (the default) the print button calls back and the answer's script prints
			Browser b = new Browser();
			b.Get(new GridPage(Paged));
			string answer = b.Callback(new GridPage(Paged), "Grid1", "PRINT_START:BB:x:");
			Assert.Equal("Ana,Bruno,Carla,Davi,Elisa", JobPage.Names(JobPage.CallbackHtml(answer)));
			Assert.Contains("gridObj.Print(", answer);
			Assert.Matches(@"gridObj\.Print\(\\u0027[^\\]*WebResource\.axd\?d=", answer);

			// PRINT_END, sent from the same Browser, brings back the two-record page and carries
			// no further Print call.
			answer = b.Callback(new GridPage(Paged), "Grid1", "PRINT_END:BB:x:");
			Assert.Equal("Ana,Bruno", JobPage.Names(JobPage.CallbackHtml(answer)));
			Assert.DoesNotContain("gridObj.Print(", answer);

			// without callbacks the page posts back and its start-up script prints
			Action<GridGroupingControl, bool> posting = (g, post) =>
			{
				Paged(g, post);
				g.EnableCallbacks = false;
			};
			b = new Browser();
			b.Get(new GridPage(posting));
			// With callbacks off, the same argument goes as a postback. The Print call then sits
			// in the full page, with a plain quote instead of the escaped one.
			string html = b.PostBack(new GridPage(posting), "Grid1", "PRINT_START:BB:x:");
			Assert.Equal("Ana,Bruno,Carla,Davi,Elisa", JobPage.Names(html));
			Assert.Matches(@"_ggcGrid1\.Print\('[^']*WebResource\.axd\?d=", html);
		}

		[Fact]
		public void DroppedRowsReachOnRowsDropped()
		{
			List<string> dropped = new List<string>();
			string target = null;
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				JobPage.Bind(g, post);
				g.AllowDragOnSelect = true;
				g.OnRowsDropped += (s, e) =>
				{
					// Collects the names in the order the event lists them; the assertion below
					// depends on that order.
					foreach (Syncfusion.Grouping.Record r in e.DraggedItems)
						dropped.Add((string)r.GetValue("Name"));
					target = e.TargetHtmlElementId;
				};
			};
			Browser b = new Browser();
			b.Get(new GridPage(setUp));
			// Each row id ends in the record's index. In the bound order
			// Ana,Bruno,Carla,Davi,Elisa, ^1 and ^3 are Bruno and Davi, while ^9 is past the fifth
			// record.
			b.PostBack(new GridPage(setUp), "Grid1",
				"{\"SourceType\":\"DragDropRows\",\"Rows\":[\"Grid1~TR~1~_TOPGROUP_^1\",\"Grid1~TR~1~_TOPGROUP_^3\",\"Grid1~TR~1~_TOPGROUP_^9\"],\"TargetHtmlElement\":\"bin\"}");
			// a row id that names no record is left out
			Assert.Equal(new[] { "Bruno", "Davi" }, dropped);
			Assert.Equal("bin", target);
		}

		[Fact]
		public void CallbackAnswersWithTheRefreshedGridOnly()
		{
			Browser b = new Browser();
			b.Get(new GridPage(JobPage.Bind));
			// Column 2 is the age column, so an ascending sort puts Davi first and Elisa last. The
			// answer holds only the grid's div, with no form or page around it.
			string answer = b.Callback(new GridPage(JobPage.Bind), "Grid1", "SORT:CH:_TOPGROUP_~CH~2:");
			string html = JobPage.CallbackHtml(answer);
			Assert.StartsWith("<div id=\"Grid1\">", html);
			Assert.DoesNotContain("<form", html);
			Assert.Equal("Davi,Bruno,Ana,Carla,Elisa", JobPage.Names(html));
		}

		[Fact]
		public void ChainedCallbacksKeepPageSortAndFilterForTheNextCallbackAndPostBack()
		{
			// each answer carries the grid's state to the next callback or postback
			Action<GridGroupingControl, bool> pager = PagingJobTests.PagedWithPagerBar;
			Action<GridGroupingControl, bool> filtered = (g, post) =>
			{
				JobPage.Bind(g, post);
				g.TableDescriptor.AllowFilter = true;
				g.TopLevelGroupOptions.ShowFilterBar = true;
			};
			Browser b = new Browser();
			Func<Action<GridGroupingControl, bool>, string, string> call = (setUp, argument) =>
				JobPage.Names(JobPage.CallbackHtml(b.Callback(new GridPage(setUp), "Grid1", argument)));
			b.Get(new GridPage(pager));
			// The pager set-up shows two records a page, so page 2 is Carla,Davi and page 3 is
			// Elisa alone.
			Assert.Equal("Carla,Davi", call(pager, "NEXTPAGE:BB:0~1:0~1"));
			Assert.Equal("Elisa", call(pager, "NEXTPAGE:BB:0~1:0~1"));
			// Sorting keeps the third page. Ascending by age, page 3 still holds Elisa; the second
			// click sorts descending (Elisa,Carla,Ana,Bruno,Davi), so page 3 becomes Davi.
			Assert.Equal("Elisa", call(pager, "SORT:CH:_TOPGROUP_~CH~2:"));
			Assert.Equal("Davi", call(pager, "SORT:CH:_TOPGROUP_~CH~2:"));
			// A postback after the callbacks still sees page 3 and the descending sort, so
			// PREVPAGE lands on page 2: Ana,Bruno.
			Assert.Equal("Ana,Bruno", JobPage.Names(b.PostBack(new GridPage(pager), "Grid1", "PREVPAGE:BB:0~1:0~1")));

			b = new Browser();
			b.Get(new GridPage(filtered));
			// The Salvador filter leaves Bruno and Elisa. The two age sorts that follow reorder
			// only those two, and clearing the filter by postback keeps the descending order.
			Assert.Equal("Bruno,Elisa", call(filtered, "FILTER:FB:Grid1~FB~0~_TOPGROUP_^City:Salvador"));
			Assert.Equal("Bruno,Elisa", call(filtered, "SORT:CH:_TOPGROUP_~CH~2:"));
			Assert.Equal("Elisa,Bruno", call(filtered, "SORT:CH:_TOPGROUP_~CH~2:"));
			Assert.Equal("Elisa,Carla,Ana,Bruno,Davi", JobPage.Names(b.PostBack(new GridPage(filtered), "Grid1", "FILTER:FB:Grid1~FB~0~_TOPGROUP_^City:(All)")));

			// the answer renders the filter boxes as a postback does
			Action<GridGroupingControl, bool> boxes = (g, post) =>
			{
				// Puts a ScriptManager first in the form, ahead of the grid, for the filter bar's
				// text cell.
				g.Page.Form.Controls.AddAt(0, new System.Web.UI.ScriptManager());
				filtered(g, post);
				g.TopLevelGroupOptions.ShowFilterBarTextCell = true;
			};
			b = new Browser();
			b.Get(new GridPage(boxes));
			Assert.Equal("Bruno,Elisa", call(boxes, "{\"SourceType\":\"FilterText\",\"FilterString\":\"Sal*\",\"FilterType\":\"Like\",\"ColumnName\":\"City\"}"));
			// b.Html is the page as the browser now holds it, so the callback's answer must have
			// written the typed text into the box's value.
			Assert.Contains("value=\"Sal*\" name=\"Grid1~FB~0~_TOPGROUP_$CityInnerTextBox\"", b.Html);
		}

		[Fact]
		public void AutoFormatLinksItsStyleSheetAndClassesTheCells()
		{
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				JobPage.Bind(g, post);
				g.AutoFormat = "Office 2007 Blue";
			};
			Browser b = new Browser();
			string html = b.Get(new GridPage(setUp));
			// The chosen AutoFormat adds a style sheet linked from WebResource.axd. It also
			// prefixes its class names on the table, the record cells and the headers.
			Assert.Matches("<link rel=\"stylesheet\" type=\"text/css\" href=\"WebResource.axd\\?d=[^\"]+\"", html);
			Assert.Matches("<table[^>]* id=\"Grid1~OT~\"[^>]* class=\"GridOffice2007Blue\"", html);
			Assert.Contains("class=\"GridOffice2007BlueAnyRecord\"", html);
			Assert.Contains("class=\"GridOffice2007BlueColumnHeaders\"", html);
			Assert.Equal("Ana,Bruno,Carla,Davi,Elisa", JobPage.Names(html));
		}

		[Fact]
		public void BarButtonImagesAreServedAsWebResources()
		{
			Action<GridGroupingControl, bool> setUp = PagingJobTests.PagedWithPagerBar;
			string html = new Browser().Get(new GridPage(setUp));
			// The pager's next button carries its image as a web resource, and the same address
			// also appears in the client script for the enabled state.
			Match next = Regex.Match(html, "<button id=\"Grid1_MoveNextPage_1\"[^>]*><img src=\"(WebResource.axd\\?d=[^\"]+)\"");
			Assert.True(next.Success);
			Assert.Contains(".enbBtnNextUrl=\"WebResource.axd?d=", html);
			// Fails if the indicator image is not embedded in the grid's assembly under this exact
			// manifest name.
			Assert.NotNull(typeof(GridGroupingControl).Assembly.GetManifestResourceInfo("Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.Images.Indicator.gif"));
		}
	}
}
