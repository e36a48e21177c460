/*
 * Drives a grouping grid through simulated requests to check record editing: in-place edit and
 * cancel, the cell-text and value-saving events, special editor cell types, adding and deleting
 * rows, writes through a data source control, form and template editing, and links and buttons
 * inside templates. Each test builds a page factory, so every request gets a new page set up the
 * same way, while one Browser instance is reused across the requests of a test. StartEditing gives
 * the shared opening sequence. Assertions read the rendered HTML for editors and values, then
 * check the bound list, table or store for what was written back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Xunit;

namespace Tests
{
	// J14-J20: edit in place, add, delete, write back to a DataSourceControl, form edit, edit links, templates.
	public class EditJobTests
	{
		/// <summary>
		/// Row id prefix of the record at index 1; its editors are posted under names made of this
		/// prefix, a caret and the column name, as in R1 + "^Age".
		/// </summary>
		private const string R1 = JobPages.Row + "1";

		/// <summary>
		/// The page factory is called once per request because each request needs a new Page
		/// instance. The move must come before the start-edit postback, since START_EDIT carries
		/// only a placeholder and no row.
		/// </summary>
		private static void StartEditing(Browser b, Func<GridPage> page, string row)
		{
			b.Get(page());
			b.PostBack(page(), "Grid1", "MOVETO:R:" + row + ":");
			b.PostBack(page(), "Grid1", "START_EDIT:R:x:");
		}

		[Fact]
		public void PostEditWritesTheEditedValueToTheList()
		{
			// A new list per test, so edits here do not reach other tests; index 1 holds Age 25.
			List<Person> people = GridJobTests.People();
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(people);
			StartEditing(b, page, R1);
			// The in-place editor shows the stored 25 under the field name that a later postback
			// must use.
			Assert.Contains("<input type=\"text\" value=\"25\" name=\"" + R1 + "^Age\"", JobPages.Cells(b.Html, "1"));
			Assert.Contains("gridState = \"Edit\"", b.Html);
			// Arguments after the event argument are posted form fields, here Age set to "77";
			// after POSTEDIT the row renders plain text again.
			string html = b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", R1 + "^Age", "77");
			Assert.Equal(77, people[1].Age);
			Assert.Contains(">77</td>", JobPages.Cells(html, "1"));
			Assert.DoesNotContain("<input", JobPages.Cells(html, "1"));
		}

		[Fact]
		public void CancelEditKeepsTheValue()
		{
			List<Person> people = GridJobTests.People();
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(people);
			StartEditing(b, page, R1);
			// The typed "77" is posted as well, but cancelling discards it, so the list and the
			// cell keep 25.
			string html = b.PostBack(page(), "Grid1", "CANCELEDIT:R:x:", R1 + "^Age", "77");
			Assert.Equal(25, people[1].Age);
			Assert.Contains(">25</td>", JobPages.Cells(html, "1"));
		}

		[Fact]
		public void SaveCellFormattedTextCanTakeTheTypedText()
		{
			List<Person> people = GridJobTests.People();
			List<string> texts = new List<string>();
			Browser b = new Browser();
			// Only the text "77" is taken by the handler: it records the typed text and the old
			// value ("77 was 25") and sets Handled, so the grid writes nothing and Age stays 25.
			Func<GridPage> page = JobPages.Listed(people, g => g.SaveCellFormattedText += (s, e) => {
				if (e.Text == "77")
				{
					texts.Add(e.Text + " was " + e.Value);
					e.Handled = true;
				}
			});
			StartEditing(b, page, R1);
			b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", R1 + "^Age", "77");
			Assert.Equal(new[] { "77 was 25" }, texts.ToArray());
			Assert.Equal(25, people[1].Age);
		}

		[Fact]
		public void ReadOnlyColumnIsNeitherEditableNorWritten()
		{
			List<Person> people = GridJobTests.People();
			Browser b = new Browser();
			// Marking Age read-only means no Age editor is rendered, and a posted Age is ignored
			// while Name from the same post is still written.
			Func<GridPage> page = JobPages.Listed(people, g => g.TableDescriptor.Columns["Age"].ReadOnly = true);
			StartEditing(b, page, R1);
			Assert.DoesNotContain("^Age", JobPages.Cells(b.Html, "1"));
			b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", R1 + "^Age", "77", R1 + "^Name", "Bia");
			Assert.Equal(25, people[1].Age);
			Assert.Equal("Bia", people[1].Name);
		}

		/// <summary>
		/// Level and Cost are nullable and stay null in the test data, so their editors start with
		/// no value; Read is left at its default for the first gauge.
		/// </summary>
		public class Gauge
		{
			public string Name { get; set; }
			public bool Fixed { get; set; }
			public DateTime Read { get; set; }
			public double? Level { get; set; }
			public double? Cost { get; set; }
		}

		[Fact]
		public void CheckBoxCellEditsABooleanField()
		{
			// as 003's FlgCorrigidoEst columns
			List<Gauge> gauges = new List<Gauge> { new Gauge { Name = "A", Fixed = true }, new Gauge { Name = "B", Fixed = true, Read = new DateTime(2024, 3, 2) } };
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(gauges, g =>
			{
				// Each cell type picks the editor rendered for that column while the row is in
				// edit mode.
				g.TableDescriptor.Columns["Fixed"].Appearance.AnyRecordFieldCell.CellType = "CheckBox";
				g.TableDescriptor.Columns["Read"].Appearance.AnyRecordFieldCell.CellType = "MonthCalendar";
				g.TableDescriptor.Columns["Read"].Appearance.AnyRecordFieldCell.Format = "yyyy-MM-dd";
				g.TableDescriptor.Columns["Level"].Appearance.AnyRecordFieldCell.CellType = "NumericUpDown";
				g.TableDescriptor.Columns["Cost"].Appearance.AnyRecordFieldCell.CellType = "Currency";
			});
			StartEditing(b, page, R1);
			// The checkbox is rendered checked because Fixed is true for the edited gauge.
			Assert.Matches("<input id=\"" + Regex.Escape(R1) + "\\^Fixed\" type=\"checkbox\" name=\"[^\"]*\" checked=\"checked\"", JobPages.Cells(b.Html, "1"));
			// the date editor shows the column's format
			Assert.Contains("value=\"2024-03-02\"", JobPages.Cells(b.Html, "1"));
			// the number and money editors of fields without a value are empty
			Assert.DoesNotMatch("<input[^>]*value=[^>]*name=\"" + Regex.Escape(R1) + "\\^(Level|Cost)\"", JobPages.Cells(b.Html, "1"));
			// Both editors are still rendered, Level before Cost, only without a value attribute.
			Assert.Matches("name=\"" + Regex.Escape(R1) + "\\^Level\"[\\s\\S]*name=\"" + Regex.Escape(R1) + "\\^Cost\"", JobPages.Cells(b.Html, "1"));
			// The post leaves out the checkbox field, as a browser does for an unchecked box, so
			// Fixed becomes false; row 0 is not posted and keeps true.
			b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", R1 + "^Name", "B");
			Assert.False(gauges[1].Fixed);
			Assert.True(gauges[0].Fixed);
		}

		[Fact]
		public void ForeignKeyCellShowsTheRelatedNameAndEditsTheKey()
		{
			// Third gauge points at river 9, which the Rivers table lacks, to test an unmatched
			// key.
			DataTable gauges = new DataTable("Gauges");
			gauges.Columns.Add("Id", typeof(int));
			gauges.Columns.Add("Name");
			gauges.Columns.Add("RiverId", typeof(int));
			gauges.Rows.Add(1, "Manaus", 2);
			gauges.Rows.Add(2, "Obidos", 1);
			gauges.Rows.Add(3, "Serrinha", 9);
			DataTable rivers = new DataTable("Rivers");
			rivers.Columns.Add("Id", typeof(int));
			rivers.Columns.Add("Name");
			rivers.Columns.Add("Basin");
			rivers.Rows.Add(1, "Amazonas", "Amazon");
			rivers.Rows.Add(2, "Negro", "Amazon");
			rivers.Rows.Add(3, "Tiete", "Parana");
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(gauges, g => {
				// The relation maps RiverId to Rivers.Id, and the source list is registered under
				// the relation's mapping name; the relation also supplies the Rivers_Name column
				// used below.
				GridRelationDescriptor lookup = new GridRelationDescriptor();
				lookup.Name = lookup.MappingName = "Rivers";
				lookup.RelationKind = RelationKind.ForeignKeyReference;
				lookup.RelationKeys.Add("RiverId", "Id");
				g.TableDescriptor.Relations.Add(lookup);
				g.Engine.SourceListSet.Add("Rivers", rivers.DefaultView);
				g.TableDescriptor.Columns["Rivers_Name"].Appearance.AnyRecordFieldCell.CellType = "ForeignKeyCell";
			});
			string html = b.Get(page());
			// Row 0 has RiverId 2, which resolves to Negro.
			Assert.Contains(">Negro</td>", JobPages.Cells(html, "0"));
			// Row 2 has RiverId 9 with no match, so after four filled cells the related-name cell
			// renders as a non-breaking space.
			Assert.Matches("^\\s*(<td[^>]*>[^<]*</td>){4}<td[^>]*>&nbsp;</td>", JobPages.Cells(html, "2"));
			StartEditing(b, page, R1);
			// Row 1 has RiverId 1, Amazonas, which is the first row of Rivers; the hidden value is
			// that position (0), not the key.
			Assert.Contains("value=\"0\" /><input type=\"text\" id=\"" + R1 + "^Rivers_Name_text\" readonly=\"readonly\" value=\"Amazonas\"", b.Html);
			// The drop-down lists the rivers with all their columns, Tiete's basin included.
			Assert.Matches("<td[^>]*>3</td><td[^>]*>Tiete</td><td[^>]*>Parana</td>", b.Html);
			// Posting "2" picks list position 2, which is Tiete with Id 3, so RiverId becomes 3.
			html = b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", R1 + "^Rivers_Name", "2");
			Assert.Equal(3, gauges.Rows[1]["RiverId"]);
			Assert.Contains(">Tiete</td>", JobPages.Cells(html, "1"));
			// a gauge whose river is not listed opens with no river chosen
			StartEditing(b, page, JobPages.Row + "2");
			// An unmatched key opens with position -1 and an empty text box.
			Assert.Contains("value=\"-1\" /><input type=\"text\" id=\"" + JobPages.Row + "2^Rivers_Name_text\" readonly=\"readonly\" value=\"\"", b.Html);
			// a plain field fed by a choice list opens on its value
			System.Collections.Specialized.StringCollection cities = new System.Collections.Specialized.StringCollection();
			cities.AddRange(new string[] { "Recife", "Salvador", "Natal" });
			// A different page factory with the same browser: City is a plain field whose choice
			// list supplies the drop-down.
			StartEditing(b, JobPages.Listed(GridJobTests.People(), g => {
				g.TableDescriptor.Columns["City"].Appearance.AnyRecordFieldCell.CellType = "ForeignKeyCell";
				g.TableDescriptor.Columns["City"].Appearance.AnyRecordFieldCell.ChoiceList = cities;
			}), R1);
			// The edited person's city is the second entry of the choice list, so the hidden value
			// is 1.
			Assert.Contains("value=\"1\" /><input type=\"text\" id=\"" + R1 + "^City_text\" readonly=\"readonly\" value=\"Salvador\"", b.Html);
		}

		[Fact]
		public void SaveValueReceivesTheEditOfAnUnboundColumn()
		{
			List<string> saved = new List<string>();
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(GridJobTests.People(), g => {
				// Note has no property on Person, so the grid gets its display value from
				// QueryValue and hands the edited text to SaveValue.
				GridColumnDescriptor note = new GridColumnDescriptor();
				note.Name = "Note";
				note.MappingName = "Note";
				g.TableDescriptor.Columns.Add(note);
				g.QueryValue += (s, e) => { if (e.Field.Name == "Note") e.Value = "none"; };
				g.SaveValue += (s, e) => saved.Add(((Person)e.Record.GetData()).Name + " " + e.Field.Name + "=" + e.Value);
			});
			StartEditing(b, page, R1);
			Assert.Contains("value=\"none\" name=\"" + R1 + "^Note\"", JobPages.Cells(b.Html, "1"));
			b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", R1 + "^Note", "call back");
			// The last SaveValue entry carries the edited record's name, the field and the posted
			// text.
			Assert.Equal("Bruno Note=call back", saved[saved.Count - 1]);
		}

		[Fact]
		public void TextThatIsNotANumberIsRefusedAndTheRowStaysInEdit()
		{
			List<Person> people = GridJobTests.People();
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(people);
			StartEditing(b, page, R1);
			// "old" cannot become an int, so Age keeps 25, the response asks the user through
			// window.confirm, and the row keeps its Age editor.
			string html = b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", R1 + "^Age", "old");
			Assert.Equal(25, people[1].Age);
			Assert.Contains("window.confirm(", html);
			Assert.Contains("name=\"" + R1 + "^Age\"", JobPages.Cells(html, "1"));
		}

		[Fact]
		public void AddNewRowAddsARowToTheTable()
		{
			// the table outlives the requests (as a cached one would); each request binds a view of it
			DataTable table = JobPages.PeopleTable();
			Browser b = new Browser();
			// A new DataView over the same table is bound at each request, while DataBind runs
			// only on the first.
			Func<GridPage> page = () => new GridPage(g => {
				g.DataSource = new DataView(table);
				g.TableDescriptor.AllowNew = true;
				g.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = true;
			}, (g, post) => { if (!post) g.DataBind(); });
			// Row id of the add-new record, shown before the data rows because of the options
			// below.
			string add = JobPages.Row + "#ADDNEW2#";
			StartEditing(b, page, add);
			Assert.Contains("name=\"" + add + "^Name\"", JobPages.Cells(b.Html, "#ADDNEW2#"));
			// The new row's values land in the table as the fourth row (4, name, 19) and render at
			// row index 3.
			string html = b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", add + "^Id", "4", add + "^Name", "Davi", add + "^Age", "19");
			Assert.Equal(4, table.Rows.Count);
			Assert.Equal(new object[] { 4, "Davi", 19 }, table.Rows[3].ItemArray);
			Assert.Contains(">Davi</td>", JobPages.Cells(html, "3"));
		}

		[Fact]
		public void AddNewRowOfATableKeptAcrossRequestsAddsOnlyThePostedRow()
		{
			// Two rows of text columns, kept across requests by the page factory.
			DataTable table = new DataTable();
			table.Columns.Add("Name");
			table.Columns.Add("City");
			table.Rows.Add("Ana", "Manaus");
			table.Rows.Add("Rui", "Belem");
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(table, g => {
				g.TableDescriptor.AllowNew = true;
				g.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = true;
			});
			string add = JobPages.Row + "#ADDNEW2#";
			StartEditing(b, page, add);
			// Cancelling the new record leaves the table at two rows.
			b.PostBack(page(), "Grid1", "CANCELEDIT:R:x:");
			Assert.Equal(2, table.Rows.Count);
			// The add-new row is still current, so START_EDIT needs no new move here.
			b.PostBack(page(), "Grid1", "START_EDIT:R:x:");
			b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", add + "^Name", "Zoe", add + "^City", "Natal");
			// Three rows, with the posted row last, show that the cancelled attempt added nothing.
			Assert.Equal(3, table.Rows.Count);
			Assert.Equal(new object[] { "Zoe", "Natal" }, table.Rows[2].ItemArray);
		}

		[Fact]
		public void DeleteRemovesTheCurrentRecord()
		{
			List<Person> people = GridJobTests.People();
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(people);
			b.Get(page());
			b.PostBack(page(), "Grid1", "MOVETO:R:" + R1 + ":");
			// DELETE acts on the record made current by the move, so the list drops from 5 to 4.
			string html = b.PostBack(page(), "Grid1", "DELETE:R:x:");
			Assert.Equal(4, people.Count);
			Assert.DoesNotContain("Bruno", html);
		}

		[Fact]
		public void DeleteFromTheButtonBarIsLeftToAHandlerThatTakesIt()
		{
			List<Person> people = GridJobTests.People();
			List<ButtonBarItemType> clicked = new List<ButtonBarItemType>();
			Browser b = new Browser();
			// The handler records the clicked item and sets Handled, so the grid deletes nothing
			// and the list keeps 5 entries.
			Func<GridPage> page = JobPages.Listed(people, g => g.BarButtonItemClicked += (s, e) => { clicked.Add(e.ButtonBarItem.ButtonBarItemType); e.Handled = true; });
			b.Get(page());
			b.PostBack(page(), "Grid1", "DELETE:BB:x:");
			Assert.Equal(5, people.Count);
			Assert.Equal(new[] { ButtonBarItemType.DeleteRow }, clicked.ToArray());
		}

		[Fact]
		public void DeleteRemovesARowOfABoundDataTable()
		{
			DataTable table = JobPages.PeopleTable();
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(table);
			b.Get(page());
			b.PostBack(page(), "Grid1", "MOVETO:R:" + R1 + ":");
			string html = b.PostBack(page(), "Grid1", "DELETE:R:x:");
			// A bound DataTable row is marked Deleted rather than removed, so index 1 still holds
			// it.
			Assert.Equal(DataRowState.Deleted, table.Rows[1].RowState);
			Assert.DoesNotContain("Bruno", html);
		}

		[Fact]
		public void ConfirmDeleteSetOnTheFirstRequestHoldsAfterAPostBack()
		{
			Browser b = new Browser();
			// ConfirmDelete is set only on the first request; the postback response still carries
			// the false setting, so it is kept between requests.
			Func<GridPage> page = () => new GridPage((g, post) => {
				g.DataSource = GridJobTests.People();
				if (!post) { g.ConfirmDelete = false; g.DataBind(); }
			});
			Assert.Contains(".confirmDelete=false;", b.Get(page()));
			Assert.Contains(".confirmDelete=false;", b.PostBack(page(), "Grid1", "NEXT:R:x:x"));
		}

		[Fact]
		public void EditsReachTheDataSourceControlWithItsEvents()
		{
			// PeopleStore.Table is static, so it is reset here to begin from the known three rows.
			PeopleStore.Table = JobPages.PeopleTable();
			List<string> log = new List<string>();
			Browser b = new Browser();
			// The handlers log every before and after event with its keys and old or new values.
			Func<GridPage> page = JobPages.BoundById(typeof(PeopleStore), g => {
				g.DataSourceControlRowUpdating += (s, e) => log.Add("updating " + e.Keys["Id"] + " " + e.OldValues["Age"] + ">" + e.NewValues["Age"]);
				g.DataSourceControlRowUpdated += (s, e) => log.Add("updated");
				g.DataSourceControlRowDeleting += (s, e) => log.Add("deleting " + e.Keys["Id"]);
				g.DataSourceControlRowDeleted += (s, e) => log.Add("deleted");
				g.DataSourceControlRowAdding += (s, e) => log.Add("adding " + e.NewValues["Name"]);
				g.DataSourceControlRowAdded += (s, e) => log.Add("added");
			}, g => {
				g.TableDescriptor.AllowNew = true;
				g.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = true;
			});
			StartEditing(b, page, R1);
			b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", R1 + "^Age", "77");
			// Id 2 is the record at row index 1, whose Age went from 25 to 77.
			Assert.Equal(77, PeopleStore.Table.Rows.Find(2)["Age"]);

			// Row 0 holds Id 1, which the delete then removes from the store.
			b.PostBack(page(), "Grid1", "MOVETO:R:" + JobPages.Row + "0:");
			b.PostBack(page(), "Grid1", "DELETE:R:x:");
			Assert.Null(PeopleStore.Table.Rows.Find(1));

			string add = JobPages.Row + "#ADDNEW2#";
			b.PostBack(page(), "Grid1", "MOVETO:R:" + add + ":");
			b.PostBack(page(), "Grid1", "START_EDIT:R:x:");
			b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", add + "^Id", "4", add + "^Name", "Davi", add + "^Age", "19");
			Assert.Equal("Davi", PeopleStore.Table.Rows.Find(4)["Name"]);
			// Each operation raises its before event and then its after event, in the order the
			// edits were posted.
			Assert.Equal(new[] { "updating 2 25>77", "updated", "deleting 1", "deleted", "adding Davi", "added" }, log.ToArray());
		}

		[Fact]
		public void AddAndDeleteOfATableInTheSourceListSetReachItsDataSourceControl()
		{
			PeopleStore.Table = JobPages.PeopleTable();
			Browser b = new Browser();
			Func<GridPage> page = () => new GridPage(g => {
				// An ObjectDataSource over PeopleStore with insert and delete methods, added
				// beside the grid and named in SourceListSet by its ID, while the grid's
				// DataSource is the selected data itself.
				ObjectDataSource ods = new ObjectDataSource(typeof(PeopleStore).AssemblyQualifiedName, "Select");
				ods.ID = "ods";
				ods.InsertMethod = "Insert";
				ods.DeleteMethod = "Delete";
				g.Parent.Controls.Add(ods);
				g.SourceListSet.Add("People", "ods");
				g.DataSource = PeopleStore.Select();
				g.TableDescriptor.AllowNew = true;
				g.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = true;
			}, (g, post) => { if (!post) g.DataBind(); });
			string add = JobPages.Row + "#ADDNEW2#";
			StartEditing(b, page, add);
			b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", add + "^Id", "4", add + "^Name", "Davi", add + "^Age", "19");
			Assert.Equal("Davi", PeopleStore.Table.Rows.Find(4)["Name"]);
			b.PostBack(page(), "Grid1", "MOVETO:R:" + JobPages.Row + "0:");
			b.PostBack(page(), "Grid1", "DELETE:R:x:");
			Assert.Null(PeopleStore.Table.Rows.Find(1));
		}

		[Fact]
		public void CancelledUpdateLeavesTheDataSourceAndTheRow()
		{
			PeopleStore.Table = JobPages.PeopleTable();
			Browser b = new Browser();
			// Cancelling the updating event leaves the store at 25 and the row showing 25.
			Func<GridPage> page = JobPages.BoundById(typeof(PeopleStore), g => g.DataSourceControlRowUpdating += (s, e) => e.Cancel = true);
			StartEditing(b, page, R1);
			string html = b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", R1 + "^Age", "77");
			Assert.Equal(25, PeopleStore.Table.Rows.Find(2)["Age"]);
			Assert.Contains(">25</td>", JobPages.Cells(html, "1"));
		}

		[Fact]
		public void CancelledAddLeavesTheDataSourceAndShowsNoNewRow()
		{
			PeopleStore.Table = JobPages.PeopleTable();
			Browser b = new Browser();
			// Cancelling the adding event leaves no row with Id 4 and no new row in the response.
			Func<GridPage> page = JobPages.BoundById(typeof(PeopleStore), g => g.DataSourceControlRowAdding += (s, e) => e.Cancel = true, g => {
				g.TableDescriptor.AllowNew = true;
				g.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = true;
			});
			string add = JobPages.Row + "#ADDNEW2#";
			StartEditing(b, page, add);
			string html = b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", add + "^Id", "4", add + "^Name", "Davi", add + "^Age", "19");
			Assert.Null(PeopleStore.Table.Rows.Find(4));
			Assert.DoesNotContain(">Davi</td>", html);
		}

		[Fact]
		public void InlineFormEditShowsTheRecordInAFormAndWritesItBack()
		{
			List<Person> people = GridJobTests.People();
			Browser b = new Browser();
			// The name holds an ampersand and a tag so the form caption can be checked for
			// encoding.
			people[1].Name = "Tom & Jerry <b>";
			Func<GridPage> page = JobPages.Listed(people, g => {
				g.TableDescriptor.FormEditMode = TableEditMode.UseInlineForm;
				g.TableDescriptor.EditFormSettings.CaptionDataField = "Name";
			});
			StartEditing(b, page, R1);
			Assert.Matches("<td id=\"[^\"]*FrmEdCell\"[^>]*>", b.Html);
			// the caption shows the record's text as text
			Assert.Contains(">Edit details for Tom &amp; Jerry &lt;b&gt;</td>", b.Html);
			// Editors inside the inline form carry the FrmEdCell$ prefix, and the postback must
			// use the same name.
			Assert.Contains("name=\"FrmEdCell$" + R1 + "^Age\"", b.Html);
			b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", "FrmEdCell$" + R1 + "^Age", "77");
			Assert.Equal(77, people[1].Age);
		}

		[Fact]
		public void EditFormsOfARecordInColumnSetsShowAndSaveAllItsFields()
		{
			// Both form modes run against a new table and a new browser in each pass.
			foreach (TableEditMode mode in new TableEditMode[] { TableEditMode.UseInlineForm, TableEditMode.UseTemplateForm })
			{
				DataTable contacts = RenderJobTests.Contacts();
				Browser b = new Browser();
				Func<GridPage> page = RenderJobTests.ColumnSetPage(contacts, g => g.TableDescriptor.FormEditMode = mode);
				// 0*R0 is the first row of record 0 in the column-set layout.
				StartEditing(b, page, JobPages.Row + "0*R0");
				// the inline form takes the id of the record's first row
				string field = "FrmEdCell$" + JobPages.Row + (mode == TableEditMode.UseInlineForm ? "0*R0^" : "0^");
				foreach (string column in new string[] { "Name", "Town", "Phone", "EMail" })
					Assert.Single(Regex.Matches(b.Html, Regex.Escape("name=\"" + field + column + "\"")));
				b.PostBack(page(), "Grid1", "POSTEDIT:R:x:", field + "Town", "Coari");
				// Only Town changes; the other fields keep their values.
				Assert.Equal("Bruno|Coari|555-0102|bruno@example.org", string.Join("|", contacts.Rows[0].ItemArray));
			}
		}

		[Fact]
		public void TemplateFormReplacesTheTableWhileEditing()
		{
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(GridJobTests.People(), g => {
				g.TableDescriptor.FormEditMode = TableEditMode.UseTemplateForm;
				// The label reads the edited record from its naming container, the form edit cell.
				g.TableDescriptor.FormModeTemplate = new Tpl(c => {
					Label name = new Label();
					name.DataBinding += (s, e) => name.Text = "Editing " + ((GridFormEditCell)name.NamingContainer).CurrentRecord.GetValue("Name");
					c.Controls.Add(name);
				});
			});
			StartEditing(b, page, R1);
			Assert.Contains("<span>Editing Bruno</span>", b.Html);
			// While the template form is shown, the grid's outer table is left out, and it returns
			// after cancel.
			Assert.DoesNotContain("<table id=\"Grid1~OT~\"", b.Html);
			string html = b.PostBack(page(), "Grid1", "CANCELEDIT:R:x:");
			Assert.Contains("<table id=\"Grid1~OT~\"", html);
		}

		[Fact]
		public void EditLinkOfATemplateColumnPutsTheRecordInEditMode()
		{
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(GridJobTests.People(), g => {
				// A template column mapped to Name whose cells hold the edit/update link control.
				GridColumnDescriptor links = new GridColumnDescriptor();
				links.Name = "Links";
				links.MappingName = "Name";
				links.ItemTemplate = new Tpl(c => c.Controls.Add(new GridRowEditUpdateLink()));
				g.TableDescriptor.Columns.Add(links);
			});
			b.Get(page());
			b.PostBack(page(), "Grid1", "MOVETO:R:" + R1 + ":");
			// The link posts back with its own control id as the event target; the captured id
			// becomes the target of the next postback.
			Match edit = Regex.Match(JobPages.Cells(b.Html, "1"), "href=\"javascript:__doPostBack\\(&#39;([^&]*)&#39;,&#39;START_EDIT&#39;\\);\"");
			Assert.True(edit.Success);
			Assert.Contains("&#39;DELETE_RECORD&#39;", JobPages.Cells(b.Html, "1"));
			string html = b.PostBack(page(), edit.Groups[1].Value, "START_EDIT");
			Assert.Contains("name=\"" + R1 + "^Age\"", JobPages.Cells(html, "1"));
			Assert.Contains("&#39;UPDATE_RECORD&#39;", JobPages.Cells(html, "1"));

			// After cancelling, the same cell offers a delete link, which removes the record.
			b.PostBack(page(), "Grid1", "CANCELEDIT:R:x:");
			Match delete = Regex.Match(JobPages.Cells(b.Html, "1"), "href=\"javascript:__doPostBack\\(&#39;([^&]*)&#39;,&#39;DELETE_RECORD&#39;\\);\"");
			html = b.PostBack(page(), delete.Groups[1].Value, "DELETE_RECORD");
			Assert.DoesNotContain(">Bruno<", html);
		}

		[Fact]
		public void HeaderTemplateFillsTheColumnHeader()
		{
			// as 003's NvlCotaConsolEst headers, which hold a small HTML table
			string html = new Browser().Get(JobPages.Listed(GridJobTests.People(),
				g => g.TableDescriptor.Columns["City"].HeaderTemplate = new Tpl(c => c.Controls.Add(new System.Web.UI.LiteralControl("<table><tr><td>Town</td></tr></table>"))))());
			// The header cell for column index 1 contains the template's table.
			Assert.Matches("(?s)<td id=\"Grid1\\+_TOPGROUP_~CH~1\"[^>]*>.*?<td>Town</td>", html);
			Assert.DoesNotContain("<span>City</span>", html);
		}

		[Fact]
		public void ButtonInAnItemTemplateRaisesTemplateCommand()
		{
			List<string> commands = new List<string>();
			Browser b = new Browser();
			Func<GridPage> page = JobPages.Listed(GridJobTests.People(), g => {
				g.TemplateCommand += (s, e) => commands.Add(e.CommandName + " " + e.CommandArgument + " " + e.GridRow.ID);
				// Each City cell holds a submit button with a command name and argument.
				g.TableDescriptor.Columns["City"].ItemTemplate = new Tpl(c => {
					Button visit = new Button();
					visit.ID = "visit";
					visit.Text = "Visit";
					visit.CommandName = "Visit";
					visit.CommandArgument = "city";
					c.Controls.Add(visit);
				});
			});
			string html = b.Get(page());
			Match button = Regex.Match(JobPages.Cells(html, "1"), "<input type=\"submit\" name=\"([^\"]*)\" value=\"Visit\"");
			Assert.True(button.Success);
			// Posting the button's name as the target with an empty argument raises
			// TemplateCommand with the command, the argument and the row id.
			b.PostBack(page(), button.Groups[1].Value, "");
			Assert.Equal(new[] { "Visit city " + R1 }, commands.ToArray());
		}
	}
}
