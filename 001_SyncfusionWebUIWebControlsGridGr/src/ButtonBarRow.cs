/*
 * Builds one table row of grid toolbar cells from a button bar's items, choosing for each item
 * type the renderer that adds cells to the row. ButtonBarRow walks the items in order, and each
 * renderer constructor appends an optional indent cell and then its own cell, so construction
 * order is the left-to-right order on the page. DefaultCellRenderer draws image buttons or
 * templated cells, EditBarCellRenderer adds a text box followed by a default button, and
 * PageSelectCellRenderer adds a page drop-down. Element IDs, styles, attributes and client events
 * are registered through the grid's Scripter rather than set on the controls, except at design
 * time.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Syncfusion.Documentation;
using Syncfusion.Web.UI;
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Web.UI.WebControls.Shared.Common;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Localization;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping

{	
	/// <summary>
	/// All of the row's cells are created in the constructor, so nothing has to be called
	/// afterwards to fill the row.
	/// </summary>
	[DocumentationExcludeAttribute]
	public class ButtonBarRow: GridRowBase 
	{
		/// <summary>
		/// The bar whose items this row renders; renderers use it to work out bar and item indexes
		/// for IDs.
		/// </summary>
		private ButtonBar bar;
		public Bar Bar
		{
			get
			{
				return bar;
			}
		}
		/// <summary>
		/// Items are visited in collection order, and hidden ones are skipped. In editing mode only
		/// Save, Cancel and Custom items are rendered, and Custom gets no indent cell; every other
		/// item type is dropped until editing ends.
		/// </summary>
		public ButtonBarRow( ButtonBar bar, GridGroupingControl control ) : base( control )
		{
			this.bar = bar;
			Height = bar.ButtonHeight;
			for( int i = 0; i < bar.BarItems.Count; i++ )
			{
				ButtonBarItem bbitem = (ButtonBarItem)bar.BarItems[i];
				if( bbitem.Visible == false )
					continue;
	
				// if the grid is in editing mode just fill the ones that we re interested in
				if( control.IsEditing )
				{
					switch( bbitem.ButtonBarItemType )
					{
						case ButtonBarItemType.Save:
						case ButtonBarItemType.Cancel:
							AddBarButton( bbitem, true );						
							break;

						case ButtonBarItemType.Custom:
							AddBarButton( bbitem, false );						
							break;
					}

					continue;
				}

				// Paging items render nothing at all, not even an indent, when paging is off.
				switch( bbitem.ButtonBarItemType )
				{
					case ButtonBarItemType.ChangePageSize:
						if( grid.IsPagingOn() == false )
							continue;
						
						// The page-size box is prefilled with the current page size and, like the
						// go-to-page box, follows grid.Enabled.
						new EditBarCellRenderer( bbitem, this, grid, grid.PageSize.ToString(), grid.Enabled );
						break;

					case ButtonBarItemType.GoToPage:
						if( grid.IsPagingOn() == false )
							continue;
						
						int curPage = grid.CurrentPage;
						// Suggests the next page: on page 3 of 10 the box shows 4, while on the
						// last page, 10 of 10, it stays at 10.
						int goToPageValue = grid.Pages > curPage ? curPage + 1 : curPage;
						new EditBarCellRenderer( bbitem, this, grid, goToPageValue.ToString(), grid.Enabled );						
						break;

					case ButtonBarItemType.SelectPage:
						if( grid.IsPagingOn() == false )
							continue;
						
						new PageSelectCellRenderer( bbitem, this, control );						
						break;

					case ButtonBarItemType.PageIndexes:
						if( grid.IsPagingOn() == false )
							continue;
						
						// One item is reused for every page button. Its Text is set to each page
						// number before each DefaultCellRenderer is built, because that renderer
						// reads Text for IDs, labels and the click call. Text is then restored, so
						// the item keeps its configured text.
						string backupText = bbitem.Text;

						// This indent is added once before the run of page buttons; each button
						// also gets its own indent cell because AddBarButton passes true.
						if( !bbitem.HorizontalIndent.IsEmpty )
							RenderUtils.AddIndentCellToRow( this, bbitem.HorizontalIndent );

						int nPages = grid.Pages;
						int nCurrentPage = grid.CurrentPage;

						// Centres a window of PageIndexButtonCount buttons on the current page and
						// keeps it inside the page range. With 20 pages, count 5 and current page
						// 10, start is 7 and buttons 8 to 12 appear. At current page 19, start 16
						// plus 5 passes 20, so start becomes 15 and buttons 16 to 20 appear.
						int start = nCurrentPage - 1 - grid.PageIndexButtonCount / 2;

						if( start + grid.PageIndexButtonCount >= nPages )
							start = nPages - grid.PageIndexButtonCount;

						// With fewer pages than buttons, the line above makes start negative: 3
						// pages and count 5 give -2, which is clamped to 0, and n below limits the
						// run to buttons 1 to 3.
						if( start < 0 )
							start = 0;

						int n = nPages > grid.PageIndexButtonCount ? grid.PageIndexButtonCount : nPages;

						for( int j = 1; j <= n; j++ )
						{
							bbitem.Text = ( start + j ).ToString();
							AddBarButton( bbitem, true );
						}

						bbitem.Text = backupText;
						break;

					// Save and Cancel appear only while editing; IsEditing is always false on this
					// path, so they are skipped here.
					case ButtonBarItemType.Save:
					case ButtonBarItemType.Cancel:
						if( control.IsEditing == false )
							continue;

						AddBarButton( bbitem, true );						
						break;

					// Navigation items and all other item types become plain buttons with an
					// indent cell.
					default:
						AddBarButton( bbitem, true );						
						break;
				}
			}
		}
	
		private void AddPageIndexButton( ButtonBarItem bbitem, bool createIndent )
		{
			DefaultCellRenderer renderer = new DefaultCellRenderer( bbitem, this, grid, createIndent, true );
			string onclick = bbitem.GetBtnHandlerName() + "(event,\"" + 
				grid.ClientID + "\" , \"" +
				bbitem.Text + "\", \"" +
				renderer.CreateBarButtonID() + "\")";
			
			renderer.Cell.Attributes.Add( "onclick", onclick );
		}
	
		/// <summary>
		/// The renderer adds its cells to this row during construction, so the instance is not
		/// kept.
		/// </summary>
		private void AddBarButton( ButtonBarItem bbitem, bool createIndent )
		{
			new DefaultCellRenderer( bbitem, this, grid, createIndent, true );
		}
	}

	/// <summary>
	/// Base for the per-item renderers: it holds the grid, the row and the item, and exposes
	/// through Cell the table cell the renderer stored last.
	/// </summary>
	[DocumentationExcludeAttribute]
	public class BarCellRenderer
	{
		protected GridGroupingControl control;
		protected ButtonBarRow row;
		protected ButtonBarItem bbitem;
		protected TableCell cellRef;
		public TableCell Cell
		{
			get
			{
				return cellRef;
			}
		}

		protected BarCellRenderer( ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control )
		{
			this.control = control;
			this.row = row;		
			this.bbitem = bbitem;
		}

		/// <summary>
		/// Builds the "bar~item" key passed to client handlers, for example "0~3" for the fourth
		/// item of the first bar in control.ButtonBars. IndexOf gives -1 for a bar or item that is
		/// not in its collection.
		/// </summary>
		internal protected string CreateBarButtonID()
		{
			int indexBar = control.ButtonBars.IndexOf( row.Bar );
			int indexBarItem = row.Bar.BarItems.IndexOf( bbitem );

			return indexBar.ToString() + "~" + indexBarItem.ToString();
		}
	}

	[DocumentationExcludeAttribute]
	public class DefaultCellRenderer : BarCellRenderer
	{
		/// <summary>
		/// Passing false for callInit lets a subclass do its own setup first and call Init itself,
		/// as EditBarCellRenderer does.
		/// </summary>
		public DefaultCellRenderer( ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control, bool createIndent, bool callInit ) : base( bbitem, row, control )
		{
			if( callInit )
				Init( bbitem, row, control, createIndent );
		}

		/// <summary>
		/// Adds an optional indent cell, then one cell holding either an image button built here or
		/// the item's template. The cell is sized to the item's button width and height and stored
		/// in cellRef.
		/// </summary>
		protected void Init( ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control, bool createIndent )
		{
			if( createIndent )
				RenderUtils.AddIndentCellToRow( row, bbitem.HorizontalIndent );

			TableCell cell;
			ITemplate btnTemplate = bbitem.GetBtnTemplate();
			Unit btnWidth = bbitem.GetBtnWidth();
			Unit btnHeight = bbitem.GetBtnHeight();

			if ( btnTemplate == null)
			{
				cell = new TableCell();
		
				// All page index buttons come from one item at one index, so their IDs use the
				// page text instead. A MoveNextPage item at index 3 gives the grid ID plus
				// "_td_MoveNextPage_3", and page button 12 gives "_td_PageIndexes_12". The client
				// IDs below repeat the pattern with ClientID, which is what Scripter keys on.
				cell.ID = control.ID + "_td_" + bbitem.ButtonBarItemType.ToString("G") + "_" +
							( bbitem.ButtonBarItemType != ButtonBarItemType.PageIndexes ? 
									row.Bar.BarItems.IndexOf( bbitem ).ToString() : 
									bbitem.Text );

				string idCell = control.ClientID + "_td_" + bbitem.ButtonBarItemType.ToString("G") + "_" +
					( bbitem.ButtonBarItemType != ButtonBarItemType.PageIndexes ? 
					row.Bar.BarItems.IndexOf( bbitem ).ToString() : 
					bbitem.Text );

				// Registering the client ID lets the style, attribute and event calls below target
				// this cell.
				control.Scripter.AddElementID( idCell );


				ImgButtonElement button = new ImgButtonElement();
				button.ID = control.ID + "_" + bbitem.ButtonBarItemType.ToString("G") + "_" +
							( bbitem.ButtonBarItemType != ButtonBarItemType.PageIndexes ? 
									row.Bar.BarItems.IndexOf( bbitem ).ToString() : 
									bbitem.Text );

				string idButton = control.ClientID + "_" + bbitem.ButtonBarItemType.ToString("G") + "_" +
					( bbitem.ButtonBarItemType != ButtonBarItemType.PageIndexes ? 
					row.Bar.BarItems.IndexOf( bbitem ).ToString() : 
					bbitem.Text );

				control.Scripter.AddElementID( idButton );


				if( control.UseAutoFormat )
				{
					GridAutoFormatSettingBase autoFormatSettings;

					autoFormatSettings = control.OwnAutoFormatImpl.GetCurrentAutoFormat();
					button.CssClass = autoFormatSettings.ButtonBarCssClass;
				
					// With pixel sizes, page buttons of 28px or less are widened to 33 for
					// three-character labels and to 42 for longer ones. Both sizes are then
					// emitted one pixel smaller, so a 28px button labelled 100 ends up 32px wide.
					if( btnHeight.Type == UnitType.Pixel)
					{
						if( bbitem.ButtonBarItemType == ButtonBarItemType.PageIndexes 
							&& btnWidth.Value <= 28 )
						{
							if( bbitem.Text.Length == 3 )
								btnWidth = Unit.Pixel(33);
							else if( bbitem.Text.Length > 3 )
								btnWidth = Unit.Pixel(42);
						}

						// At design time sizes are set on the control directly; at run time they
						// are queued as style attributes on the client ID.
						if ( Utilities.IsDesignTime() )
						{
							button.Height = Unit.Pixel((int)btnHeight.Value - 1);
							button.Width = Unit.Pixel((int)btnWidth.Value - 1); 				
						}
						else
						{
							control.Scripter.AddStyleAttribute( 
								idButton ,
								"height" , 
								Unit.Pixel((int)btnHeight.Value - 1).ToString() );  	
							control.Scripter.AddStyleAttribute( 
								idButton ,
								"width" , 
								Unit.Pixel((int)btnWidth.Value - 1).ToString() );  	
						}
					}
					else
					{					
						if ( Utilities.IsDesignTime() )
						{
							button.Height = btnHeight;
							button.Width = btnWidth; 				
						}						
						else
						{
							control.Scripter.AddStyleAttribute( 
								idButton ,
								"height" , 
								btnHeight.ToString() );  	
							control.Scripter.AddStyleAttribute( 
								idButton ,
								"width" , 
								btnWidth.ToString() );  	
						}
					}
				}
				else
				{
					// Without auto-format, the widening depends on the browser name the request
					// reports: 31 or 29 pixels for three-character labels, and 39 or 37 for longer
					// ones. No pixel is subtracted. The unit type is not checked, so a non-pixel
					// width of 28 or less is also replaced by pixels.
					if( bbitem.ButtonBarItemType == ButtonBarItemType.PageIndexes 
						&& btnWidth.Value <= 28 )
					{
						if( bbitem.Text.Length == 3 )
						{							
							btnWidth = control.Page.Request.Browser.Browser == "Firefox" ? Unit.Pixel(31) : Unit.Pixel(29);
						}
						else if( bbitem.Text.Length > 3 )
						{
							btnWidth = control.Page.Request.Browser.Browser == "Firefox" ? Unit.Pixel(39) : Unit.Pixel(37);
						}
					}

					if ( Utilities.IsDesignTime() )
					{
						button.Height = btnHeight;
						button.Width = btnWidth; 				
					}
					else
					{
						control.Scripter.AddStyleAttribute( 
							idButton ,
							"height" , 
							btnHeight.ToString() );  	
						control.Scripter.AddStyleAttribute( 
							idButton ,
							"width" ,  
							btnWidth.ToString() );  	
					}
				}
			
				button.TabIndex = control.TabIndex;

				// At run time the button shows the item image. At design time a preview table
				// holding an image and a standard Button is built and added to the cell instead.
				if ( Utilities.IsDesignTime() == false )
					button.ImgSrc = 
					bbitem.GetBtnImgUrl();
				else
				{
					HtmlTable tbl = new HtmlTableEx();
					HtmlTableRow row1 = new HtmlTableRow();
					HtmlTableCell cellText = new HtmlTableCell();
					tbl.Rows.Add( row1 );
					control.Scripter.AddElementID( tbl.ClientID );
					row1.Cells.Add( cellText );
					control.Scripter.AddElementID( cellText.ClientID );

					System.Web.UI.WebControls.Button btn = new Button();
					btn.Text = bbitem.Text;
					// Page buttons show only their number; other items get the image before the
					// text button.
					if( bbitem.ButtonBarItemType != ButtonBarItemType.PageIndexes )
					{
						Image img = new Image();
						img.ImageUrl = bbitem.GetBtnImgUrl();
						cellText.Controls.Add( img );
					}
				
					cellText.Controls.Add( btn );
					control.Scripter.AddElementID(btn.ClientID);

					if ( Utilities.IsDesignTime() == false )
					{
						control.Scripter.AddStyleAttribute( cellText.ClientID , System.Web.UI.HtmlTextWriterStyle.Position.ToString() , "relative" );             
	
						control.Scripter.AddStyleAttribute( tbl.ClientID , System.Web.UI.HtmlTextWriterStyle.Height.ToString() , btnHeight.ToString() );             
						control.Scripter.AddStyleAttribute( tbl.ClientID , System.Web.UI.HtmlTextWriterStyle.Width.ToString() , btnWidth.ToString() );             
				
						control.Scripter.AddStyleAttribute( btn.ClientID , System.Web.UI.HtmlTextWriterStyle.Height.ToString() , btnHeight.ToString() );             
						control.Scripter.AddStyleAttribute( btn.ClientID , System.Web.UI.HtmlTextWriterStyle.Width.ToString() , btnWidth.ToString() );             
						control.Scripter.AddStyleAttribute( btn.ClientID , System.Web.UI.HtmlTextWriterStyle.Position.ToString() , "absolute" );             
						control.Scripter.AddStyleAttribute( btn.ClientID , System.Web.UI.HtmlTextWriterStyle.Top.ToString() , "0px" );             
						control.Scripter.AddStyleAttribute( btn.ClientID , System.Web.UI.HtmlTextWriterStyle.Left.ToString() , "0px" );             
						control.Scripter.AddStyleAttribute( btn.ClientID , System.Web.UI.HtmlTextWriterStyle.ZIndex.ToString() , "1px" );             
					}
					else
					{
						HtmlGenericControlEx.SetStyle( cellText, CSSManager.CSSStyle.Position, "relative" );
						HtmlGenericControlEx.SetAlign( cellText ,HorizontalAlign.Center );
						
						HtmlGenericControlEx.SetStyle( tbl ,CSSManager.CSSStyle.Height ,btnHeight.ToString() );
						HtmlGenericControlEx.SetStyle( tbl ,CSSManager.CSSStyle.Width , btnWidth.ToString() );
				
						HtmlGenericControlEx.SetStyle( btn ,CSSManager.CSSStyle.Height , btnHeight.ToString() ); 
						HtmlGenericControlEx.SetStyle( btn, CSSManager.CSSStyle.Width , btnWidth.ToString() ); 
						HtmlGenericControlEx.SetStyle( btn, CSSManager.CSSStyle.Position ,"absolute" ); 
						HtmlGenericControlEx.SetStyle( btn, CSSManager.CSSStyle.Top , "0px" ); 
						HtmlGenericControlEx.SetStyle( btn, CSSManager.CSSStyle.Left , "0px" ); 
						HtmlGenericControlEx.SetStyle( btn, CSSManager.CSSStyle.ZIndex , "-1" ); 
					}

					if( control.UseAutoFormat )
					{
						GridAutoFormatSettingBase autoFormatSettings;

						autoFormatSettings = control.OwnAutoFormatImpl.GetCurrentAutoFormat();
						btn.CssClass = autoFormatSettings.ButtonBarCssClass;
					}
					cell.Controls.Add( tbl );
				}

				// Text, back colour, tooltip and the font of the item's style apply in both modes,
				// but the image button is added to the cell only at run time.
				button.Text = bbitem.Text;

				button.BackColor = bbitem.GetBtnBackColor();
				button.Title = bbitem.GetBtnTooltip();
			
				Style userStyle = bbitem.GetBtnStyle();
				if( userStyle != null )
					button.Font.CopyFrom( userStyle.Font );

				if ( Utilities.IsDesignTime() == false  )
					cell.Controls.Add( button );

				// Client events are wired only when the grid is enabled, so a disabled grid
				// renders buttons that do nothing on click.
				if( control.Enabled )
				{
                    string onclick;
                    // Page buttons pass their page text as an extra argument, as in
                    // handler(event,"id" , "12" , "0~4"); other buttons pass only the bar key.
                    if (bbitem.ButtonBarItemType != ButtonBarItemType.PageIndexes)
                    {
                        onclick = bbitem.GetBtnHandlerName() + "(event,\"" 
                            + control.ClientID + "\" , \"" + CreateBarButtonID() + "\")";
                    }
                    else
                    {
                        onclick = bbitem.GetBtnHandlerName() + "(event,\"" + control.ClientID +
                            "\" , \"" + bbitem.Text + "\" , \"" + CreateBarButtonID() + "\")";
                    }
					
					// The click is attached to the cell rather than to the image button, so the
					// whole cell is clickable. Hover handlers go on the button only when
					// HotTrackButtons is on.
					control.Scripter.AddElementEvent( idCell , "onclick" , onclick, false );		
					control.Scripter.AddElementAttribute( idButton , "btnName" , control.ClientID + "~" + bbitem.ButtonBarItemType.ToString("G") );
					if(control.HotTrackButtons)
					{
						control.Scripter.AddElementEvent( idButton , "onmouseover" , "OnBBMouseOver( event )", false );									
						control.Scripter.AddElementEvent( idButton , "onmouseout" , "OnBBMouseOut( event )", false );		
					}
				
					// Previous is disabled on page 1 and Next on the last page, on both the button
					// and its cell.
					if( ( bbitem.ButtonBarItemType == ButtonBarItemType.MovePrevPage && control.CurrentPage == 1 )
						||
						( bbitem.ButtonBarItemType == ButtonBarItemType.MoveNextPage && control.CurrentPageIsLast() ) )
					{
						control.Scripter.AddElementAttribute( idButton , "disabled" , "disabled" );
						control.Scripter.AddElementAttribute( idCell  , "disabled" , "disabled" );
					}
				}
			}
			else
			{				
				// Templated items get a templated cell, and the template is instantiated into it;
				// no IDs, events or disabled state are registered for them here.
				cell	= new GridButtonBarItemCellTemplated(
								control,
								row,
								bbitem.ButtonBarItemType,
								bbitem.GetBtnImgUrl(),
								bbitem.Text,
								btnWidth,
								btnHeight,
								btnTemplate,											
								string.Empty);
					btnTemplate.InstantiateIn(cell);
				}	
				// The item's button size applies to the cell in both branches, and the cell is
				// appended after any indent cell.
				cell.Height = btnHeight;
				cell.Width = btnWidth;
				row.Cells.Add( cell );			
				cellRef = cell;
		}
	}

	[DocumentationExcludeAttribute]
	public class EditBarCellRenderer: DefaultCellRenderer
	{
		/// <summary>
		/// Passing false for callInit defers the base setup, so Init below can add the editor cell
		/// before the button cell.
		/// </summary>
		public EditBarCellRenderer( ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control, string val, bool enabled )
			: base( bbitem, row, control, enabled, false )
		{
			Init( bbitem, row, control, val, enabled );
		}
	
		protected void Init( ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control, string val, bool enabled )
		{
			// The indent is always added, whatever the enabled flag.
			RenderUtils.AddIndentCellToRow( row, bbitem.HorizontalIndent );
			
			TableCell cell = RenderUtils.AddCellToRow( row );
			WebControl editor = RenderUtils.AddEditControlToCell( cell );
			editor.TabIndex = control.TabIndex;
			editor.Width = bbitem.GetEditorWidth();
			// Editor IDs combine the grid ID, the item's editor ID and the bar key, so editor
			// items on different bars get different IDs.
			editor.ID = control.ID + bbitem.GetEditorId() + CreateBarButtonID();
		
			string clientId = control.ClientID + bbitem.GetEditorId() + CreateBarButtonID();
            control.Scripter.AddElementID(clientId);

			// A null or empty value leaves the box without a value attribute.
			if ( val != null && val != "")
				control.Scripter.AddElementAttribute( clientId , "value" , val );

			if( enabled == false )
				editor.Enabled = false;
		
			control.Scripter.AddElementAttribute( clientId , "title" , bbitem.GetEditorTitle() );
		
			// The key-press handler's result is returned, so the handler can cancel the key; it is
			// attached only when the grid is enabled.
			if( control.Enabled )
				control.Scripter.AddElementEvent( 
					clientId , 
					"onkeypress" , 
					"return " + bbitem.GetEditKeyPressHandlerName() + 
					"(event, \"" + control.ClientID + "\", \"" + CreateBarButtonID() + 
					"\")" , true );

			editor.MergeStyle( bbitem.GetEditorStyle() );
		
			cellRef = cell;
		
			if( control.UseAutoFormat )
			{
				GridAutoFormatSettingBase autoFormatSettings;

				autoFormatSettings = control.OwnAutoFormatImpl.GetCurrentAutoFormat();
				editor.CssClass = autoFormatSettings.ButtonBarEditCssClass;
			}

			Unit btnHeight = bbitem.GetBtnHeight();
			// An unset editor height follows the button height less five pixels, so a 24px button
			// gives a 19px box. Non-pixel button heights leave it unset.
			if( btnHeight.Type == UnitType.Pixel && editor.Height.IsEmpty )
				editor.Height = Unit.Pixel((int)btnHeight.Value - 5);

			// Calls the base four-argument Init, which appends the item's button after the editor
			// without another indent and replaces cellRef with that button cell.
			Init( bbitem, row, control, false );
		}
	}

	[DocumentationExcludeAttribute]
	public class PageSelectCellRenderer: BarCellRenderer
	{
		/// <summary>
		/// Fills a drop-down with one entry per page, valued 1 to Pages and named with the
		/// localized "Page" word plus the number. With 3 pages the entries are "Page 1" to "Page
		/// 3"; zero pages gives an empty list.
		/// </summary>
		public PageSelectCellRenderer( ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control )
			: base( bbitem, row, control )
		{
			RenderUtils.AddIndentCellToRow( row, bbitem.HorizontalIndent );
	
			TableCell cell = RenderUtils.AddCellToRow( row );

			ArrayList values = new ArrayList();
			ArrayList names = new ArrayList();
	
			int pageCount = control.Pages;
	
			for( int j = 0; j < pageCount; j++ )
			{
				values.Add( j + 1 );
				names.Add( SR.GetString(SR.Page) + " " + (j + 1).ToString() );
			}
	
			string pageSelCssClass = string.Empty;
			if( control.UseAutoFormat )
			{
				GridAutoFormatSettingBase autoFormatSettings;

				autoFormatSettings = control.OwnAutoFormatImpl.GetCurrentAutoFormat();
				pageSelCssClass = autoFormatSettings.ButtonBarEditCssClass;
			}

			// Entries start at page 1, so the entry for CurrentPage sits at index CurrentPage
			// minus 1. The change handler receives the drop-down itself through this, together
			// with the grid client ID and the bar key.
			RenderUtils.AddComboBoxToCell( 
				cell , 
				control.Enabled , 
				values , 
				names ,
				control.CurrentPage-1 ,
				bbitem.GetBtnHandlerName() + "(event, this, \"" + 
				control.ClientID + "\", \"" + CreateBarButtonID() + "\")" ,
				bbitem.GetBtnStyle(),
				pageSelCssClass,
				control.TabIndex);
			// The tooltip is set on the cell, not on the drop-down.
			cell.Attributes.Add("title" , bbitem.GetBtnTooltip() );
			cellRef = cell;
			
		}
	}
}
