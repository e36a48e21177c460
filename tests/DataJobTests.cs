/*
 * Tests the grid's data jobs through full postbacks: sorting, grouping, column moves and sizes,
 * the filter bar and filter texts, search, view-state and session caching, schema XML, a custom
 * engine and filter error messages. Each test passes a set-up delegate that runs on every request.
 * A Browser carries the rendered page, view state and hidden fields from one request to the next,
 * so most assertions check what survives a round trip. Post sends a grid event argument plus
 * optional field name and value pairs, and Headers and JobPage.Names read the result back out of
 * the HTML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Common;
using Xunit;

namespace Tests
{
	/// <summary>An engine a page plugs in through GridEngineFactory.</summary>
	public class CustomGridEngine : GridEngine
	{
	}

	/// <summary>
	/// Installed as GridEngineFactory.Factory, it gives a grid created meanwhile a
	/// CustomGridEngine, which the engine test asserts.
	/// </summary>
	public class CustomGridEngineFactory : GridEngineFactoryBase
	{
		public override GridEngine CreateEngine()
		{
			return new CustomGridEngine();
		}
	}

	/// <summary>A data object whose items have a field that may be empty.</summary>
	public static class MemberStore
	{
		/// <summary>
		/// Age is nullable, so Bruno, who is given no age, carries an empty field through the data
		/// source control and view state.
		/// </summary>
		public class Member
		{
			public string Name { get; set; }
			public int? Age { get; set; }
		}

		/// <summary>
		/// The ObjectDataSource calls this method by its name, "Select". Bruno has no Age.
		/// </summary>
		public static List<Member> Select()
		{
			return new List<Member> { new Member { Name = "Ana", Age = 31 }, new Member { Name = "Bruno" }, new Member { Name = "Davi", Age = 19 } };
		}
	}

	public class DataJobTests
	{
		/// <summary>
		/// Field names and values follow the argument in pairs and are posted as hidden fields.
		/// </summary>
		private static string Post(Browser b, Action<GridGroupingControl, bool> setUp, string argument, params string[] fields)
		{
			return b.PostBack(new GridPage(setUp), "Grid1", argument, fields);
		}

		// A header click as the client sends it: Ctrl and Shift state in the hidden fields.
		private static string Sort(Browser b, Action<GridGroupingControl, bool> setUp, int column)
		{
			// The column number is the header's index among the shown columns. In the bound order
			// Name,City,Age, for example, 1 is City and 2 is Age.
			return Post(b, setUp, "SORT:CH:_TOPGROUP_~CH~" + column + ":", "Grid1CtrlPressed", "false", "Grid1ShiftPressed", "false");
		}

		/// <summary>
		/// Turns the filter bar on, so each column gets a drop-down that posts FILTER arguments
		/// with the chosen value.
		/// </summary>
		private static void Filtered(GridGroupingControl g, bool post)
		{
			JobPage.Bind(g, post);
			g.TableDescriptor.AllowFilter = true;
			g.TopLevelGroupOptions.ShowFilterBar = true;
		}

		// The data comes back from view state before the row states (expanded groups) are applied; a list set
		// again in Page_Load would make the engine build its groups anew.
		private static void Grouping(GridGroupingControl g, bool post)
		{
			// With ViewState caching, later requests need no binding, so DataSource is set only on
			// the first request.
			g.DataSourceCachingMode = DataSourceCachingMode.ViewState;
			g.ShowGroupDropArea = true;
			if (!post)
			{
				g.DataSource = JobPage.Table();
				g.DataBind();
			}
		}

		// The column headers' texts in display order, e.g. "City,Age,Name".
		private static string Headers(string html)
		{
			// Matches each column header cell by its CH id and strips the tags inside it.
			// RegexOptions.Singleline lets .*? cross line breaks within a cell.
			MatchCollection ms = Regex.Matches(html, "<td id=\"Grid1\\+_TOPGROUP_~CH~\\d+\"[^>]*>(.*?)</td>", RegexOptions.Singleline);
			string[] texts = new string[ms.Count];
			for (int i = 0; i < ms.Count; i++)
				texts[i] = Regex.Replace(ms[i].Groups[1].Value, "<[^>]*>", "").Trim();
			return string.Join(",", texts);
		}

		[Fact]
		public void SortByHeaderAscendingThenDescendingThenAnotherColumn()
		{
			Browser b = new Browser();
			b.Get(new GridPage(JobPage.Bind));
			// The first click on the age header sorts ascending; the second click on the same
			// header sorts descending.
			Assert.Equal("Davi,Bruno,Ana,Carla,Elisa", JobPage.Names(Sort(b, JobPage.Bind, 2)));
			Assert.Equal("Elisa,Carla,Ana,Bruno,Davi", JobPage.Names(Sort(b, JobPage.Bind, 2)));
			// another header replaces the sort by age (City, then the list order within a city)
			Assert.Equal("Davi,Ana,Carla,Bruno,Elisa", JobPage.Names(Sort(b, JobPage.Bind, 1)));
		}

		[Fact]
		public void GroupDropAreaTemplateShowsUntilAColumnIsGrouped()
		{
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				g.GroupDropAreaTemplate = new Tpl(c => c.Controls.Add(new System.Web.UI.LiteralControl("<b>Drop here</b>")));
				g.TableDescriptor.GroupCaptionTemplate = new Tpl(c => c.Controls.Add(new System.Web.UI.LiteralControl("<i>Caption</i>")));
				JobPage.Bind(g, post);
			};
			Browser b = new Browser();
			string html = b.Get(new GridPage(setUp));
			Assert.Contains("<b>Drop here</b>", html);
			Assert.DoesNotContain("Drag&nbsp;columns&nbsp;here", html);
			// GROUP on header 1 groups by City. The drop-area template then goes away, and each
			// group row (GTR) gets exactly one caption template.
			html = Post(b, setUp, "GROUP:CH:_TOPGROUP_~CH~1:-1");
			Assert.DoesNotContain("Drop here", html);
			Assert.Equal(Regex.Matches(html, "<tr id=\"Grid1~GTR~").Count, Regex.Matches(html, "<i>Caption</i>").Count);
		}

		[Fact]
		public void GroupShowsCaptionsWithCountsExpandCollapseAndUngroup()
		{
			Browser b = new Browser();
			b.Get(new GridPage(Grouping));
			// Grouping by City leaves every group collapsed, so no record name shows. Davi, alone
			// in Natal, is the name checked.
			string html = Post(b, Grouping, "GROUP:CH:_TOPGROUP_~CH~1:-1");
			Assert.Contains("id=\"Grid1+_TOPGROUP_~GH~1\"", html);
			Assert.Contains(">City: Natal - 1 Items<", html);
			Assert.Contains(">City: Recife - 2 Items<", html);
			Assert.Contains(">City: Salvador - 2 Items<", html);
			Assert.DoesNotContain("Davi", JobPage.Names(html));

			// Group ^0 is Natal, the first group. The same argument toggles it open and then
			// closed again, and Davi appears and disappears with it.
			html = Post(b, Grouping, "GROUP_EXPAND:GTR:Grid1~GTR~1~_TOPGROUP_^0:");
			Assert.Contains("Davi", JobPage.Names(html));
			html = Post(b, Grouping, "GROUP_EXPAND:GTR:Grid1~GTR~1~_TOPGROUP_^0:");
			Assert.DoesNotContain("Davi", JobPage.Names(html));

			// UNGROUP on the group-header id removes the captions and brings back the bound order.
			html = Post(b, Grouping, "UNGROUP:GH:_TOPGROUP_~GH~1:-1");
			Assert.DoesNotContain("City: Natal", html);
			Assert.Equal("Ana,Bruno,Carla,Davi,Elisa", JobPage.Names(html));
		}

		[Fact]
		public void MoveResizeAndHideColumns()
		{
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				JobPage.Bind(g, post);
				g.TableLayoutMode = TableLayoutMode.Fixed;
			};
			Browser b = new Browser();
			// the headers the client drags are written hidden beside the table, one for each shown column
			Assert.Equal(3, Regex.Matches(b.Get(new GridPage(setUp)), "<div id=\"Grid1\\+_TOPGROUP_~DH~\\d\"").Count);
			// Moving header 0 (Name) to position 2 turns Name,City,Age into City,Age,Name.
			string html = Post(b, setUp, "MOVECOLUMN:CH:_TOPGROUP_~CH~0:2");
			Assert.Equal("City,Age,Name", Headers(html));
			// postbacks by other controls keep the order (view state)
			b.PostBack(new GridPage(setUp), "", "");
			// This postback reads only the view state that the one before it wrote, so the order
			// has survived a full round trip.
			Assert.Equal("City,Age,Name", Headers(b.PostBack(new GridPage(setUp), "", "")));

			// RESIZECOLUMN on header 1 with 150 shows up as the width of a col element.
			html = Post(b, setUp, "RESIZECOLUMN:CH:_TOPGROUP_~CH~1:150");
			Assert.Contains("<col style=\"width:150px\">", html);
			// the client's drag sizer posts the widths in a hidden field
			html = b.PostBack(new GridPage(setUp), "", "", "Grid1ResizedColumns", "_TOPGROUP_~CH~2;77;");
			// Both widths stay: the hidden field sizes header 2 to 77 without undoing the earlier
			// 150.
			Assert.Contains("<col style=\"width:77px\">", html);
			Assert.Contains("<col style=\"width:150px\">", html);

			// The hidden-column state posted for City hides that column, leaving Age,Name, which
			// the two later postbacks must keep.
			html = b.PostBack(new GridPage(setUp), "", "", "Grid1HiddenColState", "x:City:added");
			Assert.Equal("Age,Name", Headers(html));
			b.PostBack(new GridPage(setUp), "", "");
			Assert.Equal("Age,Name", Headers(b.PostBack(new GridPage(setUp), "", "")));
		}

		[Fact]
		public void FilterBarHidesRowsAndAllShowsThemAgain()
		{
			Browser b = new Browser();
			string html = b.Get(new GridPage(Filtered));
			Assert.Contains("id=\"Grid1~FB~0~_TOPGROUP_^City\"", html);
			// Recife keeps Ana and Carla, and the (All) item then clears the column's filter.
			html = Post(b, Filtered, "FILTER:FB:Grid1~FB~0~_TOPGROUP_^City:Recife");
			Assert.Equal("Ana,Carla", JobPage.Names(html));
			Assert.Equal("Ana,Bruno,Carla,Davi,Elisa", JobPage.Names(Post(b, Filtered, "FILTER:FB:Grid1~FB~0~_TOPGROUP_^City:(All)")));

			// The item texts come from the grid's strings (a pt-BR satellite here, as <%@ Page UICulture="pt-BR" %>); the values stay.
			GridPage page = new GridPage(Filtered);
			page.UICulture = "pt-BR";
			// Filtering on Natal leaves Davi, so the posted value is read the same way under the
			// pt-BR UI culture.
			html = b.PostBack(page, "Grid1", "FILTER:FB:Grid1~FB~0~_TOPGROUP_^City:Natal");
			Assert.Equal("Davi", JobPage.Names(html));
			Assert.Contains("value=\"(All)\">(Todos)</option>", html);
			Assert.Contains("value=\"(Custom...)\">(Personalizado...)</option>", html);
			Assert.Contains("value=\"(Empty)\">(Vazio)</option>", html);
		}

		[Fact]
		public void FilterBarCustomConditionsAndEmpty()
		{
			Browser b = new Browser();
			b.Get(new GridPage(Filtered));
			// the filter dialog's lines: column, And/Or, then operator and value pairs; the drop-down still posts its old value
			string html = Post(b, Filtered, "FILTER:FB:Custom~Grid1~FB~0~_TOPGROUP_^Age:Age\tAnd\tGreaterThan\t20\tLessThan\t45", "Grid1~FB~0~_TOPGROUP_^Age", "(All)");
			// Ages above 20 and below 45 keep Ana, Bruno and Carla. The drop-down then marks
			// (Custom...) as selected, even though it posted (All).
			Assert.Equal("Ana,Bruno,Carla", JobPage.Names(html));
			Assert.Contains("<option selected=\"selected\" value=\"(Custom...)\">", html);
			// With Or, ages below 20 or above 45 leave only Davi and Elisa; this custom condition
			// replaces the one before it.
			html = Post(b, Filtered, "FILTER:FB:Custom~Grid1~FB~0~_TOPGROUP_^Age:Age\tOr\tLessThan\t20\tGreaterThan\t45");
			Assert.Equal("Davi,Elisa", JobPage.Names(html));
			// (All) takes the custom filter off again
			Assert.Equal("Ana,Bruno,Carla,Davi,Elisa", JobPage.Names(Post(b, Filtered, "FILTER:FB:Grid1~FB~0~_TOPGROUP_^Age:(All)")));
			// (Empty): no city is empty
			html = Post(b, Filtered, "FILTER:FB:Grid1~FB~0~_TOPGROUP_^City:(Empty)");
			// Names returns an empty string when no record row is left.
			Assert.Equal("", JobPage.Names(html));
		}

		[Fact]
		public void FilterThatMatchesNothingShowsTheEmptyRecordsText()
		{
			Browser b = new Browser();
			b.Get(new GridPage(Filtered));
			// A value that no record has leaves no rows, and the grid shows its empty-records text
			// in their place.
			string html = Post(b, Filtered, "FILTER:FB:Grid1~FB~0~_TOPGROUP_^City:Nowhere");
			Assert.Equal("", JobPage.Names(html));
			Assert.Contains("No records to display.", html);
		}

		[Fact]
		public void FilterBoxTextsFilterOneAfterAnother()
		{
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				Filtered(g, post);
				g.TopLevelGroupOptions.ShowFilterBarTextCell = true;
			};
			string changed = null;
			Action<GridGroupingControl, bool> watched = (g, post) =>
			{
				setUp(g, post);
				// Records the FilterString that FilterTextChanged reports for the posted text.
				g.FilterTextChanged += (s, e) => changed = e.FilterString;
			};
			// the filter box needs a ScriptManager, in the markup as on a served page (so the view state finds the grid)
			Action<GridGroupingControl> markup = g => g.Parent.Controls.AddAt(0, new System.Web.UI.ScriptManager());
			Browser b = new Browser();
			// The first request renders without the handler; watched adds it only on the postback
			// that must raise the event.
			b.Get(new GridPage(markup, setUp));
			string html = b.PostBack(new GridPage(markup, watched), "Grid1", "{\"SourceType\":\"FilterText\",\"FilterString\":\"Sal*\",\"FilterType\":\"Like\",\"ColumnName\":\"City\"}");
			Assert.Equal("Bruno,Elisa", JobPage.Names(html));
			Assert.Equal("Sal*", changed);
			// a new text replaces the column's earlier one
			html = b.PostBack(new GridPage(markup, setUp), "Grid1", "{\"SourceType\":\"FilterText\",\"FilterString\":\"Rec*\",\"FilterType\":\"Like\",\"ColumnName\":\"City\"}");
			Assert.Equal("Ana,Carla", JobPage.Names(html));
			// NoFilter with an empty string takes the City text filter off, bringing back all five
			// records.
			html = b.PostBack(new GridPage(markup, setUp), "Grid1", "{\"SourceType\":\"FilterText\",\"FilterString\":\"\",\"FilterType\":\"NoFilter\",\"ColumnName\":\"City\"}");
			Assert.Equal("Ana,Bruno,Carla,Davi,Elisa", JobPage.Names(html));

			// while typing (active filtering) the text begins the values, a quote or pattern character taken as itself
			System.Collections.Generic.List<Person> people = GridJobTests.People();
			// Index 3 is Davi, moved to a city with a quote, so the active filter must treat ' as
			// a plain character.
			people[3].City = "Sant'Ana";
			Action<GridGroupingControl, bool> active = (g, post) =>
			{
				g.DataSource = people;
				// Unlike JobPage.Bind, the list is assigned on every request but bound only on the
				// first.
				if (!post)
					g.DataBind();
				g.TableDescriptor.AllowFilter = true;
				g.TopLevelGroupOptions.ShowFilterBar = true;
				g.TopLevelGroupOptions.ShowFilterBarTextCell = true;
				g.TopLevelGroupOptions.AllowActiveFilteringMode = true;
			};
			b = new Browser();
			b.Get(new GridPage(markup, active));
			// Each pair is the typed text and the names expected. Sal gives the two in Salvador,
			// Sant'A gives only Davi, and Sal_ gives nothing, since _ is not a wildcard here.
			foreach (string[] typed in new[] { new[] { "Sal", "Bruno,Elisa" }, new[] { "Sant'A", "Davi" }, new[] { "Sal_", "" } })
			{
				html = b.PostBack(new GridPage(markup, active), "Grid1", "{\"SourceType\":\"FilterText\",\"FilterString\":\"" + typed[0] + "\",\"FilterType\":\"ActiveFilter\",\"ColumnName\":\"City\"}");
				Assert.Equal(typed[1], JobPage.Names(html));
			}
		}

		[Fact]
		public void SearchBoxFindsTextInAnyColumn()
		{
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				Grouping(g, post);
				g.ShowSearchBox = true;
			};
			Browser b = new Browser();
			b.Get(new GridPage(setUp));
			// SEARCH takes its text after the last colon. Sal occurs only in the Salvador records,
			// and it stays in the search box's value.
			string html = Post(b, setUp, "SEARCH:SB:x:Sal");
			Assert.Equal("Bruno,Elisa", JobPage.Names(html));
			Assert.Contains("value=\"Sal\"", html);
			// a quote or a pattern character in the text is taken literally; nothing matches
			Assert.Equal("", JobPage.Names(Post(b, setUp, "SEARCH:SB:x:O'Neil")));
			Assert.Equal("", JobPage.Names(Post(b, setUp, "SEARCH:SB:x:Sal_")));
			// an empty text takes the search off
			Assert.Equal("Ana,Bruno,Carla,Davi,Elisa", JobPage.Names(Post(b, setUp, "SEARCH:SB:x:")));

			// with every column templated there is no text to search in: all records stay
			Action<GridGroupingControl, bool> templated = (g, post) =>
			{
				setUp(g, post);
				// Replacing every column's ItemTemplate with a fixed literal leaves no field text
				// to match.
				foreach (GridColumnDescriptor c in g.TableDescriptor.Columns)
					c.ItemTemplate = new Tpl(x => x.Controls.Add(new System.Web.UI.LiteralControl("t")));
			};
			b = new Browser();
			b.Get(new GridPage(templated));
			html = Post(b, templated, "SEARCH:SB:x:Sal");
			Assert.Contains("value=\"Sal\"", html);
			// Counts the record rows by their TR ids, because the cells now show only the
			// template's text.
			Assert.Equal(5, Regex.Matches(html, "<tr id=\"Grid1~TR~").Count);
		}

		[Fact]
		public void ViewStateKeepsSortGroupAndExpandedGroupsAcrossPostbacks()
		{
			// a summary row and appearances set in code on the first request only, as 003 sets up its columns
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				Grouping(g, post);
				if (!post)
				{
					// Added on the first request only, so the summary row and the appearances
					// below must come back from view state for the later assertions to pass.
					g.TableDescriptor.SummaryRows.Add(new GridSummaryRowDescriptor("Total", new GridSummaryColumnDescriptor[] {
						new GridSummaryColumnDescriptor("AgeSum", SummaryType.Sum, "Age", "sum {Sum}") }));
					g.TableDescriptor.Columns["Age"].Appearance.AnyRecordFieldCell.Format = "0.00";
					g.TableDescriptor.Columns["City"].Appearance.AnyRecordFieldCell.BackColor = Color.LightGreen;
					g.TableDescriptor.Appearance.ColumnHeaderCell.BackColor = Color.Khaki;
				}
			};
			Browser b = new Browser();
			b.Get(new GridPage(setUp));
			// Sorts on Name, groups by City and opens the first group. The names after two
			// unrelated postbacks are then compared with those the expand showed.
			Sort(b, setUp, 0);
			Post(b, setUp, "GROUP:CH:_TOPGROUP_~CH~1:-1");
			string grouped = Post(b, setUp, "GROUP_EXPAND:GTR:Grid1~GTR~1~_TOPGROUP_^0:");
			// postbacks by another control: only the posted fields and view state
			b.PostBack(new GridPage(setUp), "", "");
			string html = b.PostBack(new GridPage(setUp), "", "");
			Assert.Equal(JobPage.Names(grouped), JobPage.Names(html));
			Assert.Contains(">City: Recife - 2 Items<", html);
			Assert.Contains("Davi", JobPage.Names(html));
			// Two summed values over Age from the Total row, plus an age written with the 0.00
			// format, all rendered after the postbacks.
			Assert.Contains(">sum 71<", html);
			Assert.Contains(">sum 167<", html);
			Assert.Contains(">40.00<", html);
			// The colours were set only on the first request, so finding them shows they were kept
			// in view state.
			Assert.Equal(3, Regex.Matches(html, "LightGreen", RegexOptions.IgnoreCase).Count);
			Assert.Equal(3, Regex.Matches(html, "Khaki", RegexOptions.IgnoreCase).Count);
		}

		[Fact]
		public void DataSourceCachedInViewStateOrSessionIsShownWithoutRebinding()
		{
			// Both caching modes must give the same result, and each gets a new Browser with its
			// own session.
			foreach (DataSourceCachingMode mode in new[] { DataSourceCachingMode.ViewState, DataSourceCachingMode.Session })
			{
				Action<GridGroupingControl, bool> setUp = (g, post) =>
				{
					g.DataSourceCachingMode = mode;
					if (!post)
					{
						g.DataSource = JobPage.Table();
						g.DataBind();
					}
				};
				Browser b = new Browser();
				b.Get(new GridPage(setUp));
				// The sort works on the cached rows, because set-up binds only on the first
				// request.
				string html = Sort(b, setUp, 2);
				Assert.Equal("Davi,Bruno,Ana,Carla,Elisa", JobPage.Names(html));
			}
		}

		[Fact]
		public void DataSourceControlWithANullableFieldIsCachedInViewState()
		{
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				g.DataSourceCachingMode = DataSourceCachingMode.ViewState;
				if (!post)
				{
					// An ObjectDataSource added to the page calls MemberStore.Select. After that,
					// only the view-state copy supplies the data, including Age's null.
					ObjectDataSource ods = new ObjectDataSource(typeof(MemberStore).AssemblyQualifiedName, "Select");
					ods.ID = "ods";
					g.Parent.Controls.Add(ods);
					g.DataSource = ods;
					g.DataBind();
				}
			};
			Browser b = new Browser();
			b.Get(new GridPage(setUp));
			// Sorting by Age (column 1 of Name,Age) puts the null first: Bruno, then Davi at 19
			// and Ana at 31.
			Assert.Equal("Bruno,Davi,Ana", JobPage.Names(Sort(b, setUp, 1)));
		}

		[Fact]
		public void ExpiredSessionCacheGivesAnEmptyGridNotAnError()
		{
			Action<GridGroupingControl, bool> setUp = (g, post) =>
			{
				g.DataSourceCachingMode = DataSourceCachingMode.Session;
				if (!post)
				{
					g.DataSource = JobPage.Table();
					g.DataBind();
				}
			};
			Browser first = new Browser();
			first.Get(new GridPage(setUp));
			// the same page posted back in a new session
			Browser later = new Browser();
			// Copying the HTML gives the new Browser the old page's view state and fields, but not
			// the session that holds the cached table.
			later.Html = first.Html;
			string html = later.PostBack(new GridPage(setUp), "", "");
			// There are no records to show, yet the grid's div is still rendered.
			Assert.Equal("", JobPage.Names(html));
			Assert.Contains("<div id=\"Grid1\">", html);
		}

		[Fact]
		public void SchemaXmlCarriesGroupingToAnotherGrid()
		{
			Browser b = new Browser();
			b.Get(new GridPage(Grouping));
			// This GridPage object is kept so that its Grid can be read after the group postback.
			// The column move is posted beforehand through a separate page.
			GridPage page = new GridPage(Grouping);
			Post(b, Grouping, "MOVECOLUMN:CH:_TOPGROUP_~CH~0:2");
			b.PostBack(page, "Grid1", "GROUP:CH:_TOPGROUP_~CH~1:-1");
			page.Grid.TableDescriptor.Columns["Age"].Appearance.AnyRecordFieldCell.BackColor = Color.LightGreen;
			StringWriter schema = new StringWriter();
			// WriteXmlSchema records the column order, the grouping and the Age colour as the
			// postbacks left the grid.
			using (XmlTextWriter w = new XmlTextWriter(schema))
				page.Grid.WriteXmlSchema(w);

			Action<GridGroupingControl, bool> other = (g, post) =>
			{
				Grouping(g, post);
				// The schema is applied on each request of the second grid, so its very first Get
				// already shows the grouping and the moved columns.
				g.ApplyXmlSchema(new XmlTextReader(new StringReader(schema.ToString())));
			};
			GridPage otherPage = new GridPage(other);
			string html = new Browser().Get(otherPage);
			Assert.Contains(">City: Salvador - 2 Items<", html);
			Assert.Equal("City,Age,Name", Headers(html));
			Assert.Equal(Color.LightGreen, otherPage.Grid.TableDescriptor.Columns["Age"].Appearance.AnyRecordFieldCell.BackColor);
		}

		[Fact]
		public void CustomEngineFromTheFactoryRendersTheRecords()
		{
			// The factory is static and shared, so the previous one is saved and put back in
			// finally, even when an assertion fails.
			GridEngineFactoryBase saved = GridEngineFactory.Factory;
			GridEngineFactory.Factory = new CustomGridEngineFactory();
			try
			{
				GridPage page = new GridPage(JobPage.Bind);
				string html = new Browser().Get(page);
				Assert.IsType<CustomGridEngine>(page.Grid.Engine);
				Assert.Equal("Ana,Bruno,Carla,Davi,Elisa", JobPage.Names(html));
			}
			finally
			{
				GridEngineFactory.Factory = saved;
			}
		}

		[Fact]
		public void FilterErrorIsShownInAConfirmBoxWithItsQuotesEscaped()
		{
			Browser b = new Browser();
			b.Get(new GridPage(Filtered));
			// "(" is not a valid pattern for Match
			string html = Post(b, Filtered, "FILTER:FB:Custom~Grid1~FB~0~_TOPGROUP_^Name:Name\tAnd\tMatch\t(");
			// The pattern error leaves no rows and appears as a window.confirm message, with its
			// quotes escaped for JavaScript.
			Assert.Equal("", JobPage.Names(html));
			Assert.Contains("window.confirm(\"parsing \\\"(\\\" - Not enough )'s.", html);
			// backslashes and the line break between two messages are written as a JavaScript string
			html = Post(b, Filtered, "FILTER:FB:Custom~Grid1~FB~0~_TOPGROUP_^Name:Name\tAnd\tMatch\t\\");
			// The earlier message stays and is joined to the new one by \n. Each backslash and
			// quote in the text is escaped inside the JavaScript string.
			Assert.Contains(")'s.\\nparsing \\\"\\\\\\\" - Illegal \\\\ at end of pattern.", html);
		}
	}
}
