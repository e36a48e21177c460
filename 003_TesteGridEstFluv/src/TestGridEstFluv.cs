using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Collections;

namespace TesteGridEstFluv
{
    public class ColTesteDTO
    {
        private static List<TesteDTO> listTeste
        {
            // The getter creates and stores an empty list on first read, so callers never get
            // null; every ColTesteDTO instance in the same user session shares this list, and it
            // needs a current HTTP request with session state.
            get { return (List<TesteDTO>)(HttpContext.Current.Session["listTeste"] ?? (HttpContext.Current.Session["listTeste"] = new List<TesteDTO>())); }
            set { HttpContext.Current.Session["listTeste"] = value; }
        }
        /// <summary>
        /// This count is kept per instance, not in session, and is separate from the list's size.
        /// </summary>
        private int quantidadeTesteDTO;

        /// <summary>
        /// This marks GetLista as the select method for data-source binding; it returns the live
        /// session list, not a copy.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<TesteDTO> GetLista()
        {
            return listTeste;
        }

        public void ApagarLista()
        {
            // This stores a new list instead of clearing the old one, so a list returned earlier
            // by GetLista keeps its items.
            listTeste = new List<TesteDTO>();
        }

        public void Add(TesteDTO teste)
        {
            listTeste.Add(teste);
        }

        public int QuantidadeTesteDTO
        {
            get { return quantidadeTesteDTO; }
            set { quantidadeTesteDTO = value; }
        }
    }

    [Serializable]
    public class TesteDTO
    {
        private string dscTeste;

        public TesteDTO(string descricaoTeste)
        {
            dscTeste = descricaoTeste;
        }

        public string DscTeste
        {
            get { return dscTeste; }
            set { dscTeste = value; }
        }
    }

    public class TemplateClass : ITemplate
    {
        private Control m_ctrlChildControl = null;

        public TemplateClass(Control ctrlChildControl)
        {
            m_ctrlChildControl = ctrlChildControl;
        }

        /// <summary>
        /// Each call adds the one control given to the constructor, not a new copy.
        /// </summary>
        public void InstantiateIn(Control container)
        {
            container.Controls.Add(m_ctrlChildControl);
        }
    }
}
