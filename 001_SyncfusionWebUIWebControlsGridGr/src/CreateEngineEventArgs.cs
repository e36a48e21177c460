/*
 * Event data holding a GridEngine that a handler can read or replace; the parameterless
 * constructor leaves it null.
 */
using System;
using System.Web.UI;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Summary description for CreateEngineEventArgs.
	/// </summary>
	public class CreateEngineEventArgs : System.EventArgs
	{
        private GridEngine engine;

        public GridEngine GridEngine
        {
            get { return engine; }
            set { engine = value; }
        }

        #region Constructors

        public CreateEngineEventArgs()
        {
        }

        #endregion
	}
	public delegate void CreateEngineEventHandler(object sender, CreateEngineEventArgs e);
}
