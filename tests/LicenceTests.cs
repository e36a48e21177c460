extern alias product;
using System.ComponentModel;
using Xunit;

namespace Tests
{
	// The product's own assemblies (built with stubs/Licensing/Licensing.cs) refuse: there is no licence.
	public class LicenceTests
	{
		[Fact]
		public void ProductGridRefusesWithoutLicence()
		{
			Assert.Throws<LicenseException>(() => new product::Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl());
		}

		[Fact]
		public void ProductGridWebControlRefusesWithoutLicence()
		{
			Assert.Throws<LicenseException>(() => new product::Syncfusion.Web.UI.WebControls.Grid.GridWebControl());
		}
	}
}
