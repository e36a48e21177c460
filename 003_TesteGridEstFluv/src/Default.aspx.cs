/*
 * Builds a Syncfusion grouping grid page that shows readings in groups of six columns per station
 * (level, flow, a correction flag and mean precipitation). On the first request, Page_Load fills
 * the session with sample filter values and calls CarregarAbaLeituraReguaVazao. That method fills
 * colDadoLeituraDTO with sample rows, defines the columns and binds the grid to objDataSrc. While
 * the grid renders, gridViewDadosLeitura_QueryCellStyleInfo styles data cells, swaps in checkbox
 * and header templates, and colours SCDH values by their highlight code through escolherCorCelula.
 * Table_QueryCoveredRange widens each group's first header cell so that it covers the whole
 * six-column group.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI.WebControls.Expressions;


namespace TesteGridEstFluv
{
    public partial class _Default : System.Web.UI.Page
    {
        private string gStatus;
        /// <summary>
        /// Set only on the first request, in Page_Load. On a postback it is null, so
        /// CarregarColecaoLeituraReguaVazao must not be called in that path without creating it
        /// first.
        /// </summary>
        protected ColDadosLeituraDTO colDadoLeituraDTO;

        /// <summary>
        /// Runs on every request, but the sample data and grid setup happen only on the first one.
        /// Postbacks only reattach the covered-range handler.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Subscribed on every request, postbacks included, because the page object and its
            // event wiring are rebuilt for each request. Without it the merged header cells would
            // fall back to one cell per column.
            gridViewDadosLeitura.Table.QueryCoveredRange +=new GridTableQueryCoveredRangeEventHandler(Table_QueryCoveredRange);
 
            // The setup below runs once per page visit. On postbacks it is skipped, and the grid
            // then depends on whatever it restores by itself.
            if (!IsPostBack)
            {
                try
                {
                    // Created before CarregarAbaLeituraReguaVazao runs, because
                    // CarregarColecaoLeituraReguaVazao adds its rows to this instance.
                    colDadoLeituraDTO = new ColDadosLeituraDTO();
                    colDadoLeituraDTO.ApagarLista();

                    // Builds one reservoir list and five station lists as ListItem text/value
                    // pairs, then stores them in session next to a fixed start and end date
                    // string.
                    ArrayList lstReservatorios = new ArrayList();
                    lstReservatorios.Add(new ListItem("PEDRA DO CAVALO", "PGUCV"));
                    ArrayList lstPostos = new ArrayList();
                    lstPostos.Add(new ListItem("NOVO PORTO TAQUARA", "64693000"));
                    lstPostos.Add(new ListItem("FLORIDA", "64715001"));
                    lstPostos.Add(new ListItem("NOVA BALSA SANTA MARIA", "64831000"));
                    lstPostos.Add(new ListItem("CACHOEIRA DO GAMBA", "60845500"));
                    lstPostos.Add(new ListItem("BALSA SANTA MARIA", "64830000"));

                    Session.Add("lstReservatorios", lstReservatorios);
                    Session.Add("lstPostos", lstPostos);
                    Session.Add("dtInicio", "25/08/2008");
                    Session.Add("dtFim", "26/08/2008");

                    // Called inside the try block, so the finally block below clears the session
                    // keys even when loading the grid throws.
                    CarregarAbaLeituraReguaVazao();
                }
                catch (Exception)
                {
                    // A bare throw rethrows the same exception with its stack intact, and the
                    // finally block still runs first.
                    throw;
                }
                finally
                {
                    // Removes three of the four keys added above. The "lstPostos" key stays in
                    // session after the page loads.
                    Session.Remove("dtInicio");
                    Session.Remove("dtFim");
                    Session.Remove("lstReservatorios");
                }
            }
        }


        /// <summary>
        /// Fills the sample collection, then rebuilds the grid's column set from scratch: one
        /// "Data" column and three station groups of six columns each, 19 columns in all. It then
        /// binds the grid and sets the widths of the first group.
        /// </summary>
        protected void CarregarAbaLeituraReguaVazao()
        {
            // Runs before the columns are defined and before DataBind, so the rows already exist
            // when the grid binds to objDataSrc.
            CarregarColecaoLeituraReguaVazao();

            // Clearing first keeps a repeat call from adding a second copy of every column.
            gridViewDadosLeitura.TableDescriptor.Columns.Clear();

            // Each column is added both to Columns and to VisibleColumns under the same name. A
            // column missing from VisibleColumns would be defined but not shown.
            GridColumnDescriptor colData = new GridColumnDescriptor();
            colData.ReadOnly = true;
            colData.HeaderText = "Data";            
            colData.MappingName = "Data";
            colData.Name = "Data";
            gridViewDadosLeitura.TableDescriptor.Columns.Add(colData);
            gridViewDadosLeitura.TableDescriptor.VisibleColumns.Add("Data");

            // The index i becomes the suffix of every mapping name, giving NvlCotaConsolEst1 up to
            // ValPrecipitacaoMediaConsolEst3. These suffixes must match the DTO property names and
            // the switch cases in gridViewDadosLeitura_QueryCellStyleInfo.
            for (int i = 1; i <= 3; i++)
            {
                string mapping = "";

                // This is the first column of each group and has no HeaderText. Its caption comes
                // from the template built in gridViewDadosLeitura_QueryCellStyleInfo, and
                // Table_QueryCoveredRange stretches it over the whole group.
                GridColumnDescriptor colNvlCotaConsolEst = new GridColumnDescriptor();
                colNvlCotaConsolEst.ReadOnly = true;              
                mapping = "NvlCotaConsolEst" + i.ToString();
                colNvlCotaConsolEst.MappingName = mapping;
                colNvlCotaConsolEst.Name = mapping;
                colNvlCotaConsolEst.Width = 100;                
                gridViewDadosLeitura.TableDescriptor.Columns.Add(colNvlCotaConsolEst);
                gridViewDadosLeitura.TableDescriptor.VisibleColumns.Add(mapping);


                // Editable, unlike the consolidated columns. Its name contains "SCDH", so its
                // cells get a tooltip and a highlight colour at render time.
                GridColumnDescriptor colNvlCotaSCDHEst = new GridColumnDescriptor();
                colNvlCotaSCDHEst.ReadOnly = false;
                colNvlCotaSCDHEst.HeaderText = "Leitura de Régua" + Environment.NewLine +
                    "Freq. Aquis. de Dados:" + "\n" + "Horária SCDH. ______________________________";
                mapping = "NvlCotaSCDHEst" + i.ToString();
                colNvlCotaSCDHEst.MappingName = mapping;
                colNvlCotaSCDHEst.Name = mapping;
                gridViewDadosLeitura.TableDescriptor.Columns.Add(colNvlCotaSCDHEst);
                gridViewDadosLeitura.TableDescriptor.VisibleColumns.Add(mapping);



                // Consolidated ("Consol") columns are read-only, while their SCDH counterparts and
                // the correction flag are left editable.
                GridColumnDescriptor colValVazaoConsolEst = new GridColumnDescriptor();
                colValVazaoConsolEst.ReadOnly = true;
                colValVazaoConsolEst.HeaderText = "Vazão" + Environment.NewLine +
                "Cons. _____________";
                mapping = "ValVazaoConsolEst" + i.ToString();
                colValVazaoConsolEst.MappingName = mapping;
                colValVazaoConsolEst.Name = mapping;
                colValVazaoConsolEst.Width = 200;
                gridViewDadosLeitura.TableDescriptor.Columns.Add(colValVazaoConsolEst);
                gridViewDadosLeitura.TableDescriptor.VisibleColumns.Add(mapping);

                GridColumnDescriptor colValVazaoSCDHEst = new GridColumnDescriptor();
                colValVazaoSCDHEst.ReadOnly = false;
                colValVazaoSCDHEst.HeaderText = "Vazão" + Environment.NewLine +
                "SCDH _____________";
                mapping = "ValVazaoSCDHEst" + i.ToString();
                colValVazaoSCDHEst.MappingName = mapping;
                colValVazaoSCDHEst.Name = mapping;
                colValVazaoSCDHEst.Width = 200;
                gridViewDadosLeitura.TableDescriptor.Columns.Add(colValVazaoSCDHEst);
                gridViewDadosLeitura.TableDescriptor.VisibleColumns.Add(mapping);

                // The mapping name contains "FlgCorrigidoEst", which makes
                // gridViewDadosLeitura_QueryCellStyleInfo render these cells as disabled
                // checkboxes.
                GridColumnDescriptor colFlgCorrigidoEst = new GridColumnDescriptor();
                colFlgCorrigidoEst.ReadOnly = false;
                colFlgCorrigidoEst.HeaderText = "Vazão" + Environment.NewLine +
                "Corrigir _________________";
                mapping = "FlgCorrigidoEst" + i.ToString();
                colFlgCorrigidoEst.MappingName = mapping;
                colFlgCorrigidoEst.Name = mapping;
                colFlgCorrigidoEst.Width = 200;
                gridViewDadosLeitura.TableDescriptor.Columns.Add(colFlgCorrigidoEst);
                gridViewDadosLeitura.TableDescriptor.VisibleColumns.Add(mapping);

 

                // This is the sixth and last column of each group. The six-column span in
                // Table_QueryCoveredRange and the header table's ColSpan of 6 both rely on this
                // count.
                GridColumnDescriptor colValPrecipitacaoMediaConsolEst = new GridColumnDescriptor();
                colValPrecipitacaoMediaConsolEst.ReadOnly = true;
                colValPrecipitacaoMediaConsolEst.HeaderText = "Precipitação Média" + Environment.NewLine +
                "Cons. _________________";
                mapping = "ValPrecipitacaoMediaConsolEst" + i.ToString();
                colValPrecipitacaoMediaConsolEst.MappingName = mapping;
                colValPrecipitacaoMediaConsolEst.Name = mapping;
                colValPrecipitacaoMediaConsolEst.Width = 200;
                gridViewDadosLeitura.TableDescriptor.Columns.Add(colValPrecipitacaoMediaConsolEst);
                gridViewDadosLeitura.TableDescriptor.VisibleColumns.Add(mapping);

            }

            // The grid reads its rows from the ObjectDataSource declared on the page, not directly
            // from colDadoLeituraDTO.
            gridViewDadosLeitura.DataSourceID = "objDataSrc";
            gridViewDadosLeitura.Visible = true;
            // The widths are set after DataBind. Indexes 1 to 6 are the first group's columns,
            // because "Data" sits at index 0, so groups 2 and 3 keep the Width values set in the
            // loop.
            gridViewDadosLeitura.DataBind();

            gridViewDadosLeitura.TableDescriptor.Columns[1].SetWidthInt(35);
            gridViewDadosLeitura.TableDescriptor.Columns[2].SetWidthInt(35);
            gridViewDadosLeitura.TableDescriptor.Columns[3].SetWidthInt(30);
            gridViewDadosLeitura.TableDescriptor.Columns[4].SetWidthInt(30);
            gridViewDadosLeitura.TableDescriptor.Columns[5].SetWidthInt(30);
            gridViewDadosLeitura.TableDescriptor.Columns[6].SetWidthInt(45);
        }

        /// <summary>
        /// Called for each cell as the grid renders. For data cells it sets borders and font, fills
        /// SCDH tooltips and colours, and turns flag cells into checkboxes. For caption cells of a
        /// group's first column it installs a custom header template.
        /// </summary>
        protected void gridViewDadosLeitura_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            GridTableCellStyleInfo gridStyle = e.Style;
            GridTableCellStyleInfoIdentity cellIdentity = gridStyle.TableCellIdentity;

            // Data and default cells share one border and font setup. Caption cells are handled
            // separately further down.
            if (cellIdentity.TableCellType == GridTableCellType.DataCell ||
                cellIdentity.TableCellType == GridTableCellType.Default)
            {
                
                // Only the bottom and right borders are set, so adjacent cells together draw a
                // single line between them.
                GridBorder border = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
                e.Style.Borders.Bottom = border;
                e.Style.Borders.Right = border;

           
                // The FontFamily and Font are disposed when the using block ends, right after the
                // GridFontInfo is built from them.
                using (FontFamily ff = new FontFamily("Arial"))
                using (Font fonte = new Font(ff, 10))
                {
                    e.Style.Font = new GridFontInfo(fonte);
                }


                // Cells whose mapping name contains "SCDH" (NvlCotaSCDHEstN and ValVazaoSCDHEstN)
                // are handled here. All other data cells get black text in the else branch.
                DadosLeituraDTO dadosVazao = null;
                if ((cellIdentity.Column != null) && (cellIdentity.Column.MappingName.Contains("SCDH")))
                {

                    // The row's bound object is cast straight to DadosLeituraDTO, so the grid's
                    // data source must yield that type for these columns.
                    dadosVazao = (DadosLeituraDTO)e.TableCellIdentity.DisplayElement.GetData();
                    // Each case shows the matching "Original" property as the tooltip and colours
                    // the text with the matching "Realce" code. For example,
                    // ValVazaoSCDHRealceEst2 = 49 gives red text for ValVazaoSCDHEst2.
                    switch (cellIdentity.Column.MappingName.Trim())
                    {
                        case "NvlCotaSCDHEst1":
                            {                                
                                gridStyle.CellTipText = dadosVazao.NvlCotaSCDHOriginalEst1.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.NvlCotaSCDHRealceEst1);
                                break;
                            }
                        case "ValVazaoSCDHEst1":
                            {
                                gridStyle.CellTipText = dadosVazao.ValVazaoSCDHOriginalEst1.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.ValVazaoSCDHRealceEst1);
                                break;
                            }
                        case "NvlCotaSCDHEst2":
                            {                                
                                gridStyle.CellTipText = dadosVazao.NvlCotaSCDHOriginalEst2.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.NvlCotaSCDHRealceEst2);
                                break;
                            }
                        case "ValVazaoSCDHEst2":
                            {                                
                                gridStyle.CellTipText = dadosVazao.ValVazaoSCDHOriginalEst2.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.ValVazaoSCDHRealceEst2);
                                break;
                            }
                        case "NvlCotaSCDHEst3":
                            {                                
                                gridStyle.CellTipText = dadosVazao.NvlCotaSCDHOriginalEst3.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.NvlCotaSCDHRealceEst3);
                                break;
                            }
                        case "ValVazaoSCDHEst3":
                            {                                
                                gridStyle.CellTipText = dadosVazao.ValVazaoSCDHOriginalEst3.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.ValVazaoSCDHRealceEst3);
                                break;
                            }
                        // The columns built in CarregarAbaLeituraReguaVazao only reach suffix 3,
                        // so cases 4 to 10 are reached only if more column groups are added.
                        case "NvlCotaSCDHEst4":
                            {                              
                                gridStyle.CellTipText = dadosVazao.NvlCotaSCDHOriginalEst4.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.NvlCotaSCDHRealceEst4);
                                break;
                            }
                        case "ValVazaoSCDHEst4":
                            {                                
                                gridStyle.CellTipText = dadosVazao.ValVazaoSCDHOriginalEst4.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.ValVazaoSCDHRealceEst4);
                                break;
                            }
                        case "NvlCotaSCDHEst5":
                            {                                
                                gridStyle.CellTipText = dadosVazao.NvlCotaSCDHOriginalEst5.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.NvlCotaSCDHRealceEst5);
                                break;
                            }
                        case "ValVazaoSCDHEst5":
                            {                                
                                gridStyle.CellTipText = dadosVazao.ValVazaoSCDHOriginalEst5.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.ValVazaoSCDHRealceEst5);
                                break;
                            }
                        case "NvlCotaSCDHEst6":
                            {                                
                                gridStyle.CellTipText = dadosVazao.NvlCotaSCDHOriginalEst6.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.NvlCotaSCDHRealceEst6);
                                break;
                            }
                        case "ValVazaoSCDHEst6":
                            {                                
                                gridStyle.CellTipText = dadosVazao.ValVazaoSCDHOriginalEst6.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.ValVazaoSCDHRealceEst6);
                                break;
                            }
                        case "NvlCotaSCDHEst7":
                            {                                
                                gridStyle.CellTipText = dadosVazao.NvlCotaSCDHOriginalEst7.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.NvlCotaSCDHRealceEst7);
                                break;
                            }
                        case "ValVazaoSCDHEst7":
                            {                                
                                gridStyle.CellTipText = dadosVazao.ValVazaoSCDHOriginalEst7.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.ValVazaoSCDHRealceEst7);
                                break;
                            }
                        case "NvlCotaSCDHEst8":
                            {                               
                                gridStyle.CellTipText = dadosVazao.NvlCotaSCDHOriginalEst8.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.NvlCotaSCDHRealceEst8);
                                break;
                            }
                        case "ValVazaoSCDHEst8":
                            {                                
                                gridStyle.CellTipText = dadosVazao.ValVazaoSCDHOriginalEst8.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.ValVazaoSCDHRealceEst8);
                                break;
                            }
                        case "NvlCotaSCDHEst9":
                            {                                
                                gridStyle.CellTipText = dadosVazao.NvlCotaSCDHOriginalEst9.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.NvlCotaSCDHRealceEst9);
                                break;
                            }
                        case "ValVazaoSCDHEst9":
                            {                               
                                gridStyle.CellTipText = dadosVazao.ValVazaoSCDHOriginalEst9.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.ValVazaoSCDHRealceEst9);
                                break;
                            }
                        case "NvlCotaSCDHEst10":
                            {                                
                                gridStyle.CellTipText = dadosVazao.NvlCotaSCDHOriginalEst10.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.NvlCotaSCDHRealceEst10);
                                break;
                            }
                        case "ValVazaoSCDHEst10":
                            {                                
                                gridStyle.CellTipText = dadosVazao.ValVazaoSCDHOriginalEst10.ToString().Trim();
                                gridStyle.TextColor = escolherCorCelula(dadosVazao.ValVazaoSCDHRealceEst10);
                                break;
                            }
                    }
                }
                else
                    e.Style.TextColor = Color.Black;


                // Runs for every flag cell. It replaces the whole column's ItemTemplate with a
                // read-only checkbox reflecting this cell's value.
                if ((cellIdentity.Column != null) && (cellIdentity.Column.MappingName.Contains("FlgCorrigidoEst")))
                {                    
                    System.Web.UI.WebControls.CheckBox cb = new System.Web.UI.WebControls.CheckBox();
                    cb.ID = "ck";
                    // bool.Parse accepts only "True" or "False" (in any case, with surrounding
                    // spaces). Any other cell text, such as an empty string, throws a
                    // FormatException here.
                    cb.Checked = bool.Parse(e.Style.CellValue.ToString());
                    cb.AutoPostBack = true;
                    cb.Enabled = false;                    
                    e.Style.CellType = "CheckBox";
                    TemplateClass temp = new TemplateClass(cb);                    
                    // The template is set on the column rather than on the cell, so each flag cell
                    // assigns it again as it renders.
                    e.TableCellIdentity.Column.ItemTemplate = temp;
                    e.Handled = true;
                }
            }

            // Caption handling applies only to columns whose name contains "NvlCotaConsolEst",
            // which is the first column of each station group.
            if (e.TableCellIdentity.TableCellType == GridTableCellType.CaptionCellsInCaptionRow)
            {

                if (e.TableCellIdentity.Column.Name.Contains("NvlCotaConsolEst"))
                {
                    Panel pnlVazao = new Panel();
                    pnlVazao.Wrap = true;
                    pnlVazao.Width = 270;
                    pnlVazao.BackColor = Color.YellowGreen;

                    // These are fixed literal values. With FreqAquisDados = "2", neither "Diária"
                    // nor "Horária" matches, so the 7-17 link branch below is the one taken.
                    string FreqAquisDados = "2";
                    string codEstacao = "51547864";
                    string nomeEstacao = "Cachoeira";

                    //Setando nome da Estacao
                    Label lblNomeEstacao = new Label();
                    lblNomeEstacao.Text = nomeEstacao + Environment.NewLine;
                    pnlVazao.Controls.Add(lblNomeEstacao);                    

                    // Colocando o texto "Leitura de Régua Freq.Aquis.Dados:"
                    Label lbldataLeituraComeco = new Label();
                    lbldataLeituraComeco.Text = " Leitura de Régua" + Environment.NewLine +
                    "Freq. Aquis. de Dados:" + Environment.NewLine;
                    pnlVazao.Controls.Add(lbldataLeituraComeco);

                    // A daily frequency gets a plain label. Any other value gets a link that opens
                    // a dialog on the client.
                    if (FreqAquisDados.Equals("Diária"))
                    {
                        Label lblDataLeituraNaoEditavel = new Label();
                        lblDataLeituraNaoEditavel.Text = "Diária";
                        pnlVazao.Controls.Add(lblDataLeituraNaoEditavel);
                    }
                    else
                    {
                        // The link text starts as the caption cell's value. In the 7-17 branch it
                        // is then overwritten with FreqAquisDados.
                        LinkButton lbkDataLeitura = new LinkButton();                       
                        lbkDataLeitura.Text = e.Style.CellValue.ToString();

                        // Menu Horaria
                        if (FreqAquisDados.Equals("Horária"))
                        {
                            lbkDataLeitura.ID = "Horária" + codEstacao;
                            // Because the onclick handler uses "return", the script's return value
                            // decides whether the LinkButton's own postback goes ahead.
                            lbkDataLeitura.Attributes.Add("onclick", "Javascript:return ShowDialogCotaHoraria('Horaria'," + " '" +
                                    codEstacao + "'," + " '" + "15"
                                    + "', 'PGUCV' );");
                        }
                        else // Menu 7-17
                        {
                            // The ID prefix tells the hourly link apart from the 7-17 link for the
                            // same station code.
                            lbkDataLeitura.ID = "7-17" + codEstacao;
                            lbkDataLeitura.Text = FreqAquisDados;
                            // Passes '717' as the dialog mode, with the same station code, "15"
                            // and reservoir code arguments as the hourly branch. 'PGUCV' is the
                            // reservoir value stored in session by Page_Load.
                            lbkDataLeitura.Attributes.Add("onclick", "Javascript:return ShowDialogCotaHoraria('717'," + " '" +
                                                            codEstacao + "'," + " '" + "15"
                                + "', 'PGUCV' );");
                        }
                        pnlVazao.Controls.Add(lbkDataLeitura);
                    }

                    Label lblConsol = new Label();
                    lblConsol.Text = Environment.NewLine + "Consol.";
                    pnlVazao.Controls.Add(lblConsol);                    

                    // Wrapping is turned on and autosize off so that the multi-line header keeps
                    // the column's width instead of widening it.
                    e.Style.WrapText = true;
                    e.Style.BackColor = Color.YellowGreen;
                    e.Style.AutoSize = false;
                    TemplateClass temp = new TemplateClass(pnlVazao);
                    // Setting e.Handled tells the grid that this cell's style has been supplied
                    // here.
                    e.TableCellIdentity.Column.HeaderTemplate = temp;
                    e.Handled = true;
                }

                // Uses the same condition as the block above and runs right after it. The
                // HtmlTable template assigned here therefore replaces the panel template as the
                // column's HeaderTemplate.
                if (e.TableCellIdentity.Column.Name.Contains("NvlCotaConsolEst"))
                {
                    // The top row is a single cell spanning all six columns of the group, matching
                    // the range merged in Table_QueryCoveredRange.
                    HtmlTableCell nomeEstacaoTituloCell = new HtmlTableCell();
                    nomeEstacaoTituloCell.Align = "center";
                    nomeEstacaoTituloCell.ColSpan = 6;
                    nomeEstacaoTituloCell.InnerText = "15478596 - Amazonas";
                    nomeEstacaoTituloCell.Width = "800px";
                    nomeEstacaoTituloCell.Height = "23px";

                    // The second row's spans, 2 + 3 + 1, add up to the six columns: two level
                    // columns, three flow columns (consolidated, SCDH and correction) and one
                    // precipitation column.
                    HtmlTableCell leituraReguaFreqCell = new HtmlTableCell();
                    leituraReguaFreqCell.Align = "center";
                    leituraReguaFreqCell.ColSpan = 2;
                    leituraReguaFreqCell.InnerText = "Leitura de Régua Freq.Horária";
                    leituraReguaFreqCell.Height = "23px";

                    HtmlTableCell vazaoTituloCell = new HtmlTableCell();
                    vazaoTituloCell.Align = "center";
                    vazaoTituloCell.ColSpan = 3;
                    vazaoTituloCell.InnerText = "Vazão";
                    vazaoTituloCell.Height = "23px";


                    HtmlTableCell precipitacaoTituloCell = new HtmlTableCell();
                    precipitacaoTituloCell.Align = "center";
                    precipitacaoTituloCell.ColSpan = 1;
                    precipitacaoTituloCell.InnerText = "Precipitação Média";
                    precipitacaoTituloCell.Height = "23px";

                    //Cells, Proximo Nivel
                    HtmlTableCell cellConsol1 = new HtmlTableCell();
                    // The third row has one cell per group column, in the same order as the
                    // columns added in CarregarAbaLeituraReguaVazao.
                    cellConsol1.Align = "center";
                    cellConsol1.ColSpan = 1;
                    cellConsol1.InnerText = "Cons.";
                    cellConsol1.Height = "23px";
                    cellConsol1.Width = "100px";

                    HtmlTableCell cellSCADA1 = new HtmlTableCell();
                    cellSCADA1.Align = "center";
                    cellSCADA1.ColSpan = 1;
                    cellSCADA1.InnerText = "SCDH";
                    cellSCADA1.Height = "23px";
                    cellSCADA1.Width = "100px";

                    HtmlTableCell cellConsol2 = new HtmlTableCell();
                    cellConsol2.Align = "center";
                    cellConsol2.ColSpan = 1;
                    cellConsol2.InnerText = "Cons.";
                    cellConsol2.Height = "23px";
                    cellConsol2.Width = "50px";

                    HtmlTableCell cellSCADA2 = new HtmlTableCell();
                    cellSCADA2.Align = "center";
                    cellSCADA2.ColSpan = 1;
                    cellSCADA2.InnerText = "SCDH";
                    cellSCADA2.Height = "23px";
                    cellSCADA2.Width = "50px";

                    HtmlTableCell cellCorrigir = new HtmlTableCell();
                    cellCorrigir.Align = "center";
                    cellCorrigir.ColSpan = 1;
                    cellCorrigir.InnerText = "Corrigir";
                    cellCorrigir.Height = "23px";
                    cellCorrigir.Width = "100px";

                    HtmlTableCell cellConsol3 = new HtmlTableCell();
                    cellConsol3.Align = "center";
                    cellConsol3.ColSpan = 1;
                    cellConsol3.InnerText = "Cons.";
                    cellConsol3.Height = "23px";
                    cellConsol3.Width = "100px";

                    HtmlTableRow row0 = new HtmlTableRow();
                    row0.Cells.Add(nomeEstacaoTituloCell);

                    HtmlTableRow row1 = new HtmlTableRow();
                    row1.Cells.Add(leituraReguaFreqCell);
                    row1.Cells.Add(vazaoTituloCell);
                    row1.Cells.Add(precipitacaoTituloCell);


                    HtmlTableRow row2 = new HtmlTableRow();
                    row2.Cells.Add(cellConsol1);
                    row2.Cells.Add(cellSCADA1);
                    row2.Cells.Add(cellConsol2);
                    row2.Cells.Add(cellSCADA2);
                    row2.Cells.Add(cellCorrigir);
                    row2.Cells.Add(cellConsol3);

                    // Rows are added top to bottom, so the station title sits above the sub-group
                    // titles and the per-column labels.
                    HtmlTable newTable = new HtmlTable();
                    newTable.Rows.Add(row0);
                    newTable.Rows.Add(row1);
                    newTable.Rows.Add(row2);

                    e.Style.WrapText = true;
                    e.Style.BackColor = Color.YellowGreen;
                    e.Style.AutoSize = false;
                    // The template is assigned to the column, so every caption cell of that column
                    // renders this three-row table.
                    TemplateClass temp = new TemplateClass(newTable);
                    e.TableCellIdentity.Column.HeaderTemplate = temp;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Maps a highlight code to a text colour: 0 and 48 give black, 49 red, 50 green and 51
        /// goldenrod.
        /// </summary>
        private Color escolherCorCelula(int tipoCor)
        {
            // Any other code falls through the switch and returns this default Color. For example,
            // the sample value 1 for NvlCotaSCDHRealceEst1 matches no case and returns the
            // default.
            Color retorno = new Color();

            switch (tipoCor)
            {
                case 0:
                case 48: retorno = Color.Black;
                    break;

                case 49: retorno = Color.Red;
                    break;

                case 50: retorno = Color.Green;
                    break;

                case 51: retorno = Color.Goldenrod;
                    break;
            }
            return retorno;
        }

        /// <summary>
        /// Tells the grid to merge header cells: the header cell of each group's first column is
        /// made to span six columns.
        /// </summary>
        private void Table_QueryCoveredRange(object sender, GridTableQueryCoveredRangeEventArgs e)
        {
            // The row check below avoids indexing past DisplayElements when the grid has fewer
            // display rows than the requested row index.
            GridTable table = e.Table;

            //The might not be an element in the specified row, for example in empty tables.
            if (e.RowIndex < table.DisplayElements.Count)
            {
                Element elem = table.DisplayElements[e.RowIndex];
                // Only column-header captions, headers and filter bars are merged. Data rows keep
                // one cell per column.
                if ((elem.Kind == DisplayElementKind.Caption && elem is ColumnHeaderRow) ||
                    elem.Kind == DisplayElementKind.Header || elem.Kind == DisplayElementKind.FilterBar)
                {
                    GridTableCellStyleInfo style = table.GetTableCellStyle(e.RowIndex, e.ColIndex);
                    GridTableCellStyleInfoIdentity identity = style.TableCellIdentity;

                    // Matching on "NvlCotaConsolEst" picks the first column of each station group,
                    // whatever its suffix.
                    if ((identity.Column != null) && ( identity.Column.MappingName.Contains("NvlCotaConsolEst")))
                    {
                        // Covers six columns starting here. For example, a group starting at
                        // column index 1 is merged across indexes 1 to 6, one cell for each column
                        // of that group.
                        e.Range = GridRangeInfo.Cells(e.RowIndex, e.ColIndex, e.RowIndex, e.ColIndex + 5);
                        e.Handled = true;
                    }
                }
            }
        }


        /// <summary>
        /// Adds four identical sample rows, because the loop runs for i = 0, 1, 2 and 3, filling
        /// only the properties for stations 1 to 3.
        /// </summary>
        private void CarregarColecaoLeituraReguaVazao()
        {
            for (int i = 0; i <= 3; i++)
            {
                // Every row is stamped with the current time, so rows created in one call differ
                // only by the moment each was constructed.
                DadosLeituraDTO dados = new DadosLeituraDTO(DateTime.Now);

                dados.FlgCorrigidoEst1 = true;
                dados.NvlCotaConsolEst1 = 30;
                dados.NvlCotaSCDHEst1 = 40;
                dados.NvlCotaSCDHOriginalEst1 = 60;
                // Each Realce value feeds escolherCorCelula when the matching SCDH cell renders.
                // Here 1 maps to the default colour, 48 to black and 49 to red.
                dados.NvlCotaSCDHRealceEst1 = 1;
                dados.ValPrecipitacaoMediaConsolEst1 = 70;
                dados.ValVazaoConsolEst1 = 80;
                dados.ValVazaoSCDHEst1 = 90;
                dados.ValVazaoSCDHOriginalEst1 = 110;
                dados.ValVazaoSCDHRealceEst1 = 48;

                dados.FlgCorrigidoEst2 = true;
                dados.NvlCotaConsolEst2 = 47;
                dados.NvlCotaSCDHEst2 = 58;
                dados.NvlCotaSCDHOriginalEst2 = 84;
                dados.NvlCotaSCDHRealceEst2 = 48;
                dados.ValPrecipitacaoMediaConsolEst2 = 78;
                dados.ValVazaoConsolEst2 = 78;
                dados.ValVazaoSCDHEst2 = 74;
                dados.ValVazaoSCDHOriginalEst2 = 78;
                dados.ValVazaoSCDHRealceEst2 = 49;

                dados.FlgCorrigidoEst3 = true;
                dados.NvlCotaConsolEst3 = 65;
                dados.NvlCotaSCDHEst3 = 96;
                dados.NvlCotaSCDHOriginalEst3 = 74;
                dados.NvlCotaSCDHRealceEst3 = 48;
                dados.ValPrecipitacaoMediaConsolEst3 = 77;
                dados.ValVazaoConsolEst3 = 11;
                dados.ValVazaoSCDHEst3 = 22;
                dados.ValVazaoSCDHOriginalEst3 = 45;
                dados.ValVazaoSCDHRealceEst3 = 48;


                // colDadoLeituraDTO must already exist. Page_Load creates it before this method is
                // reached through CarregarAbaLeituraReguaVazao.
                colDadoLeituraDTO.Add(dados);
            }
        }

        protected void GridGroupingControl1_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            Syncfusion.Grouping.Table table = e.Table;
        }

        protected void GridGroupingControl1_SelectedRecordsChanging(object sender, SelectedRecordsChangedEventArgs e)
        {
            Syncfusion.Grouping.Table table = e.Table;
        }

        private void TableDescriptor_RecordValueChanging(object sender, RecordValueChangingEventArgs e)
        {
            string teste = e.Column.Trim();
        }
    }
}
