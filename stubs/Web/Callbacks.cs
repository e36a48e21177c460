// Stand-in for the shared web-controls library's callback bases (Syncfusion.Web.UI.WebControls.Shared,
// Syncfusion.Web.UI.WebControls): CallbackWebControl (base of GridWebControl), CallbackDataBoundControl
// (base of GridGroupingControl), ISFCallbackControl, CallbackEventArgs, CallbackControlEnabler and
// IScriptProviderService. They implement ASP.NET's ICallbackEventHandler and hand each callback to the
// overridable members the subclasses override; on a normal request they write the client object's
// start-up script: var <ClientObjectId> = new <GetClientInstanceTypeName()>("<ClientID>", "<UniqueID>",
// <EnableCallbacks>); followed by GetClientObjectPropertySettingScript(). A callback answers the JSON
// object {"html": ..., "script": ...} that the client scripts read; CallbackDataBoundControl's html holds a
// hidden field with its view state, which the client posts with the next callback or postback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Web.UI.WebControls.Shared.Common;

namespace Syncfusion.Web.UI.WebControls.Shared
{
	/// <summary>A control whose client half is a script object named ClientObjectId.</summary>
	public interface ISFCallbackControl
	{
		string ClientObjectId { get; }
	}

	/// <summary>Arguments of a callback: the argument the client sent.</summary>
	public class CallbackEventArgs : EventArgs
	{
		private readonly object callbackArgs;

		public CallbackEventArgs(object callbackArgs)
		{
			this.callbackArgs = callbackArgs;
		}

		public object CallbackArgs
		{
			get { return this.callbackArgs; }
		}
	}

	public delegate void CallbackEventHandler(object sender, CallbackEventArgs e);

	/// <summary>
	/// Callback settings of a control, and the name of the client collection that holds the
	/// client objects (the grid's scripts create it).
	/// </summary>
	public class CallbackControlEnabler
	{
		public static string ControlCollectionObjectId
		{
			get { return "window.__sfControlCollection"; }
		}

		/// <summary>Script run on the client after the next callback answer.</summary>
		public string AfterCallbackResponseScriptInternal { get; set; }
		/// <summary>Element that is disabled while a callback runs.</summary>
		public string DisableOnCallbackElementID { get; set; }
		public bool ShowWaitingPopupOnCallback { get; set; }
		public string WaitingPopupText { get; set; }

		internal string TakeAfterCallbackScript()
		{
			string s = this.AfterCallbackResponseScriptInternal ?? string.Empty;
			this.AfterCallbackResponseScriptInternal = null;
			return s;
		}
	}

	/// <summary>Shared code of the two callback bases.</summary>
	internal static class CallbackSupport
	{
		internal static string StartupScript(Control control, string clientObjectId, string typeName, bool enableCallbacks, string propertyScript)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("var ").Append(clientObjectId).Append(" = new ").Append(typeName).Append("(\"")
				.Append(control.ClientID).Append("\", \"").Append(control.UniqueID).Append("\", ")
				.Append(enableCallbacks ? "true" : "false").Append(");\n");
			sb.Append(propertyScript);
			return sb.ToString();
		}

		internal static void RegisterCallbackScripts(Control control, bool enableCallbacks)
		{
			// Asking for a callback reference puts ASP.NET's WebForm_DoCallback script on the page.
			if (enableCallbacks && control.Page != null)
				control.Page.ClientScript.GetCallbackEventReference(control, "a", "f", "c", "e", true);
		}

		internal static string RenderToString(Control control)
		{
			using (StringWriter sw = new StringWriter())
			using (HtmlTextWriter writer = new HtmlTextWriter(sw))
			{
				control.RenderControl(writer);
				writer.Flush();
				return sw.ToString();
			}
		}

		/// <summary>Scripts of the child controls that must run again after a callback.</summary>
		internal static string ProviderScripts(Control control)
		{
			StringBuilder sb = new StringBuilder();
			if (control.HasControls())
			{
				foreach (Control child in control.Controls)
				{
					IScriptProviderService provider = child as IScriptProviderService;
					if (provider != null && provider.RefreshNeedsScript)
						sb.Append(provider.GetCallbackResultScript());
					sb.Append(ProviderScripts(child));
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// The control's view state in a hidden field, protected with the machine key: ASP.NET renews no
		/// __VIEWSTATE after a callback, so the client posts this field with the next callback or postback and
		/// PostedState hands it to LoadViewState in place of the page's.
		/// </summary>
		internal static string StateField(Control control, object state)
		{
			MemoryStream stream = new MemoryStream();
			new ObjectStateFormatter().Serialize(stream, state);
			return "<input type=\"hidden\" name=\"" + control.UniqueID + "$CallbackState\" value=\""
				+ Convert.ToBase64String(MachineKey.Protect(stream.ToArray(), control.UniqueID)) + "\" />";
		}

		internal static object PostedState(Control control, object savedState)
		{
			string posted = control.Page == null ? null : control.Page.Request.Params[control.UniqueID + "$CallbackState"];
			if (string.IsNullOrEmpty(posted))
				return savedState;
			return new ObjectStateFormatter().Deserialize(new MemoryStream(MachineKey.Unprotect(Convert.FromBase64String(posted), control.UniqueID)));
		}

		internal static string ResultJson(string html, string script)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			result["html"] = html ?? string.Empty;
			result["script"] = script ?? string.Empty;
			return new JavaScriptSerializer().Serialize(result);
		}
	}

	/// <summary>
	/// A WebControl that answers ASP.NET callbacks. The subclass overrides RaiseCallbackEvent,
	/// GetCallbackResultText and GetCallbackResultScript; the answer is {"html": text, "script": script}.
	/// </summary>
	public class CallbackWebControl : WebControl, ICallbackEventHandler, ISFCallbackControl
	{
		private readonly string clientObjectPrefix;
		private readonly object tag;
		private object callbackArgs;
		private static readonly object EventCallback = new object();

		/// <param name="clientObjectPrefix">Prefix of the client object's name (before the ClientID).</param>
		/// <param name="tag">An HtmlTextWriterTag for the outer tag, or null for the WebControl default.</param>
		public CallbackWebControl(string clientObjectPrefix, object tag)
		{
			this.clientObjectPrefix = string.IsNullOrEmpty(clientObjectPrefix) ? "_sf" : clientObjectPrefix;
			this.tag = tag;
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return this.tag is HtmlTextWriterTag ? (HtmlTextWriterTag)this.tag : base.TagKey; }
		}

		/// <summary>The argument of the callback being handled (the string the client sent).</summary>
		public object CallbackArgs
		{
			get { return this.callbackArgs; }
		}

		public bool EnableCallbacks
		{
			get { object o = ViewState["EnableCallbacks"]; return o == null || (bool)o; }
			set { ViewState["EnableCallbacks"] = value; }
		}

		/// <summary>Raised for every callback the control receives.</summary>
		public event CallbackEventHandler CallbackEvent
		{
			add { Events.AddHandler(EventCallback, value); }
			remove { Events.RemoveHandler(EventCallback, value); }
		}

		string ISFCallbackControl.ClientObjectId
		{
			get { return this.GetActualClientObjectId(); }
		}

		public string GetActualClientObjectId()
		{
			return this.clientObjectPrefix + this.ClientID;
		}

		/// <summary>Client script is written when the control is on a page, at run time, with callbacks on.</summary>
		protected bool DetermineRenderClientScript()
		{
			return this.Page != null && !Utilities.IsDesignTime() && this.EnableCallbacks;
		}

		protected virtual void RaiseCallbackEvent(string eventArgument)
		{
			this.callbackArgs = eventArgument;
			CallbackEventHandler handler = (CallbackEventHandler)Events[EventCallback];
			if (handler != null)
				handler(this, new CallbackEventArgs(eventArgument));
		}

		protected virtual string GetCallbackResult()
		{
			return CallbackSupport.ResultJson(this.GetCallbackResultText(), this.GetCallbackResultScript());
		}

		/// <summary>The "html" part of the answer: by default the control's new markup.</summary>
		protected virtual string GetCallbackResultText()
		{
			return CallbackSupport.RenderToString(this);
		}

		/// <summary>The "script" part of the answer: by default the scripts of child script providers.</summary>
		protected virtual string GetCallbackResultScript()
		{
			return CallbackSupport.ProviderScripts(this);
		}

		protected virtual string GetClientInstanceTypeName()
		{
			return this.GetType().Name;
		}

		protected virtual string GetClientObjectPropertySettingScript()
		{
			return string.Empty;
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (this.DetermineRenderClientScript() && !this.Page.IsCallback)
			{
				CallbackSupport.RegisterCallbackScripts(this, this.EnableCallbacks);
				string script = CallbackSupport.StartupScript(this, this.GetActualClientObjectId(),
					this.GetClientInstanceTypeName(), this.EnableCallbacks, this.GetClientObjectPropertySettingScript());
				ScriptRegistrar.RegisterStartupScript(this, this.GetType(), "SFClientObject_" + this.ClientID, script);
			}
		}

		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
		{
			this.RaiseCallbackEvent(eventArgument);
		}

		string ICallbackEventHandler.GetCallbackResult()
		{
			return this.GetCallbackResult();
		}
	}
}

namespace Syncfusion.Web.UI.WebControls.Shared.Common
{
	/// <summary>A child control whose client script must run again after its parent's callback.</summary>
	public interface IScriptProviderService
	{
		bool RefreshNeedsScript { get; }
		string GetCallbackResultScript();
	}
}

namespace Syncfusion.Web.UI.WebControls
{
	/// <summary>
	/// A DataBoundControl that answers ASP.NET callbacks: RaiseCallbackEvent and GetCallbackResult go to
	/// the overridable members; the default answer is {"html": the control's markup, "script":
	/// GetClientObjectPropertySettingScript() + child provider scripts + the after-callback script}; the
	/// markup holds the control's view state (CallbackSupport.StateField), which LoadViewState prefers when posted.
	/// LoadingViewState/SavingViewState are true while the subclass's own LoadViewState/SaveViewState
	/// part runs (it is called back from here), so a subclass can tell its part from the framework call.
	/// </summary>
	public class CallbackDataBoundControl : DataBoundControl, ICallbackEventHandler, ISFCallbackControl
	{
		private readonly string clientObjectPrefix;
		private readonly object tag;
		private readonly CallbackControlEnabler callbackEnabler = new CallbackControlEnabler();
		private object callbackArgs;
		private bool loadingViewState;
		private bool savingViewState;
		private static readonly object EventCallback = new object();

		/// <param name="clientObjectPrefix">Prefix of the client object's name (before the ClientID).</param>
		/// <param name="tag">An HtmlTextWriterTag for the outer tag, or null for the default.</param>
		public CallbackDataBoundControl(string clientObjectPrefix, object tag)
		{
			this.clientObjectPrefix = string.IsNullOrEmpty(clientObjectPrefix) ? "_sf" : clientObjectPrefix;
			this.tag = tag;
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return this.tag is HtmlTextWriterTag ? (HtmlTextWriterTag)this.tag : base.TagKey; }
		}

		public CallbackControlEnabler CallbackEnabler
		{
			get { return this.callbackEnabler; }
		}

		public object CallbackArgs
		{
			get { return this.callbackArgs; }
		}

		public bool EnableCallbacks
		{
			get { object o = ViewState["EnableCallbacks"]; return o == null || (bool)o; }
			set { ViewState["EnableCallbacks"] = value; }
		}

		public event CallbackEventHandler CallbackEvent
		{
			add { Events.AddHandler(EventCallback, value); }
			remove { Events.RemoveHandler(EventCallback, value); }
		}

		string ISFCallbackControl.ClientObjectId
		{
			get { return this.GetActualClientObjectId(); }
		}

		public string GetActualClientObjectId()
		{
			return this.clientObjectPrefix + this.ClientID;
		}

		protected bool LoadingViewState
		{
			get { return this.loadingViewState; }
		}

		protected bool SavingViewState
		{
			get { return this.savingViewState; }
		}

		protected override void LoadViewState(object savedState)
		{
			if (this.loadingViewState)
			{
				base.LoadViewState(savedState);
				return;
			}
			this.loadingViewState = true;
			try
			{
				this.LoadViewState(CallbackSupport.PostedState(this, savedState));
			}
			finally
			{
				this.loadingViewState = false;
			}
		}

		protected override object SaveViewState()
		{
			if (this.savingViewState)
				return base.SaveViewState();
			this.savingViewState = true;
			try
			{
				return this.SaveViewState();
			}
			finally
			{
				this.savingViewState = false;
			}
		}

		protected bool DetermineRenderClientScript()
		{
			return this.Page != null && !Utilities.IsDesignTime();
		}

		/// <summary>Registers the callback machinery; subclasses register their own files first.</summary>
		protected virtual void RegisterResourceFiles()
		{
			if (this.DetermineRenderClientScript())
				CallbackSupport.RegisterCallbackScripts(this, this.EnableCallbacks);
		}

		protected virtual void RaiseCallbackEvent(string eventArgument)
		{
			this.callbackArgs = eventArgument;
			CallbackEventHandler handler = (CallbackEventHandler)Events[EventCallback];
			if (handler != null)
				handler(this, new CallbackEventArgs(eventArgument));
		}

		protected virtual string GetCallbackResult()
		{
			string html = CallbackSupport.RenderToString(this);
			string script = this.GetClientObjectPropertySettingScript()
				+ CallbackSupport.ProviderScripts(this)
				+ this.callbackEnabler.TakeAfterCallbackScript();
			return CallbackSupport.ResultJson(html, script);
		}

		protected virtual string GetClientInstanceTypeName()
		{
			return this.GetType().Name;
		}

		protected virtual string GetClientObjectPropertySettingScript()
		{
			return string.Empty;
		}

		/// <summary>
		/// Renders the control, then (on a normal request) registers the client object's start-up
		/// script; it is built after the children rendered so it sees everything they registered.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			base.Render(writer);
			if (this.DetermineRenderClientScript() && !this.Page.IsCallback)
			{
				string script = CallbackSupport.StartupScript(this, this.GetActualClientObjectId(),
					this.GetClientInstanceTypeName(), this.EnableCallbacks, this.GetClientObjectPropertySettingScript());
				ScriptRegistrar.RegisterStartupScript(this, this.GetType(), "SFClientObject_" + this.ClientID, script);
			}
		}

		/// <summary>In a callback answer the contents end in the control's view state (CallbackSupport.StateField).</summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			base.RenderContents(writer);
			if (this.DetermineRenderClientScript() && this.Page.IsCallback)
				writer.Write(CallbackSupport.StateField(this, this.SaveViewState()));
		}

		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
		{
			this.RaiseCallbackEvent(eventArgument);
		}

		string ICallbackEventHandler.GetCallbackResult()
		{
			return this.GetCallbackResult();
		}
	}
}
