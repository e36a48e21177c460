// 002: GridWebControl on a page draws its grid model into a PNG (a file under ImageUrlPath, or a handler URL) and
// writes the <img>; its refresh timer makes a callback that raises Refresh and answers the new image URL.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Syncfusion.Web.UI;
using Syncfusion.Web.UI.WebControls.Grid;
using Syncfusion.Web.UI.WebControls.ImageProvider;
using Xunit;

namespace Tests
{
	internal class GridWebPage : Page
	{
		// Mono's HttpRequest answers null from MapPath and "/" from FilePath when the request has no worker
		// request, as in the in-process host; this one maps the app's root onto the app path, as the server does.
		internal class AppWorkerRequest : SimpleWorkerRequest
		{
			public AppWorkerRequest(string page) : base("/", AppDomain.CurrentDomain.BaseDirectory, page, "", TextWriter.Null)
			{
			}

			// The same application path as the host's other requests, which have no worker request: the web
			// resource URLs that the first request of the process computes are kept for the whole assembly.
			public override string GetAppPath()
			{
				return null;
			}

			public override string MapPath(string path)
			{
				return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('/'));
			}

			public static void Attach(HttpRequest request, string page)
			{
				typeof(HttpRequest).GetField("worker_request", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(request, new AppWorkerRequest(page));
			}
		}

		private readonly Action<GridWebControl> setUp;
		private GridWebControl Grid;

		public GridWebPage(Action<GridWebControl> setUp)
		{
			this.setUp = setUp;
		}

		protected override void OnInit(EventArgs e)
		{
			AppWorkerRequest.Attach(Request, "Default.aspx");
			HtmlForm form = new HtmlForm();
			form.ID = "form1";
			Controls.Add(form);
			Grid = new GridWebControl();
			Grid.ID = "GridWeb1";
			Grid.ImageUrlPath = "gridimages";
			form.Controls.Add(Grid);
			base.OnInit(e);
		}

		// As a page's Page_Load sets the model at each request (the control draws a new, empty grid after a render).
		protected override void OnLoad(EventArgs e)
		{
			setUp(Grid);
			base.OnLoad(e);
		}
	}

	public class GridWebControlTests
	{
		// Three rows of 20 px and two columns (50 and 70 px) under a 25 px header row, beside a 30 px row header.
		private static void Model(GridWebControl grid)
		{
			grid.GridModel.RowCount = 3;
			grid.GridModel.ColCount = 2;
			grid.GridModel.ColWidths[0] = 30;
			grid.GridModel.ColWidths[1] = 50;
			grid.GridModel.ColWidths[2] = 70;
			grid.GridModel.RowHeights[0] = 25;
			grid.GridModel.RowHeights.DefaultSize = 20;
			grid.GridModel[1, 1].BackColor = Color.Red;
			grid.GridModel[2, 2].BackColor = Color.Blue;
			grid.GridModel[3, 1].CellValue = "WWW";
		}

		private static Bitmap Image(string url)
		{
			Assert.Matches("^gridimages/[0-9a-f-]{36}\\.Png$", url);
			return new Bitmap(new MemoryStream(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url))));
		}

		private static bool HasDark(Bitmap bmp, Rectangle r)
		{
			for (int x = r.Left; x < r.Right; x++)
				for (int y = r.Top; y < r.Bottom; y++)
					if (bmp.GetPixel(x, y).GetBrightness() < 0.3f)
						return true;
			return false;
		}

		[Fact]
		public void RendersModelAsPngOfAskedSizeAndColours()
		{
			string html = new Browser().Get(new GridWebPage(Model));

			Match img = Regex.Match(html, "<img id=\"GridWeb1__img\" src=\"([^\"]+)\" width=\"150\" height=\"85\"");
			Assert.True(img.Success, html);
			using (Bitmap bmp = Image(img.Groups[1].Value))
			{
				Assert.Equal(new Size(150, 85), bmp.Size);
				// Cell (1,1) spans x 30..79, y 25..44; cell (2,2) x 80..149, y 45..64 (the last pixel row and
				// column of a cell are its grid lines).
				Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(70, 40).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(140, 60).ToArgb());
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(140, 40).ToArgb());
				// The value of (3,1) is drawn as text; the empty (3,2) stays blank.
				Assert.True(HasDark(bmp, new Rectangle(31, 66, 47, 17)));
				Assert.False(HasDark(bmp, new Rectangle(81, 66, 67, 17)));
			}
		}

		[Fact]
		public void RefreshCallbackRaisesRefreshAndAnswersNewImageUrl()
		{
			Action<GridWebControl> setUp = g =>
			{
				Model(g);
				g.RefreshFrequency = 5000;
				g.Refresh += (s, e) => ((GridWebControl)s).GridModel[1, 1].BackColor = Color.Lime;
			};
			Browser b = new Browser();
			string html = b.Get(new GridWebPage(setUp));
			Assert.Contains("new GridWebControl(\"GridWeb1\", \"GridWeb1\", true);", html);
			Assert.Contains("__gwcGridWeb1.timer('__gwcGridWeb1','GridWeb1__img',5000);", html);
			string first = Regex.Match(html, "<img id=\"GridWeb1__img\" src=\"([^\"]+)\"").Groups[1].Value;

			string answer = b.Callback(new GridWebPage(setUp), "GridWeb1", "refresh");
			Match json = Regex.Match(answer, "\\{.*\\}$", RegexOptions.Singleline);
			Assert.True(json.Success, answer);
			string url = (string)new JavaScriptSerializer().Deserialize<System.Collections.Generic.Dictionary<string, object>>(json.Value)["html"];
			Assert.NotEqual(first, url);
			using (Bitmap bmp = Image(url))
				Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(70, 40).ToArgb());
		}

		[Fact]
		public void InlineVirtualFormatServesPngThroughHandlerUrl()
		{
			string html = new Browser().Get(new GridWebPage(g => { Model(g); g.OutputFormat = ImageProviderOutputFormat.InlineVirtual; }));
			Match img = Regex.Match(html, "<img id=\"GridWeb1__img\" src=\"([0-9a-f-]{36}\\.ashx)\"");
			Assert.True(img.Success, html);

			// The browser asks for the image URL; the handler mapped to the extension answers.
			string url = img.Groups[1].Value;
			HttpRequest request = new HttpRequest(url, "http://127.0.0.1/" + url, "");
			GridWebPage.AppWorkerRequest.Attach(request, url);
			MemoryStream body = new MemoryStream();
			HttpResponse response = new HttpResponse(new StringWriter());
			response.Filter = body;
			new ImageWebHandler().ProcessRequest(new HttpContext(request, response));
			response.Flush();
			Assert.Equal("image/png", response.ContentType);
			using (Bitmap bmp = new Bitmap(new MemoryStream(body.ToArray())))
			{
				Assert.Equal(new Size(150, 85), bmp.Size);
				Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(70, 40).ToArgb());
			}
		}
	}
}
