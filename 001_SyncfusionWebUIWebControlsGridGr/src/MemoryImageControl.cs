/*
 * Puts an in-memory picture into a parent page control by wrapping it in an ImageHolder and adding
 * a Web Forms Image, whose URL is the holder's ImgSrc, to the parent's Controls. All the work
 * happens in the constructor through Init, so the mode and size passed there fix the layout.
 * CenterImage applies the holder's size and centres the parent, Normal keeps the natural size, and
 * every other mode stretches the image to 100%.
 */
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Windows.Forms.Grid;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping{
	[ToolboxItem(false)]
	public class MemoryImageControl : WebControl
	{
		private Syncfusion.Web.UI.WebControls.Shared.ImageHolder imgHolder;
		private GridImageSizeMode sizeMode;
		private System.Web.UI.Control parentControl;
		private System.Web.UI.WebControls.Image img;
		/// <summary>
		/// Uses no explicit size and Normal mode, so the picture keeps its natural size.
		/// </summary>
		public MemoryImageControl(System.Web.UI.Control parentControl, System.Drawing.Image img, System.Web.UI.Page page):this(parentControl, img, Size.Empty, GridImageSizeMode.Normal, page)
		{}
		public MemoryImageControl(System.Web.UI.Control parentControl, System.Drawing.Image img, Size imgSize, GridImageSizeMode imSzMode, System.Web.UI.Page page)
		{
			this.parentControl = parentControl;
			this.imgHolder = new ImageHolder(img, imgSize, page, null);
			this.sizeMode = imSzMode;
			this.Init();
		}

		public System.Web.UI.WebControls.Image Image{
			get{ return img; }
		}
		
		private void Init()
		{
			if(sizeMode != GridImageSizeMode.CenterImage)
			{
				img = new System.Web.UI.WebControls.Image();
				this.parentControl.Controls.Add(img);
				img.ImageUrl = imgHolder.ImgSrc;
				img.EnableViewState = false;
				if(sizeMode != GridImageSizeMode.Normal)
				{
					img.Width = System.Web.UI.WebControls.Unit.Percentage(100);
					img.Height = System.Web.UI.WebControls.Unit.Percentage(100);
				}
			}
			else
			{
				img = new System.Web.UI.WebControls.Image();
				img.ImageUrl = imgHolder.ImgSrc;
				// Size.Empty means no size was given, so no width or height is set.
				if(imgHolder.Size != Size.Empty)
				{
					img.Width = new Unit(imgHolder.Size.Width);
					img.Height = new Unit(imgHolder.Size.Height);
				}
				this.parentControl.Controls.Add(img);
				if(sizeMode == GridImageSizeMode.CenterImage)
				{
					// A table cell is centred on both axes and a panel only horizontally; any
					// other parent is left unaligned.
					if(this.parentControl is TableCell)
					{
						TableCell tc = this.parentControl as TableCell;
						tc.HorizontalAlign = HorizontalAlign.Center;
						tc.VerticalAlign = VerticalAlign.Middle;
					}
					else if(this.parentControl is Panel)
					{
						Panel panel = this.parentControl as Panel;
						panel.HorizontalAlign = HorizontalAlign.Center;
					}
				}
			}
		}
		/// <summary>
		/// Left empty: the markup comes from the Image child added to the parent, not from this
		/// control.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
		}
	}
}
