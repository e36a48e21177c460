using System.ComponentModel;
using System.Collections.Generic;
using System.Web;

namespace TesteGridEstFluv
{
    public class ColDadosLeituraDTO
    {
        // A lista fica na sessao do usuario (ela vive entre os postbacks da pagina e nao e dividida entre usuarios)
        private static List<DadosLeituraDTO> listDadoLeitura
        {
            get { return (List<DadosLeituraDTO>)(HttpContext.Current.Session["listDadoLeitura"] ?? (HttpContext.Current.Session["listDadoLeitura"] = new List<DadosLeituraDTO>())); }
            set { HttpContext.Current.Session["listDadoLeitura"] = value; }
        }
        private int quantidadeDadoLeitura;

        /// <summary>
        /// Metodo utilizado para setar os dados no grid
        /// </summary>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public List<DadosLeituraDTO> GetLista()
        {           
            return listDadoLeitura;
        }

        /// <summary>
        /// Metodo utilizado para limpar a lista
        /// </summary>
        public void ApagarLista()
        {
            listDadoLeitura = new List<DadosLeituraDTO>();
        }

        /// <summary>
        /// Metodo utilizado para adicionar um DadoLeitura a Lista
        /// </summary>
        public void Add(DadosLeituraDTO dadoLeitura)
        {
            listDadoLeitura.Add(dadoLeitura);
        }

        /// <summary>
        /// Quantidade de dados na lista (utilizado para o count do grid)
        /// </summary>
        public int QuantidadeDadoLeitura
        {
            get { return quantidadeDadoLeitura; }
            set { quantidadeDadoLeitura = value; }
        }
    }
}
