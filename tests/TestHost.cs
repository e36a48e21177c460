// Runs pages through the ASP.NET page life cycle inside the test process, without a web server: the app domain
// gets the data an ASP.NET host would give it, each request is an HttpContext over a StringWriter, and a
// Browser keeps the session and the posted fields (view state, event validation, hidden inputs) between requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;

namespace Tests
{
	internal class Browser
	{
		static Browser()
		{
			AppDomain domain = AppDomain.CurrentDomain;
			domain.SetData(".appDomain", "*");
			domain.SetData(".appPath", domain.BaseDirectory);
			domain.SetData(".appVPath", "/");
			domain.SetData(".hostingVirtualPath", "/");
			domain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
		}

		private readonly SessionStateItemCollection session = new SessionStateItemCollection();

		/// <summary>The last page's HTML.</summary>
		public string Html;

		public string Get(Page page)
		{
			return Run(page, string.Empty);
		}

		/// <summary>Posts the last page back, as __doPostBack(target, argument) does, with the given form fields.</summary>
		public string PostBack(Page page, string target, string argument, params string[] fields)
		{
			Dictionary<string, string> form = HiddenFields();
			form["__EVENTTARGET"] = target;
			form["__EVENTARGUMENT"] = argument;
			for (int i = 0; i + 1 < fields.Length; i += 2)
				form[fields[i]] = fields[i + 1];
			return Run(page, Query(form));
		}

		/// <summary>
		/// Sends a client callback to the control with the given unique id and returns the callback's answer. The
		/// answer's markup joins the page, as the client script puts it in place of the control's: its fields go next.
		/// </summary>
		public string Callback(Page page, string target, string argument)
		{
			Dictionary<string, string> form = HiddenFields();
			form["__CALLBACKID"] = target;
			form["__CALLBACKPARAM"] = argument;
			StringWriter writer = new StringWriter();
			Process(page, Query(form), writer);
			string answer = writer.ToString();
			if (!answer.StartsWith("e"))
				Html += new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(answer.Substring(answer.IndexOf('{')))["html"];
			return answer;
		}

		private string Run(Page page, string query)
		{
			StringWriter writer = new StringWriter();
			Process(page, query, writer);
			Html = writer.ToString();
			return Html;
		}

		private void Process(Page page, string query, StringWriter writer)
		{
			HttpContext context = new HttpContext(new HttpRequest("Default.aspx", "http://127.0.0.1/Default.aspx", query), new HttpResponse(writer));
			SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", session,
				new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			HttpContext.Current = context;
			try
			{
				page.ProcessRequest(context);
			}
			finally
			{
				HttpContext.Current = null;
			}
		}

		private Dictionary<string, string> HiddenFields()
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(Html ?? string.Empty, "<input[^>]*>"))
			{
				string tag = m.Value;
				Match name = Regex.Match(tag, "name=\"([^\"]*)\"");
				if (!Regex.IsMatch(tag, "type=\"hidden\"", RegexOptions.IgnoreCase) || !name.Success)
					continue;
				Match value = Regex.Match(tag, "value=\"([^\"]*)\"");
				form[name.Groups[1].Value] = value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : string.Empty;
			}
			return form;
		}

		private static string Query(Dictionary<string, string> form)
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in form)
			{
				if (sb.Length > 0)
					sb.Append('&');
				sb.Append(HttpUtility.UrlEncode(pair.Key)).Append('=').Append(HttpUtility.UrlEncode(pair.Value ?? string.Empty));
			}
			return sb.ToString();
		}
	}
}
