namespace TesteGridEstFluv
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl gridViewDadosLeitura;

        protected global::System.Web.UI.WebControls.ObjectDataSource objDataSrc;
    }
}
