<%@ Page Language="C#" AutoEventWireup="true" Inherits="TesteGridEstFluv._Default" %>
<%@ Register Assembly="GridGrouping" Namespace="Syncfusion.Web.UI.WebControls.Grid.Grouping" TagPrefix="grid" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Teste Grid Estações Fluviométricas</title>
    <script type="text/javascript">
        // Shows the hourly (or 7-17) level readings of a station, as the header links ask.
        function ShowDialogCotaHoraria(tipo, codEstacao, intervalo, reservatorio) {
            window.alert('Cota ' + (tipo == '717' ? '7-17' : 'horária') + ' da estação ' + codEstacao +
                ' (intervalo ' + intervalo + ' min, reservatório ' + reservatorio + ')');
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <grid:GridGroupingControl ID="gridViewDadosLeitura" runat="server"
                    OnQueryCellStyleInfo="gridViewDadosLeitura_QueryCellStyleInfo"
                    OnSelectedRecordsChanging="GridGroupingControl1_SelectedRecordsChanging"
                    OnSelectedRecordsChanged="GridGroupingControl1_SelectedRecordsChanged" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:ObjectDataSource ID="objDataSrc" runat="server"
            TypeName="TesteGridEstFluv.ColDadosLeituraDTO" SelectMethod="GetLista" />
    </form>
</body>
</html>
