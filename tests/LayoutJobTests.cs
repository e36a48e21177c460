using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Xunit;

namespace Tests
{
	// Pages and data shared by the render, layout and edit job tests.
	internal static class JobPages
	{
		internal const string Row = "Grid1~TR~1~_TOPGROUP_^";

		/// <summary>A page whose markup binds the grid to the list (so the data is there when the view state
		/// is loaded, as with a DataSource set in Page_Init) and binds on the first request.</summary>
		internal static Func<GridPage> Listed(object data, Action<GridGroupingControl> markup = null)
		{
			return () => new GridPage(g => { g.DataSource = data; if (markup != null) markup(g); }, (g, post) => { if (!post) g.DataBind(); });
		}

		/// <summary>A page as 003's: an ObjectDataSource in the markup, DataSourceID set and bound on the first request.</summary>
		internal static Func<GridPage> BoundById(Type store, Action<GridGroupingControl> markup = null, Action<GridGroupingControl> first = null)
		{
			return () => new GridPage(g => {
				ObjectDataSource ods = new ObjectDataSource(store.AssemblyQualifiedName, "Select");
				ods.ID = "ods";
				ods.UpdateMethod = "Update";
				ods.InsertMethod = "Insert";
				ods.DeleteMethod = "Delete";
				g.Parent.Controls.Add(ods);
				if (markup != null)
					markup(g);
			}, (g, post) => {
				if (post)
					return;
				g.DataSourceID = "ods";
				if (first != null)
					first(g);
				g.DataBind();
			});
		}

		/// <summary>The cells of the record row with the given source index ("" when the row is not shown).</summary>
		internal static string Cells(string html, string key)
		{
			Match m = Regex.Match(html, "<tr id=\"" + Regex.Escape(Row + key) + "\">(.*?)</tr>", RegexOptions.Singleline);
			return m.Success ? m.Groups[1].Value : string.Empty;
		}

		internal static string Hidden(string html, string name)
		{
			return Regex.Match(html, "id=\"" + Regex.Escape(name) + "\" name=\"[^\"]*\" value=\"([^\"]*)\"").Groups[1].Value;
		}

		internal static DataTable PeopleTable()
		{
			DataTable dt = new DataTable("People");
			dt.Columns.Add("Id", typeof(int));
			dt.Columns.Add("Name");
			dt.Columns.Add("Age", typeof(int));
			dt.PrimaryKey = new DataColumn[] { dt.Columns["Id"] };
			dt.Rows.Add(1, "Ana", 31);
			dt.Rows.Add(2, "Bruno", 25);
			dt.Rows.Add(3, "Carla", 40);
			dt.AcceptChanges();
			return dt;
		}
	}

	/// <summary>A data object for an ObjectDataSource: a table kept across requests, handed out as a copy
	/// (as a database would), written by Update/Insert/Delete.</summary>
	public static class PeopleStore
	{
		public static DataTable Table = JobPages.PeopleTable();
		public static DataTable Select() { return Table.Copy(); }
		public static void Update(int Id, string Name, int Age) { DataRow r = Table.Rows.Find(Id); r["Name"] = Name; r["Age"] = Age; Table.AcceptChanges(); }
		public static void Insert(int Id, string Name, int Age) { Table.Rows.Add(Id, Name, Age); Table.AcceptChanges(); }
		public static void Delete(int Id) { Table.Rows.Find(Id).Delete(); Table.AcceptChanges(); }
	}

	/// <summary>A data object that is only read.</summary>
	public static class PeopleReader
	{
		public static DataTable Select() { return JobPages.PeopleTable(); }
	}

	public class Tpl : ITemplate
	{
		private readonly Action<Control> fill;
		public Tpl(Action<Control> fill) { this.fill = fill; }
		public void InstantiateIn(Control container) { fill(container); }
	}

	// J4 bind data, J13 navigate and select.
	public class LayoutJobTests
	{
		[Fact]
		public void BindsDataTableRows()
		{
			string html = new Browser().Get(JobPages.Listed(JobPages.PeopleTable())());
			Assert.Contains(">Bruno</td>", JobPages.Cells(html, "1"));
			Assert.Contains(">40</td>", JobPages.Cells(html, "2"));
			Assert.Equal(string.Empty, JobPages.Cells(html, "3"));
		}

		[Fact]
		public void BindsTheDataMemberTableOfADataSetAndExpandsItsNestedTable()
		{
			DataSet set = new DataSet();
			DataTable cities = set.Tables.Add("Cities");
			cities.Columns.Add("City");
			cities.Columns.Add("State");
			cities.Rows.Add("Recife", "PE");
			cities.Rows.Add("Natal", "RN");
			set.Tables.Add(JobPages.PeopleTable());
			set.Tables["People"].Columns.Add("City");
			set.Tables["People"].Rows[0]["City"] = "Natal";
			set.Relations.Add("Residents", cities.Columns["City"], set.Tables["People"].Columns["City"], false);
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(set, g => g.DataMember = "Cities");
			string html = b.Get(page());
			Assert.Contains(">Natal</td>", JobPages.Cells(html, "1"));
			Assert.DoesNotContain("Ana", html);
			html = b.PostBack(page(), "Grid1", "GROUP_EXPAND:R:" + JobPages.Row + "1:");
			Assert.Matches("(?s)<table id=\"Grid1~OT~_Table[^\"]*\".*>Ana</td>", html);
		}

		[Fact]
		public void BindsByDataSourceIdAsThePageDoesAndKeepsItOnPostBack()
		{
			Browser b = new Browser();
			Func<GridPage> page = JobPages.BoundById(typeof(PeopleReader));
			b.Get(page());
			Assert.Equal("ods", JobPages.Hidden(b.Html, "Grid1DataSourceID"));
			string html = b.PostBack(page(), "Grid1", "NEXT:R:x:x");
			Assert.Contains(">Carla</td>", JobPages.Cells(html, "2"));

			// without view state the hidden fields keep the id, and only the id they were written with
			page = JobPages.BoundById(typeof(PeopleReader), g => g.EnableViewState = false);
			b = new Browser();
			b.Get(page());
			Assert.Contains(">Carla</td>", JobPages.Cells(b.PostBack(page(), "Grid1", "NEXT:R:x:x"), "2"));
			Assert.ThrowsAny<Exception>(() => b.PostBack(page(), "Grid1", "NEXT:R:x:x", "Grid1DataSourceID", "other"));
			// a grid bound to its list is not bound to another data source of the page by a posted id
			page = JobPages.Listed(GridJobTests.People(), g => {
				ObjectDataSource ods = new ObjectDataSource(typeof(PeopleReader).AssemblyQualifiedName, "Select");
				ods.ID = "ods";
				g.Parent.Controls.Add(ods);
			});
			b = new Browser();
			b.Get(page());
			Assert.Equal("Ana,Bruno,Carla,Davi,Elisa", JobPage.Names(b.PostBack(page(), "Grid1", "NEXT:R:x:x")));
			Assert.ThrowsAny<Exception>(() => b.PostBack(page(), "Grid1", "NEXT:R:x:x", "Grid1DataSourceID", "ods"));
		}

		[Fact]
		public void NextMovesTheCurrentRow()
		{
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(GridJobTests.People());
			b.Get(page());
			Assert.Equal(JobPages.Row + "0", JobPages.Hidden(b.Html, "Grid1CurrentRow"));
			b.PostBack(page(), "Grid1", "NEXT:R:x:x");
			Assert.Equal(JobPages.Row + "1", JobPages.Hidden(b.Html, "Grid1CurrentRow"));
			b.PostBack(page(), "Grid1", "MOVETO:R:" + JobPages.Row + "4:");
			Assert.Equal(JobPages.Row + "4", JobPages.Hidden(b.Html, "Grid1CurrentRow"));
		}

		[Fact]
		public void MoveToARecordThatIsNotThereKeepsTheCurrentRow()
		{
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(GridJobTests.People());
			b.Get(page());
			b.PostBack(page(), "Grid1", "MOVETO:R:" + JobPages.Row + "99:");
			Assert.Equal(JobPages.Row + "0", JobPages.Hidden(b.Html, "Grid1CurrentRow"));
		}

		[Fact]
		public void SelectedRowsFieldsSelectAndUnselectRecords()
		{
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(GridJobTests.People(),
				g => g.TableOptions.ListBoxSelectionMode = Syncfusion.Web.UI.WebControls.Shared.SelectionMode.MultiExtended);
			b.Get(page());
			string html = b.PostBack(page(), "Grid1", "", "Grid1SelectedRows", JobPages.Row + "1;" + JobPages.Row + "3");
			Assert.Contains("selectedRows=[\"" + JobPages.Row + "0\",\"" + JobPages.Row + "1\",\"" + JobPages.Row + "3\"]", html);
			html = b.PostBack(page(), "Grid1", "", "Grid1UnSelectedRows", JobPages.Row + "1");
			Assert.Contains("selectedRows=[\"" + JobPages.Row + "0\",\"" + JobPages.Row + "3\"]", html);
			html = b.PostBack(page(), "Grid1", "", "Grid1UnSelectedRows", "*");
			Assert.Contains("selectedRows=[\"" + JobPages.Row + "0\"]", html);
		}
	}
}
