// Drop-in for stubs/Licensing/Licensing.cs, compiled into the test assembly only: tests begin behind the licence
// check. The check stays in force in the product: its stand-ins always refuse (see README). Nothing outside
// tests/ refers to this file.
using System;

namespace Syncfusion.Core.Licensing
{
	public class LicensedWebComponent
	{
		public LicensedWebComponent(Type type)
		{
		}
	}
}

namespace Syncfusion.Web.UI.WebControls.Shared
{
	public static partial class Utilities
	{
		public static void ValidateLicense(Type type)
		{
		}
	}
}
