using System;
using System.Web;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Particularizes the behavior of the <b>BarItem</b> used to 
	/// create new Bar for the <b>ButtonBar</b>.
	/// </summary>
	/// <seealso cref="BarItem"/>
	/// <seealso cref="Bar"/>
	public class ButtonBarItem : BarItem
	{
		private ITemplate buttonTemplate;

		#region public overrides
		/// <summary>
		/// Returns a string representation of this instance of the <see cref="ButtonBarItem" />.
		/// </summary>
		/// <returns><see cref="String" />.</returns>
		public override string ToString()
		{
			return ButtonBarItemType.ToString();
		}
		#endregion
		#region public interface

		#region public properties
		/// <summary>
		/// Gets or sets the <b>ButtonBarItem</b> type.
		/// </summary>
		/// <remarks>
		/// ButtonBarItem has a simple button or prepared compound behavior
		/// based on it's <b>ButtonBarItemType</b> value.
		/// </remarks>
		[
		Bindable(true),
		Description("Gets or sets the ButtonBarItem type."),
		DefaultValue(ButtonBarItemType.Custom)
		]
		public ButtonBarItemType ButtonBarItemType
		{
			get
			{
				object res = this.ViewState["BarBtnType"];
				if(res == null) return ButtonBarItemType.Custom;
				return (ButtonBarItemType)res;
			}
			set
			{
				if(value != ButtonBarItemType.Custom)
				{
					this.ViewState["BarBtnType"] = value;
				}
				else
				{
					this.ViewState.Remove("BarBtnType");
				}
			}
		}
		/// <summary>
		/// Specifies the height of the bar item.
		/// </summary>
		/// <remarks>
		/// Specifies the height of the bar item. This value overrides
		/// the <see cref="ButtonBar.ButtonHeight"/>
		/// value defined for all child bar items
		/// if both are defined.
		/// </remarks>
		/// <seealso cref="ButtonBar.ButtonHeight"/>
		/// <seealso cref="Width"/>
		[
		Bindable(true),
		Description("Specifies the height of the bar item."),
		DefaultValue(typeof(Unit),"")
		]
		public Unit Height
		{
			get
			{
				object res = this.ViewState["Height"];
				if(res == null) return Unit.Empty;
				return (Unit)res;
			}
			set
			{
				if(!value.IsEmpty)
				{
					this.ViewState["Height"] = value;
				}
				else
				{
					this.ViewState.Remove("Height");
				}
			}
		}
		/// <summary>
		/// Specifies the width of the bar item.
		/// </summary>
		/// <remarks>
		/// Specifies the width of the bar item. This value overrides
		/// the <see cref="ButtonBar.ButtonWidth"/>
		/// value defined for all child bar items
		/// if both are defined.
		/// </remarks>
		/// <seealso cref="ButtonBar.ButtonWidth"/>
		/// <seealso cref="Height"/>
		[
		Description("Specifies the width of the bar item."),
		Bindable(true),
		DefaultValue(typeof(Unit),"")
		]
		public Unit Width
		{
			get
			{
				object res = this.ViewState["Width"];
				if(res == null) return Unit.Empty;
				return (Unit)res;
			}
			set
			{
				if(!value.IsEmpty)
				{
					this.ViewState["Width"] = value;
				}
				else
				{
					this.ViewState.Remove("Width");
				}
			}
		}
		/// <summary>
		/// Specifies the width of the editor element if any rendered 
		/// if this item happens to be a compund type.
		/// </summary>
		/// <seealso cref="Width"/>
		[
		Description("Specifies the width of the textbox element if any rendered if the type of this item happened to be a compund type."),
		Bindable(true),
		DefaultValue(typeof(Unit),"")
		]
		public Unit EditorWidth
		{
			get
			{
				object res = this.ViewState["EditorWidth"];
				if(res == null) return Unit.Empty;
				return (Unit)res;
			}
			set
			{
				if(!value.IsEmpty)
				{
					this.ViewState["EditorWidth"] = value;
				}
				else
				{
					this.ViewState.Remove("EditorWidth");
				}
			}
		}
		/// <summary>
		/// Specifies the indent between itself and a bar item to it's left.
		/// This value overrides the <see cref="ButtonBar.HorizontalBarGap"/>
		/// value defined for all child bar items
		/// if both are defined.
		/// </summary>
		/// <remarks>
		/// Specifies the indent between itself and a bar item to it's left.
		/// </remarks>
		/// <seealso cref="ButtonBar.HorizontalBarGap"/>
		[
		Description("Specifies the indent between itself and a bar item to it's left."),
		Bindable(true),
		DefaultValue(typeof(Unit),"")
		]
		public Unit HorizontalIndent 
		{
			get
			{
				object res = this.ViewState["Indent"];
				if(res == null) return Unit.Empty;
				return (Unit)res;
			}
			set
			{
				if(!value.IsEmpty)
				{
					this.ViewState["Indent"] = value;
				}
				else
				{
					this.ViewState.Remove("Indent");
				}
			}
		}
		/// <summary>
		/// Specifies the path to the image to be displayed by the BarItem.
		/// </summary>
		/// <remarks>
		/// If empty string text's displayed instead.
		/// If both properties are empty - it defaults to 16x16 transparent dummy.
		/// </remarks>
		/// <seealso cref="Text"/>
		[
		Bindable(true),
		Description("Specifies the path to the image displayed by the BarItem."),
		DefaultValue(""),
		Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor))
		]
		public string ImageUrl
		{
			get
			{
				object res = this.ViewState["ImageUrl"];
				if(res == null) return "";
				return (string)res;
			}
			set
			{
				if(value != "")
				{
					this.ViewState["ImageUrl"] = value;
				}
				else
				{
					this.ViewState.Remove("ImageUrl");
				}
			}
		}
		/// <summary>
		/// Specifies the text that is to be displayed within the bar item.
		/// </summary>
		/// <remarks>
		/// If <see cref="ImageUrl"/> is empty string this property value
		/// is used to determine the content of the BarItem.
		/// If both properties are empty - it defaults to 16x16 transparent dummy.
		/// </remarks>
		/// <seealso cref="ImageUrl"/>
		[
		Bindable(true),
		Description("Specifies the text that is to be displayed within the bar item."),
		DefaultValue("")
		]
		public string Text 
		{
			get
			{
				object res = this.ViewState["Text"];
				if(res == null) return "";
				return (string)res;
			}
			set
			{
				if(value != "")
				{
					this.ViewState["Text"] = value;
				}
				else
				{
					this.ViewState.Remove("Text");
				}
			}
		}
		/// <summary>
		///	Gets or sets the tooltip text displayed when the mouse pointer
		///	rests over the BarItem.
		///	This value overrides the <see cref="ButtonBar.ButtonTooltips"/>
		///	value defined for all child bar items
		///	if both are defined.
		/// </summary>
		/// <remarks>
		///	If both properties are empty 
		/// - it defaults to tooltip text for <see cref="ButtonBarItemType"/>.
		/// </remarks>
		/// <seealso cref="EditorTooltip"/>
		[
		Description("Gets or sets the tooltip text displayed when the mouse pointer rests over the BarItem."),
		Bindable(true),
		DefaultValue("")
		]
		public string Tooltip 
		{
			get
			{
				object res = this.ViewState["Tooltip"];
				if(res == null) return "";
				return (string)res;
			}
			set
			{
				if(value != "")
				{
					this.ViewState["Tooltip"] = value;
				}
				else
				{
					this.ViewState.Remove("Tooltip");
				}
			}
		}
		/// <summary>
		///	Gets or sets the tooltip text displayed when the mouse pointer
		///	rests over the editor element of the compound BarItem.
		///	This value overrides the <see cref="ButtonBar.ButtonTooltips"/>
		///	value defined for all child bar items
		///	if both are defined.
		/// </summary>
		/// <remarks>
		///	If both properties are empty 
		/// - it defaults to editor tooltip text for <see cref="ButtonBarItemType"/>
		/// </remarks>
		/// <seealso cref="Tooltip"/>
		[
		DefaultValue(""),
		Description("Specifies the tooltip text displayed when the mouse pointer rests over the editor element of the compound BarItem."),
		Bindable(true)
		]
		public string EditorTooltip
		{
			get
			{
				object res = this.ViewState["EditorTooltip"];
				if(res == null) return "";
				return (string)res;
			}
			set
			{
				if(value != "")
				{
					this.ViewState["EditorTooltip"] = value;
				}
				else
				{
					this.ViewState.Remove("EditorTooltip");
				}
			}
		}
		/// <summary>
		/// Used to define a custom template for the button items.
		/// </summary>
		/// <remarks>
		/// These templates specify default layout of a button items.
		/// These properties are ignored for compound BarItemTypes.
		/// Note that container's DataItem only binds if you dataBind the grid.
		/// </remarks>
		/// <seealso cref="ButtonBar.ButtonTemplate"/>
		/// <seealso cref="ButtonBarItemType"/>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TemplateContainer(typeof(GridButtonBarItemCellTemplated))]
		[Browsable(false)]
		[DefaultValue(null)]
		[Description("Specifies the template used for rendering the BarItem.")]
		public virtual ITemplate ButtonTemplate
		{
			get { return this.buttonTemplate; }
			set { this.buttonTemplate = value; }
		}
		#endregion
		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonBarItem"/> class.
		/// </summary>
		public ButtonBarItem() : base()
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonBarItem"/> class
		/// with a specified <see cref="ButtonBarItemType"/>.
		/// </summary>
		/// <param name="type">The <see cref="ButtonBarItemType"/>.</param>
		public ButtonBarItem(ButtonBarItemType type) : this()
		{
			this.ButtonBarItemType = type;
		}
		#endregion
		#region public overrides
		/// <summary>
		/// Copies attribute values from another <see cref="ButtonBarItem"/>.
		/// </summary>
		/// <remarks>
		/// Copies attribute values from another identical object type.
		/// </remarks>
		/// <param name="source">The source object to copy attribute values from.</param>
		public override void Copy(BarItem source)
		{
			ButtonBarItem sourceItem = source as ButtonBarItem;
			if(sourceItem != null)
			{
				this.ButtonBarItemType = sourceItem.ButtonBarItemType;
				this.ImageUrl = sourceItem.ImageUrl;
				this.HorizontalIndent = sourceItem.HorizontalIndent;
				this.Text = sourceItem.Text;
				this.Tooltip = sourceItem.Tooltip;
				this.EditorTooltip = sourceItem.EditorTooltip;
				this.Height = sourceItem.Height;
				this.Width = sourceItem.Width;
				this.EditorWidth = sourceItem.EditorWidth;
				this.buttonTemplate = sourceItem.ButtonTemplate;
			}
			base.Copy(source);
		}
		#endregion
		#region internal interface

		#region internal methods
		internal ITemplate GetBtnTemplate()
		{   
			if(this.buttonTemplate != null) return this.buttonTemplate;
			if(((ButtonBar)this.Owner.Owner).ButtonTemplate != null)
				return ((ButtonBar)this.Owner.Owner).ButtonTemplate;
			if(this.Owner.Owner.Owner.Owner.ButtonTemplate != null) 
				return this.Owner.Owner.Owner.Owner.ButtonTemplate;
			return null;
		}
		internal Unit GetBtnHeight()
		{
			if(!Height.IsEmpty) return Height;
			return ((ButtonBar)this.Owner.Owner).ButtonHeight;
		}
		internal Unit GetBtnWidth()
		{
			if(!Width.IsEmpty) return Width;
			return ((ButtonBar)this.Owner.Owner).ButtonWidth;
		}
		internal Unit GetEditorWidth()
		{
			if(!EditorWidth.IsEmpty) return EditorWidth;
			Unit buttonWidth = GetBtnWidth();
			return new Unit(buttonWidth.Value * 2,buttonWidth.Type);
		}
		private string GetImgUrlByType(ButtonBarItemType type)
		{
			GridGroupingControl grid;
			switch(type)
			{
				case ButtonBarItemType.MoveFirst:
					return Owner.Owner.Owner.Owner.Images.GetBtnFirst();
				case ButtonBarItemType.MovePrevPage:
					grid = Owner.Owner.Owner.Owner;
					if(grid.CurrentPage != 1) return grid.Images.GetBtnPrevPage();
					return grid.Images.GetDisabledBtnPrevpage();
				case ButtonBarItemType.MovePrev:
					return Owner.Owner.Owner.Owner.Images.GetBtnPrev();
				case ButtonBarItemType.ChangePageSize:
					return Owner.Owner.Owner.Owner.Images.GetBtnChPS();
				case ButtonBarItemType.MoveNext:
					return Owner.Owner.Owner.Owner.Images.GetBtnNext();
				case ButtonBarItemType.MoveNextPage:
					grid = Owner.Owner.Owner.Owner;
					if(!grid.CurrentPageIsLast()) return grid.Images.GetBtnNextPage();
					return grid.Images.GetDisabledBtnNextpage();
				case ButtonBarItemType.MoveLast:
					return Owner.Owner.Owner.Owner.Images.GetBtnLast();
				case ButtonBarItemType.GoToPage:
					return Owner.Owner.Owner.Owner.Images.GetBtnGoToPage();
				case ButtonBarItemType.EditRow:
					return Owner.Owner.Owner.Owner.Images.GetBtnEdit();
				case ButtonBarItemType.DeleteRow:
					return Owner.Owner.Owner.Owner.Images.GetBtnDel();
				case ButtonBarItemType.Refresh:
					return Owner.Owner.Owner.Owner.Images.GetBtnRefresh();
				case ButtonBarItemType.Save:
					return Owner.Owner.Owner.Owner.Images.GetBtnSave();
				case ButtonBarItemType.Cancel:
					return Owner.Owner.Owner.Owner.Images.GetBtnCancel();
				case ButtonBarItemType.Print:
					return Owner.Owner.Owner.Owner.Images.GetBtnPrint();
				default:
					if(Text != "") return "";
					return Owner.Owner.Owner.Owner.Images.Dummy;
			}
		}
		internal string GetBtnImgUrl()
		{
			if(ImageUrl != "") return ImageUrl;
			return GetImgUrlByType(ButtonBarItemType);
		}
		private string GetTooltipByType(ButtonBarItemType type)
		{
			switch(type)
			{
				case ButtonBarItemType.MoveFirst:
					return Owner.Owner.Owner.Owner.ButtonTooltips.FirstRow;
				case ButtonBarItemType.MovePrevPage:
					return Owner.Owner.Owner.Owner.ButtonTooltips.PreviousPage;
				case ButtonBarItemType.MovePrev:
					return Owner.Owner.Owner.Owner.ButtonTooltips.PreviousRow;
				case ButtonBarItemType.ChangePageSize:
					return Owner.Owner.Owner.Owner.ButtonTooltips.ChangePageSize;
				case ButtonBarItemType.MoveNext:
					return Owner.Owner.Owner.Owner.ButtonTooltips.NextRow;
				case ButtonBarItemType.MoveNextPage:
					return Owner.Owner.Owner.Owner.ButtonTooltips.NextPage;
				case ButtonBarItemType.MoveLast:
					return Owner.Owner.Owner.Owner.ButtonTooltips.LastRow;
				case ButtonBarItemType.GoToPage:
					return Owner.Owner.Owner.Owner.ButtonTooltips.GoToPage;
				case ButtonBarItemType.PageIndexes:
					return Owner.Owner.Owner.Owner.ButtonTooltips.PageIndex;
				case ButtonBarItemType.EditRow:
					return Owner.Owner.Owner.Owner.ButtonTooltips.EditRow;
				case ButtonBarItemType.DeleteRow:
					return Owner.Owner.Owner.Owner.ButtonTooltips.DeleteRow;
				case ButtonBarItemType.Refresh:
					return Owner.Owner.Owner.Owner.ButtonTooltips.Refresh;
				case ButtonBarItemType.Print:
					return Owner.Owner.Owner.Owner.ButtonTooltips.Print;
				case ButtonBarItemType.Save:
					return Owner.Owner.Owner.Owner.ButtonTooltips.SaveChanges;
				case ButtonBarItemType.Cancel:
					return Owner.Owner.Owner.Owner.ButtonTooltips.CancelChanges;
				default:
					return "";
			}
		}
		internal string GetBtnTooltip()
		{
			if(Tooltip != "") return Tooltip;
			return GetTooltipByType(ButtonBarItemType);
		}
		internal Color GetBtnBackColor()
		{
			return ((ButtonBar)this.Owner.Owner).ButtonBackColor;
		}
		private string GetHandlerNameByType(ButtonBarItemType type)
		{
			switch(type)
			{
				case ButtonBarItemType.MoveFirst:
					return GridGroupingControl.ProcNameBBFirst;
				case ButtonBarItemType.MovePrevPage:
					return GridGroupingControl.ProcNameBBPrevPage;
				case ButtonBarItemType.MovePrev:
					return GridGroupingControl.ProcNameBBPrev;
				case ButtonBarItemType.ChangePageSize:
					return GridGroupingControl.ProcNameBBChangePageSize;
				case ButtonBarItemType.MoveNext:
					return GridGroupingControl.ProcNameBBNext;
				case ButtonBarItemType.MoveNextPage:
					return GridGroupingControl.ProcNameBBNextPage;
				case ButtonBarItemType.MoveLast:
					return GridGroupingControl.ProcNameBBLast;
				case ButtonBarItemType.GoToPage:
					return Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl.ProcNameBBGoToPage;
				case ButtonBarItemType.PageIndexes:
					return Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl.ProcNameBBPageIndex;
				case ButtonBarItemType.EditRow:
					return Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl.ProcNameBBEdit;
				case ButtonBarItemType.DeleteRow:
					return GridGroupingControl.ProcNameBBDel;
				case ButtonBarItemType.Refresh:
					return Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl.ProcNameBBRefresh;
				case ButtonBarItemType.Print:
					return Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl.ProcNameBBPrint;
				case ButtonBarItemType.Save:
					return Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl.ProcNameBBOk;
				case ButtonBarItemType.Cancel:
					return Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl.ProcNameBBCancel;
				case ButtonBarItemType.SelectPage:
					return GridGroupingControl.ProcNameBBSelectPage;
				case ButtonBarItemType.Custom:
					return GridGroupingControl.ProcNameBBCustom;
				default:
					return "";
			}
		}
		internal string GetBtnHandlerName()
		{
			return GetHandlerNameByType(ButtonBarItemType);
		}
		private string GetEditorIdByType(ButtonBarItemType type)
		{
			switch(type)
			{
				case ButtonBarItemType.ChangePageSize:
					return "PageSizeEdit";
				case ButtonBarItemType.GoToPage:
					return "GoToPageEdit";
				default:
					return "";
			}
		}
		internal string GetEditorId()
		{
			return GetEditorIdByType(ButtonBarItemType);
		}
		private string GetEditKeyPressHandlerNameByType(ButtonBarItemType type)
		{
			switch(type)
			{
				case ButtonBarItemType.ChangePageSize:
					return GridGroupingControl.ProcNameBBChangePageSizeEditKeyPress;
				case ButtonBarItemType.GoToPage:
					return Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl.ProcNameBBGoToPageEditKeyPress;
				default:
					return "";
			}
		}
		internal string GetEditKeyPressHandlerName()
		{
			return GetEditKeyPressHandlerNameByType(ButtonBarItemType);
		}
		private string GetEditorTitleByType(ButtonBarItemType type)
		{
			switch(type)
			{
				case ButtonBarItemType.ChangePageSize:
					return Owner.Owner.Owner.Owner.ButtonTooltips.ChangePageSizeEdit;
				case ButtonBarItemType.GoToPage:
					return Owner.Owner.Owner.Owner.ButtonTooltips.GoToPageEdit;
				default:
					return "";
			}
		}
		internal string GetEditorTitle()
		{
			if(EditorTooltip != "") return EditorTooltip;
			return GetEditorTitleByType(ButtonBarItemType);
		}
		internal TableItemStyle GetBtnStyle()
		{
			return this.Owner.Owner.StyleInternal;
		}
		internal TableItemStyle GetEditorStyle()
		{
			return ((ButtonBar)this.Owner.Owner).EditorStyle;
		}
		#endregion

		#endregion
		#region protected overrides
		// overridden methods
		/// <summary>
		/// Overriden. Restores button template.
		/// </summary>
		/// <param name="savedState">The previously saved state object.</param>
		protected override void LoadViewState(object savedState)
		{
    		if (savedState != null) 
			{
				object[] state=(object[])savedState;
				if(state[0] != null) base.LoadViewState(state[0]);
				if(state[1] != null) 
				{
					BuildTemplateMethod templateMethod = 
						(BuildTemplateMethod) Delegate.CreateDelegate(typeof(BuildTemplateMethod), 
						this.Owner.Owner.Owner.Owner.NamingContainer,state[1].ToString());
					this.buttonTemplate = new CompiledTemplateBuilder(templateMethod);
				}
				
			}

		}
		/// <summary>
		/// Overriden. Saves button template.
		/// </summary>
		/// <returns>The state object.</returns>
		protected override object SaveViewState() 
		{
			object vState = base.SaveViewState();
			object templateMethodName = null;

			if(this.buttonTemplate != null && this.buttonTemplate is CompiledTemplateBuilder) 
			{
				FieldInfo buildMethodField = this.buttonTemplate.GetType().GetField("_buildTemplateMethod", BindingFlags.NonPublic | BindingFlags.Instance);
				BuildTemplateMethod buildMethod = (BuildTemplateMethod) buildMethodField.GetValue(this.buttonTemplate);
				MethodInfo myMethod = buildMethod.Method;
				templateMethodName = myMethod.GetType().GetProperty("Name",BindingFlags.Public | BindingFlags.Instance).GetValue(myMethod,null);
			} 
			
			if(vState != null || templateMethodName != null ) 
			{
				return new object[] {vState, templateMethodName};
			} 
			else 
			{
				return null;
			}
		}
		
		#endregion
	}
}
