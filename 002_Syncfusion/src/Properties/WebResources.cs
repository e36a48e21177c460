// Declares GridWebControl's client script as a web resource, so RegisterClientScriptResource can
// serve it through WebResource.axd.
using System.Web.UI;

[assembly: WebResource("Syncfusion.Web.UI.WebControls.Grid.Resources.GridCallBack.js", "text/javascript")]
