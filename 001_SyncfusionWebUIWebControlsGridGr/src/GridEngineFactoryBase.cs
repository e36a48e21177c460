/*
 * CreateEngine returns a plain GridEngine, and IsDefault only reports the flag given at
 * construction, which the parameterless constructor sets to false.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public class GridEngineFactoryBase
    {
		public GridEngineFactoryBase()
		{
			isDefault = false;
		}

        public GridEngineFactoryBase(bool isDefault)
        {
            this.isDefault = isDefault;
        }

		private bool isDefault;
		public virtual bool IsDefault
		{
			get
			{
				return isDefault;
			}
		}

		public virtual GridEngine CreateEngine()
		{
			return new GridEngine();
		}
	}
}
