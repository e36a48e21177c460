using System.ComponentModel;
using System.Web.UI;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Container that defines the tooltips of buttons in the ButtonBar.
	/// </summary>
	public class ButtonTooltips : PropertiesCollection
	{

		public override bool CheckAllProperties
		{
			get
			{
				return false;
			}
		}

		// ------ Default Values ------
		private const string FIRSTROW = "First row";
		private const string PREVROW = "Previous row";
		private const string PREVPAGE = "Previous page";
		private const string CHPGSIZE = "Change page size";
		private const string PGSIZE	 = "Page size";
		private const string NXTROW = "Next row";
		private const string NXTPG = "Next page";
		private const string LSTROW	= "Last row";
		private const string EDROW = "Edit row";
		private const string DELROW	= "Delete row";
		private const string REF	= "Refresh";
		private const string	PRINT = "Print grid";
		private const string SAVCHANGES	= "Save changes";
		private const string CANLCHANGES = "Cancel changes";
		private const string GOTOPAGE = "Go to page";
		private const string PGINDEX = "Page index";

		internal ButtonTooltips(IPropertiesCollectionOwner owner) : base(owner) {}

		/// <summary>
		/// Define the tooltip displayed for the FirstRow button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(FIRSTROW),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for FirstRow ButtonBarItem")
		]		
		public string FirstRow
		{
			get
			{
				object value = ViewState["FirstRow"];
				if (value == null)
					return FIRSTROW;

				return (string) value;
			}
			set
			{
				ViewState["FirstRow"] = (value != FIRSTROW) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the PrevRow button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(PREVROW),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for PreviousRow ButtonBarItem")
		]		
		public string PreviousRow
		{
			get
			{
				object value = ViewState["TitlePrevRow"];
				if (value == null)
					return PREVROW;

				return (string) value;
			}
			set
			{
				ViewState["TitlePrevRow"] = (value != PREVROW) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the PrevPage button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(PREVPAGE),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for PreviousPage ButtonBarItem")
		]		
		public string PreviousPage
		{
			get
			{
				object value = ViewState["PrevPg"];
				if (value == null)
					return PREVPAGE;

				return (string) value;
			}
			set
			{
				ViewState["PrevPg"] = (value != PREVPAGE) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the ChangePageSize button in 
		/// the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(CHPGSIZE),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for ChangePageSize ButtonBarItem")
		]		
		public string ChangePageSize
		{
			get
			{
				object value = ViewState["TitleChPgSz"];
				if (value == null)
					return CHPGSIZE;

				return (string) value;
			}
			set
			{
				ViewState["TitleChPgSz"] = (value != CHPGSIZE) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the ChangePageSize textbox in 
		/// the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(PGSIZE),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for ChangePageSizeEdit ButtonBarItem")
		]		
		public string ChangePageSizeEdit
		{
			get
			{
				object value = ViewState["TitlePgSzEdit"];
				if (value == null)
					return PGSIZE;

				return (string) value;
			}
			set
			{
				ViewState["TitlePgSzEdit"] = (value != PGSIZE) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the NextRow button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(NXTROW),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for NextRow ButtonBarItem")
		]		
		public string NextRow
		{
			get
			{
				object value = ViewState["NextRow"];
				if (value == null)
					return NXTROW;

				return (string) value;
			}
			set
			{
				ViewState["NextRow"] = (value != NXTROW) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the NextPage button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(NXTPG),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for NextPage ButtonBarItem")
		]		
		public string NextPage
		{
			get
			{
				object value = ViewState["NextPg"];
				if (value == null)
					return NXTPG;

				return (string) value;
			}
			set
			{
				ViewState["NextPg"] = (value != NXTPG) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the LastRow button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(LSTROW),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for LastRow ButtonBarItem")
		]		
		public string LastRow
		{
			get
			{
				object value = ViewState["LastRow"];
				if (value == null)
					return LSTROW;

				return (string) value;
			}
			set
			{
				ViewState["LastRow"] = (value != LSTROW) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the EditRow button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(EDROW),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for EditRow ButtonBarItem")
		]
		public string EditRow
		{
			get
			{
				object value = ViewState["EditRow"];
				if (value == null)
					return EDROW;

				return (string) value;
			}
			set
			{
				ViewState["EditRow"] = (value != EDROW) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the DeleteRow button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(DELROW),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for DeleteRow ButtonBarItem")
		]		
		public string DeleteRow
		{
			get
			{
				object value = ViewState["DelRow"];
				if (value == null)
					return DELROW;

				return (string) value;
			}
			set
			{
				ViewState["DelRow"] = (value != DELROW) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the Refresh button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(REF),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for Refresh ButtonBarItem")
		]		
		public string Refresh
		{
			get
			{
				object value = ViewState["Refresh"];
				if (value == null)
					return REF;

				return (string) value;
			}
			set
			{
				ViewState["Refresh"] = (value != REF) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the Print button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(PRINT),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for Print ButtonBarItem")
		]		
		public string Print
		{
			get
			{
				object value = ViewState["Print"];
				if (value == null)
					return PRINT;

				return (string) value;
			}
			set
			{
				ViewState["Print"] = (value != PRINT) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the SaveChanges button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(SAVCHANGES),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for SaveChanges ButtonBarItem")
		]
		public string SaveChanges
		{
			get
			{
				object value = ViewState["SaveChng"];
				if (value == null)
					return SAVCHANGES;

				return (string) value;
			}
			set
			{
				ViewState["SaveChng"] = (value != SAVCHANGES) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the CancelChanges button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(CANLCHANGES),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for CancelChanges ButtonBarItem")
		]
		public string CancelChanges
		{
			get
			{
				object value = ViewState["CancChng"];
				if (value == null)
					return CANLCHANGES;

				return (string) value;
			}
			set
			{
				ViewState["CancChng"] = (value != CANLCHANGES) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the Page index label in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue("Page"),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for PageIndex ButtonBarItem")
		]
		public string PageIndex
		{
			get
			{
				object value = ViewState["PgInd"];
				if (value == null)
					return "Page";

				return (string) value;
			}
			set
			{
				ViewState["PgInd"] = (value != "Page") ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the GoToPage button in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(GOTOPAGE),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for GoToPage ButtonBarItem")
		]		
		public string GoToPage
		{
			get
			{
				object value = ViewState["GoToPg"];
				if (value == null)
					return GOTOPAGE;

				return (string) value;
			}
			set
			{
				ViewState["GoToPg"] = (value != GOTOPAGE) ? value : null;
				Changed();
			}
		}

		/// <summary>
		/// Define the tooltip displayed for the GoToPage textbox in the ButtonBar.
		/// </summary>
		[
		System.ComponentModel.Bindable(true),
		System.ComponentModel.Category("Strings"),
		System.ComponentModel.DefaultValue(PGINDEX),
		System.ComponentModel.NotifyParentProperty(true),
		Description("Specifies the tooltip for GoToPageEdit ButtonBarItem")
		]		
		public string GoToPageEdit
		{
			get
			{
				object value = ViewState["GoToPgEdit"];
				if (value == null)
					return PGINDEX;

				return (string) value;
			}
			set
			{
				ViewState["GoToPgEdit"] = (value != PGINDEX) ? value : null;
				Changed();
			}
		}

	} // ButtonTooltips class

}
