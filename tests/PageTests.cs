// 003's page run through the page life cycle. The .aspx parser is not available in-process, so DefaultPage builds
// the control tree of Default.aspx (form1, ScriptManager1, UpdatePanel1 holding gridViewDadosLeitura with its
// handlers, objDataSrc) on top of the code-behind TesteGridEstFluv._Default; Page_Load is wired as the page's.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using TesteGridEstFluv;
using Xunit;

namespace Tests
{
	internal class DefaultPage : _Default
	{
		public GridGroupingControl Grid { get { return gridViewDadosLeitura; } }

		protected override void FrameworkInitialize()
		{
			base.FrameworkInitialize();
			form1 = new HtmlForm();
			form1.ID = "form1";
			Controls.Add(form1);
			ScriptManager1 = new ScriptManager();
			ScriptManager1.ID = "ScriptManager1";
			form1.Controls.Add(ScriptManager1);
			UpdatePanel1 = new UpdatePanel();
			UpdatePanel1.ID = "UpdatePanel1";
			form1.Controls.Add(UpdatePanel1);
			gridViewDadosLeitura = new GridGroupingControl();
			gridViewDadosLeitura.ID = "gridViewDadosLeitura";
			gridViewDadosLeitura.QueryCellStyleInfo += gridViewDadosLeitura_QueryCellStyleInfo;
			gridViewDadosLeitura.SelectedRecordsChanging += GridGroupingControl1_SelectedRecordsChanging;
			gridViewDadosLeitura.SelectedRecordsChanged += GridGroupingControl1_SelectedRecordsChanged;
			UpdatePanel1.ContentTemplateContainer.Controls.Add(gridViewDadosLeitura);
			objDataSrc = new ObjectDataSource();
			objDataSrc.ID = "objDataSrc";
			objDataSrc.TypeName = "TesteGridEstFluv.ColDadosLeituraDTO";
			objDataSrc.SelectMethod = "GetLista";
			form1.Controls.Add(objDataSrc);
		}
	}

	public class PageTests
	{
		private static string Row(string html, int index)
		{
			Match m = Regex.Match(html, "<tr id=\"gridViewDadosLeitura~TR~1~_TOPGROUP_\\^" + index + "\">(.*?)</tr>", RegexOptions.Singleline);
			Assert.True(m.Success, "row " + index);
			return m.Groups[1].Value;
		}

		[Fact]
		public void DefaultPageShowsReadingsWithTipsColoursAndStationHeaders()
		{
			// Another user's first request: the readings list is kept in each user's session, so theirs stay apart.
			new Browser().Get(new DefaultPage());
			DefaultPage page = new DefaultPage();
			string html = new Browser().Get(page);

			// The grid sits in UpdatePanel1, which ScriptManager1 drives.
			Assert.Contains("PageRequestManager._initialize('ScriptManager1'", html);
			Assert.Matches("<div id=\"UpdatePanel1\">\\s*<div id=\"gridViewDadosLeitura\">", html);

			// CarregarAbaLeituraReguaVazao: 19 columns bound through objDataSrc, 4 readings.
			Assert.Equal(19, page.Grid.TableDescriptor.Columns.Count);
			Assert.Equal("ValPrecipitacaoMediaConsolEst3", page.Grid.TableDescriptor.VisibleColumns[18].Name);
			Assert.Equal(4, page.Grid.Table.Records.Count);
			Assert.Contains(">4 Items<", html);
			Assert.False(Regex.IsMatch(html, "~TR~1~_TOPGROUP_\\^4\""));

			// Cells of each row: text, and for the SCDH columns the handler's tip (the original value) and colour
			// (Realce 1 -> none, 48 -> Black, 49 -> Red); other data cells are black; FlgCorrigido cells hold a
			// disabled checked check box.
			string[] texts = { DateTime.Now.ToString("dd/MM/yyyy"), "30", "40", "80", "90", null, "70",
				"47", "58", "78", "74", null, "78", "65", "96", "11", "22", null, "77" };
			Dictionary<int, string[]> scdh = new Dictionary<int, string[]> {
				{ 2, new[] { "60", null } }, { 4, new[] { "110", "Black" } }, { 8, new[] { "84", "Black" } },
				{ 10, new[] { "78", "Red" } }, { 14, new[] { "74", "Black" } }, { 16, new[] { "45", "Black" } } };
			for (int r = 0; r < 4; r++)
			{
				MatchCollection cells = Regex.Matches(Row(html, r), "<td([^>]*)>(.*?)</td>", RegexOptions.Singleline);
				Assert.Equal(19, cells.Count);
				for (int c = 0; c < 19; c++)
				{
					string attrs = cells[c].Groups[1].Value, text = cells[c].Groups[2].Value;
					if (texts[c] == null)
					{
						Assert.Matches("<input [^>]*type=\"checkbox\"[^>]*disabled=\"disabled\" checked=\"checked\"", text);
						continue;
					}
					Assert.Equal(texts[c], text);
					string[] tip;
					string colour = scdh.TryGetValue(c, out tip) ? tip[1] : "Black";
					Assert.Equal(tip != null ? " title=\"" + tip[0] + "\"" : "", Regex.Match(attrs, " title=\"[^\"]*\"").Value);
					Assert.Equal(colour != null ? "color:" + colour + ";" : "", Regex.Match(attrs, "(?<![-\\w])color:[^;]*;").Value);
				}
			}

			// Header: "Data", then each station's NvlCotaConsolEst header holds the handler's HtmlTable template and
			// covers its six columns (Table_QueryCoveredRange), so no header cells of the covered columns are drawn.
			MatchCollection heads = Regex.Matches(html, "<td id=\"gridViewDadosLeitura\\+_TOPGROUP_~CH~(\\d+)\"([^>]*)>");
			Assert.Equal(new[] { "0", "1", "7", "13" }, CastAll(heads).ConvertAll(m => m.Groups[1].Value).ToArray());
			Assert.DoesNotContain("colspan", heads[0].Groups[2].Value);
			for (int i = 1; i < 4; i++)
			{
				Assert.Contains("colspan=\"6\"", heads[i].Groups[2].Value);
				Assert.Contains("background-color:YellowGreen", heads[i].Groups[2].Value);
			}
			Assert.Equal(3, Regex.Matches(html, "<td align=\"center\" colspan=\"6\" width=\"800px\" height=\"23px\">15478596 - Amazonas</td>").Count);
			Assert.Equal(3, Regex.Matches(html, ">Corrigir</td>").Count);
			Assert.Contains("<span>Data</span>", html);
		}

		[Fact]
		public void DefaultPageKeepsItsColumnsAndRowsOnPostBack()
		{
			// Page_Load builds the columns on the first request only: view state must bring them back. A reload is a
			// first request again: it builds the readings anew rather than adding them to the session's list twice.
			Browser b = new Browser();
			b.Get(new DefaultPage());
			b.Get(new DefaultPage());
			DefaultPage page = new DefaultPage();
			string html = b.PostBack(page, "gridViewDadosLeitura", "NEXT:R:x:x");
			Assert.Equal(19, page.Grid.TableDescriptor.Columns.Count);
			Assert.Equal(4, page.Grid.Table.Records.Count);
			Assert.Equal(19, Regex.Matches(Row(html, 3), "<td[^>]*>").Count);
			Assert.Equal(3, Regex.Matches(html, "<td id=\"gridViewDadosLeitura\\+_TOPGROUP_~CH~\\d+\"[^>]*colspan=\"6\"").Count);
		}

		private static List<Match> CastAll(MatchCollection ms)
		{
			List<Match> list = new List<Match>();
			foreach (Match m in ms)
				list.Add(m);
			return list;
		}
	}
}
