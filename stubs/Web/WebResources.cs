// Stand-in for the shared web-controls library's resource registration
// (Syncfusion.Web.UI.WebControls.Shared.Common): GroupingGridWebResourceManager, EResourceScope,
// EResourceFileType, EResourceHtml and PreRenderingContext. The named scripts, style sheets and
// HTML files are web resources ([assembly: WebResource]) of the calling control's assembly under
// "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.<Scripts|CSS|Images|HTML>.<name>"; the
// manager registers them with the page's ClientScriptManager so the page links them (through the
// ScriptManager when the page has one, so they are also sent after an UpdatePanel's async postback).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Syncfusion.Web.UI.WebControls.Shared.Common
{
	/// <summary>Where a resource is looked for: both scopes mean the owner control's assembly.</summary>
	public enum EResourceScope
	{
		AssemblyScope,
		Year3000
	}

	public enum EResourceFileType
	{
		Script,
		CSS,
		Image,
		HTML
	}

	/// <summary>Names of the common resources GetCommonHtmlWebResourceUrl links (HTML, else CSS folder).</summary>
	public static class EResourceHtml
	{
		public const string WebControls_Grouping = "WebControls_Grouping.css";
		public const string Print = "Print.css";
	}

	/// <summary>Registers a control's embedded scripts and style sheets with its page.</summary>
	public class GroupingGridWebResourceManager
	{
		private const string Prefix = "Syncfusion.Web.UI.WebControls.Grid.Grouping.Resources.";
		private readonly Control owner;
		private readonly List<string> pendingScripts = new List<string>();
		private readonly List<KeyValuePair<string, string>> pendingCss = new List<KeyValuePair<string, string>>();

		public GroupingGridWebResourceManager(Control owner)
		{
			if (owner == null)
				throw new ArgumentNullException("owner");
			this.owner = owner;
		}

		private static string Folder(EResourceFileType type)
		{
			switch (type)
			{
				case EResourceFileType.Script: return "Scripts.";
				case EResourceFileType.CSS: return "CSS.";
				case EResourceFileType.Image: return "Images.";
				default: return "HTML.";
			}
		}

		/// <summary>The owner's type, or the first base type whose assembly holds the resource.</summary>
		private Type ResourceType(string fullName)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				if (t.Assembly.GetManifestResourceInfo(fullName) != null)
					return t;
			}
			return null;
		}

		/// <summary>Queues a script of the Scripts folder; FlushRegistrationData registers it.</summary>
		public void RegisterClientScriptResource(string name, EResourceScope scope)
		{
			string fullName = Prefix + Folder(EResourceFileType.Script) + name;
			if (!pendingScripts.Contains(fullName))
				pendingScripts.Add(fullName);
		}

		/// <summary>Queues a style sheet of the CSS folder, linked once per CSS class.</summary>
		public void RegisterClientCSSResource(string name, EResourceScope scope, string cssClass)
		{
			if (string.IsNullOrEmpty(name))
				return;
			pendingCss.Add(new KeyValuePair<string, string>(Prefix + Folder(EResourceFileType.CSS) + name, cssClass ?? string.Empty));
		}

		/// <summary>The grid's own scripts carry all the common client code, so nothing more is needed.</summary>
		public void RegisterNeededCommonScriptSet()
		{
		}

		/// <summary>As RegisterNeededCommonScriptSet.</summary>
		public void RegisterStandardCommonScriptSet()
		{
		}

		/// <summary>Registers the queued scripts and style sheets with the page.</summary>
		public void FlushRegistrationData()
		{
			Page page = owner.Page;
			if (page == null)
				return;
			foreach (string fullName in pendingScripts)
			{
				Type t = ResourceType(fullName);
				if (t != null)
					ScriptRegistrar.RegisterClientScriptResource(owner, t, fullName);
			}
			foreach (KeyValuePair<string, string> css in pendingCss)
			{
				Type t = ResourceType(css.Key);
				if (t == null)
					continue;
				string url = page.ClientScript.GetWebResourceUrl(t, css.Key);
				string id = "sfcss_" + (css.Key + "_" + css.Value).GetHashCode().ToString("x");
				if (page.Header != null)
				{
					if (page.Header.FindControl(id) == null)
					{
						HtmlLink link = new HtmlLink();
						link.ID = id;
						link.Href = url;
						link.Attributes["rel"] = "stylesheet";
						link.Attributes["type"] = "text/css";
						page.Header.Controls.Add(link);
					}
				}
				else
				{
					ScriptRegistrar.RegisterClientScriptBlock(owner, typeof(GroupingGridWebResourceManager), id,
						"<link rel=\"stylesheet\" type=\"text/css\" href=\"" + url + "\" />");
				}
			}
			pendingScripts.Clear();
			pendingCss.Clear();
		}

		/// <summary>The URL of a common resource (HTML folder, else CSS folder), or "" when there is none.</summary>
		public string GetCommonHtmlWebResourceUrl(string name)
		{
			Page page = owner.Page;
			foreach (EResourceFileType type in new EResourceFileType[] { EResourceFileType.HTML, EResourceFileType.CSS })
			{
				string fullName = Prefix + Folder(type) + name;
				Type t = ResourceType(fullName);
				if (t != null && page != null)
					return page.ClientScript.GetWebResourceUrl(t, fullName);
			}
			return string.Empty;
		}

		/// <summary>The text of an embedded resource, or "" when there is none.</summary>
		public string GetResourceBodyString(EResourceFileType type, EResourceScope scope, string name)
		{
			if (string.IsNullOrEmpty(name))
				return string.Empty;
			string fullName = Prefix + Folder(type) + name;
			Type t = ResourceType(fullName);
			if (t == null)
				return string.Empty;
			using (Stream s = t.Assembly.GetManifestResourceStream(fullName))
			using (StreamReader reader = new StreamReader(s))
				return reader.ReadToEnd();
		}

		/// <summary>Registers a start-up script (script tags added) for the control.</summary>
		public void RegisterStartupScript(Control control, string key, string script)
		{
			Control target = control.Page != null ? control : owner;
			if (target.Page != null)
				ScriptRegistrar.RegisterStartupScript(target, control.GetType(), key, script);
		}
	}

	/// <summary>
	/// Registers scripts through the page's ScriptManager when it has one (so they also reach the
	/// client after an async postback), else through Page.ClientScript.
	/// </summary>
	internal static class ScriptRegistrar
	{
		private static bool HasScriptManager(Page page)
		{
			return ScriptManager.GetCurrent(page) != null;
		}

		internal static void RegisterClientScriptResource(Control control, Type type, string resourceName)
		{
			if (HasScriptManager(control.Page))
				ScriptManager.RegisterClientScriptResource(control, type, resourceName);
			else
				control.Page.ClientScript.RegisterClientScriptResource(type, resourceName);
		}

		internal static void RegisterStartupScript(Control control, Type type, string key, string script)
		{
			if (HasScriptManager(control.Page))
				ScriptManager.RegisterStartupScript(control, type, key, script, true);
			else
				control.Page.ClientScript.RegisterStartupScript(type, key, script, true);
		}

		internal static void RegisterClientScriptBlock(Control control, Type type, string key, string block)
		{
			if (HasScriptManager(control.Page))
				ScriptManager.RegisterClientScriptBlock(control, type, key, block, false);
			else
				control.Page.ClientScript.RegisterClientScriptBlock(type, key, block, false);
		}
	}

	/// <summary>What a control prepares before rendering: its resource manager.</summary>
	public class PreRenderingContext
	{
		private readonly GroupingGridWebResourceManager webResources;

		public PreRenderingContext(Control owner)
		{
			this.webResources = new GroupingGridWebResourceManager(owner);
		}

		public GroupingGridWebResourceManager WebResources
		{
			get { return this.webResources; }
		}
	}
}
