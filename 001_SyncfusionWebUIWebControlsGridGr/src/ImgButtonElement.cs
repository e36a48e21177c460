namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	#region Imports

	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;

	using Syncfusion.Web.UI;
	using Syncfusion.Web.UI.WebControls.Shared.Common.Controls;


	#endregion Imports

	/// <summary>
	/// Represents an asp:imagebutton element.
	/// </summary>
	[ToolboxItem(false)]
	public class ImgButtonElement : WebControl
	{
		private string title	 = string.Empty;
		private string imgSrc = string.Empty;
		private string text	 = string.Empty;

		/// <summary>
		/// Gets or sets the url for the <c>src</c> attribute.
		/// </summary>
		public string ImgSrc
		{
			get{ return imgSrc;}
			set{ imgSrc = value;}
		}

		/// <summary>
		/// Gets or sets the <c>title</c> attribute.
		/// </summary>
		public string Title
		{
			get{ return title;}
			set{ title = value;}
		}

		/// <summary>
		/// Gets or sets the text for the <c>span</c> element.
		/// </summary>
		public string Text
		{
			get{ return text;}
			set{ text = value;}
		}

		/// <summary>
		/// Renders element.
		/// </summary>
		/// <param name="writer">The output stream that renders HTML content on the client.</param>
		protected override void Render (HtmlTextWriter writer)
		{
			using(TagInserter btnb = new TagInserter(HtmlTextWriterTag.Button, writer, null))
			{
				if(this.ID != "")
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
				}
				if(TabIndex != 0)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Tabindex,  TabIndex.ToString());
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick,  "return false;");
				if(title != string.Empty)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Title, title);
				}
				if(CssClass != string.Empty)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
				}
				if(Syncfusion.Web.UI.WebControls.Shared.Utilities.IsDesignTime())
				{
					if(!Width.IsEmpty)
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Width,Width.Value.ToString());
					}
					if(!Height.IsEmpty)
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Height,Height.Value.ToString());
					}
				}
				btnb.AddingChildTags();
				if(ImgSrc != string.Empty)
				{
					using(TagInserter imgb = new TagInserter(HtmlTextWriterTag.Img,  writer, btnb))
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Src, imgSrc);
						writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
					}
				}
				if(text != string.Empty)
				{
					writer.Write(text);
				}
			}
		}
	}
}
