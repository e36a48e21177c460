// Stand-in for the product's licence checks (Syncfusion.Core.Licensing.LicensedWebComponent and
// Syncfusion.Web.UI.WebControls.Shared.Utilities.ValidateLicense). There is no licence and no key in
// this project, so both always refuse: they throw System.ComponentModel.LicenseException for the
// type being checked. Nothing (setting, environment, date, build switch) lets the check pass.
using System;
using System.ComponentModel;

namespace Syncfusion.Core.Licensing
{
	/// <summary>Checks the licence of a web component when it is constructed; always refuses.</summary>
	public class LicensedWebComponent
	{
		public LicensedWebComponent(Type type)
		{
			throw new LicenseException(type, null, "No licence is installed for " + type.FullName + ".");
		}
	}
}

namespace Syncfusion.Web.UI.WebControls.Shared
{
	public static partial class Utilities
	{
		/// <summary>Checks the licence of a control type; always refuses.</summary>
		public static void ValidateLicense(Type type)
		{
			throw new LicenseException(type, null, "No licence is installed for " + type.FullName + ".");
		}
	}
}
