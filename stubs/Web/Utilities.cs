// Stand-in for the shared web-controls library's Utilities (Syncfusion.Web.UI.WebControls.Shared):
// the helpers the grid calls. The licence member lives in stubs/Licensing/Licensing.cs (the other
// part of this partial class).
using System;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;

namespace Syncfusion.Web.UI.WebControls.Shared
{
	public static partial class Utilities
	{
		/// <summary>True while a visual designer hosts the controls (LicenseManager's usage mode).</summary>
		public static bool IsDesignTime()
		{
			return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
		}

		/// <summary>True when the running code holds full trust: answered by a real permission demand.</summary>
		public static bool IsSecurityPermissionAvailable()
		{
			try
			{
				new SecurityPermission(PermissionState.Unrestricted).Demand();
				return true;
			}
			catch (SecurityException)
			{
				return false;
			}
		}

		/// <summary>True for null or "".</summary>
		public static bool IsStringEmpty(string argument)
		{
			return string.IsNullOrEmpty(argument);
		}
	}
}
