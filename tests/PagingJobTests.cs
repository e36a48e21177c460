using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Xunit;

namespace Tests
{
	/// <summary>What the paging, data and client job tests read from the grid's output.</summary>
	internal static class JobPage
	{
		/// <summary>The page binds its list on every request and calls DataBind on the first one, as 003 does.</summary>
		internal static void Bind(GridGroupingControl g, bool post)
		{
			g.DataSource = GridJobTests.People();
			if (!post)
				g.DataBind();
		}

		internal static DataTable Table()
		{
			DataTable t = new DataTable("People");
			t.Columns.Add("Name", typeof(string));
			t.Columns.Add("City", typeof(string));
			t.Columns.Add("Age", typeof(int));
			foreach (Person p in GridJobTests.People())
				t.Rows.Add(p.Name, p.City, p.Age);
			return t;
		}

		/// <summary>The names shown in the record rows, in order, e.g. "Ana,Bruno".</summary>
		internal static string Names(string html)
		{
			List<string> names = new List<string>();
			foreach (Match row in Regex.Matches(html, "<tr id=\"Grid1~TR~[^\"]*\"[^>]*>(.*?)</tr>", RegexOptions.Singleline))
			{
				Match name = Regex.Match(row.Groups[1].Value, ">(Ana|Bruno|Carla|Davi|Elisa)<");
				if (name.Success)
					names.Add(name.Groups[1].Value);
			}
			return string.Join(",", names);
		}

		/// <summary>The grid's HTML out of a callback answer ("0|{"html":...,"script":...}"; a new event validation may precede the JSON).</summary>
		internal static string CallbackHtml(string answer)
		{
			string json = answer.Substring(answer.IndexOf('{'));
			Dictionary<string, object> result = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(json);
			return (string)result["html"];
		}
	}

	public class PagingJobTests
	{
		internal static void PagedWithPagerBar(GridGroupingControl g, bool post)
		{
			JobPage.Bind(g, post);
			g.PageSize = 2;
			PagerBar bar = new PagerBar(); // markup <ButtonBars>: the bar is there at every request
			PagerBar.AddDefaultPagerBarButtons(bar);
			g.ButtonBars.Add(bar);
		}

		private static string Post(Browser b, string argument)
		{
			return b.PostBack(new GridPage(PagedWithPagerBar), "Grid1", argument);
		}

		[Fact]
		public void PagerBarShowsOnePageAndTheNextAfterNextPage()
		{
			Browser b = new Browser();
			string html = b.Get(new GridPage(PagedWithPagerBar));
			Assert.Equal("Ana,Bruno", JobPage.Names(html));
			Assert.Contains("Grid1_td_MoveNextPage_1", html);
			Assert.Contains("<option value=\"3\"", html);

			html = Post(b, "NEXTPAGE:BB:x:0~1");
			Assert.Equal("Carla,Davi", JobPage.Names(html));
			Assert.Contains(".currentPage=2;", html);
		}

		[Fact]
		public void PagerBarButtonShowsTheImageSetInItsOwnFolder()
		{
			string html = new Browser().Get(new GridPage((g, post) =>
			{
				PagedWithPagerBar(g, post);
				g.Images.BtnNextPage = "/images/next.gif";
			}));
			Assert.Contains("<img src=\"/images/next.gif\"", html);
		}

		[Fact]
		public void NextPageStopsAtTheLastPage()
		{
			Browser b = new Browser();
			b.Get(new GridPage(PagedWithPagerBar));
			Post(b, "NEXTPAGE:BB:x:0~1");
			Post(b, "NEXTPAGE:BB:x:0~1");
			string html = Post(b, "NEXTPAGE:BB:x:0~1");
			Assert.Equal("Elisa", JobPage.Names(html));
			Assert.Contains(".currentPage=3;", html);
			Assert.Contains(".isLastPage=true;", html);
			Assert.Contains("\"Grid1_td_MoveNextPage_1\":{\"disabled\":\"disabled\"}", html);
		}

		[Fact]
		public void GoToPageAndPrevPage()
		{
			Browser b = new Browser();
			b.Get(new GridPage(PagedWithPagerBar));
			Assert.Equal("Elisa", JobPage.Names(Post(b, "GOTOPAGE:BB:3:0~3")));
			Assert.Equal("Carla,Davi", JobPage.Names(Post(b, "PREVPAGE:BB:x:0~0")));
		}

		[Fact]
		public void LastAndFirstShowThePageOfTheLastAndFirstRecord()
		{
			Browser b = new Browser();
			b.Get(new GridPage(PagedWithPagerBar));
			string html = Post(b, "LAST:BB:x:x");
			Assert.Equal("Elisa", JobPage.Names(html));
			Assert.Contains("value=\"Grid1~TR~1~_TOPGROUP_^4\"", html);
			Assert.Equal("Ana,Bruno", JobPage.Names(Post(b, "FIRST:BB:x:x")));
		}

		[Fact]
		public void BadPageNumbers()
		{
			Browser b = new Browser();
			b.Get(new GridPage(PagedWithPagerBar));
			// past the end: the last page with rows
			string html = Post(b, "GOTOPAGE:BB:9:0~3");
			Assert.Equal("Elisa", JobPage.Names(html));
			Assert.Contains(".currentPage=3;", html);
			// zero and below are ignored
			Assert.Equal("Elisa", JobPage.Names(Post(b, "GOTOPAGE:BB:0:0~3")));
			Assert.Equal("Elisa", JobPage.Names(Post(b, "GOTOPAGE:BB:-2:0~3")));
			// no page number: nothing happens
			Assert.Equal("Elisa", JobPage.Names(Post(b, "GOTOPAGE:BB::0~3")));
		}

		[Fact]
		public void ChangePageSize()
		{
			Browser b = new Browser();
			b.Get(new GridPage(PagedWithPagerBar));
			string html = Post(b, "CHANGEPAGESIZE:BB:3:0~4");
			Assert.Equal("Ana,Bruno,Carla", JobPage.Names(html));
			Assert.Contains(".pageSize=3;", html);
		}

		[Fact]
		public void PageSizeBoxTakesANewSize()
		{
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				PagedWithPagerBar(g, post);
				((ButtonBar)g.ButtonBars[0]).BarItems.Add(new ButtonBarItem(ButtonBarItemType.ChangePageSize));
			};
			string html = new Browser().Get(new GridPage(setUp));
			Assert.Matches("<input id=\"Grid1PageSizeEdit0~5\"[^>]*>", html); // not disabled
		}

		[Fact]
		public void PagingCaptionAndPageListAreLocalized()
		{
			Browser b = new Browser();
			string html = b.Get(new GridPage(PagedWithPagerBar));
			Assert.Matches(">\\s*Page 2\\s*</option>", html);
			html = Post(b, "NEXTPAGE:BB:x:0~1");
			Assert.Contains(">5 Items (records 3 to 4) </td>", html);
		}

		[Fact]
		public void GridPagerLinksPageTheGrid()
		{
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				JobPage.Bind(g, post);
				GridPager pager = new GridPager();
				pager.ID = "Pager1";
				pager.PagingControlID = "Grid1";
				pager.PageSize = 2;
				g.Page.Form.Controls.Add(pager);
				if (!post) // the items come back from view state
					pager.PagerItems.Add(new NumericGridPagerItem());
			};
			Browser b = new Browser();
			string html = b.Get(new GridPage(setUp));
			Assert.Equal("Ana,Bruno", JobPage.Names(html));
			Assert.Contains("<div id=\"Pager1\" class=\"GridPager_Default\">", html);
			Assert.Contains("<span class=\"CurrentItem\">1</span>", html);

			html = b.PostBack(new GridPage(setUp), "Pager1$ctl00$ctl01", "");
			Assert.Equal("Carla,Davi", JobPage.Names(html));
			Assert.Contains("<span class=\"CurrentItem\">2</span>", html);
		}

		[Fact]
		public void GridPagerWritesItsSizeAndMarkupAttributes()
		{
			string html = new Browser().Get(new GridPage((g, post) =>
			{
				JobPage.Bind(g, post);
				GridPager pager = new GridPager();
				pager.ID = "Pager1";
				pager.PagingControlID = "Grid1";
				pager.Width = Unit.Percentage(50);
				pager.Height = new Unit(2, UnitType.Em);
				((IAttributeAccessor)pager).SetAttribute("title", "Pages"); // as the parser sets title="Pages"
				g.Page.Form.Controls.Add(pager);
			}));
			Assert.Contains("<div id=\"Pager1\" class=\"GridPager_Default\" title=\"Pages\" style=\"width:50%;height:2em;\">", html);
		}

		[Fact]
		public void GridPagerOnDemandMovesBackWhenTheLastPageEmpties()
		{
			int count = 5; // Elisa alone on the last page, then she is gone: 4 rows, 2 a page
			int loads = 0, loadsForItems = 0;
			Func<int, int, List<Person>> rows = (start, max) => GridJobTests.People().GetRange(start, Math.Max(0, Math.Min(max, count - start)));
			Action<GridGroupingControl> markup = g =>
			{
				IPagingContainer container = g;
				container.IsPagingOnDemand = true;
				container.OnDemandTotalRowCount += (s, e) => e.TotalRowCount = count;
				container.OnDemandDataSourceLoad += (s, e) => { loads++; e.PagedDataSource = rows(e.PagedRows, e.MaximumRows); };
			};
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				GridPager pager = new GridPager();
				pager.ID = "Pager1";
				pager.PagingControlID = "Grid1";
				pager.PageSize = 2;
				g.Page.Form.Controls.Add(pager);
				g.DataSource = rows(pager.StartRowIndex, pager.PageSize);
				if (!post)
				{
					g.DataBind();
					NextPreviousGridPagerItem item = new NextPreviousGridPagerItem();
					item.ShowLastPageButton = true;
					item.LastPageText = "Last";
					int before = loads;
					pager.PagerItems.Add(item);
					pager.PagerItems.Add(new NumericGridPagerItem());
					loadsForItems = loads - before;
				}
			};
			Browser b = new Browser();
			b.Get(new GridPage(markup, setUp));
			Assert.Equal(2, loadsForItems); // one load for each item added
			Assert.Equal("Elisa", JobPage.Names(b.PostBack(new GridPage(markup, setUp), "Pager1$ctl00$ctl00", "")));
			count = 4;
			string html = b.PostBack(new GridPage(markup, setUp), "", "");
			Assert.Equal("Carla,Davi", JobPage.Names(html));
			Assert.Contains(".currentPage=2;", html);
		}
	}
}
