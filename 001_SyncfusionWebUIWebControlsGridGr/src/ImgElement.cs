/*
 * Renders one image inside a one-cell table with zero border, padding and spacing. The table, row,
 * cell and img tags are opened through nested TagInserter scopes. When ImgSrc is null or empty,
 * nothing is written at all, including the table and its id.
 */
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
	/// Represents an asp:image element.
	/// </summary>
	[ToolboxItem(false)]
	public class ImgElement : WebControl
	{
		private string imgSrc;

		/// <summary>
		/// Gets or sets the url for the <c>src</c> attribute.
		/// </summary>
		public string ImgSrc
		{
			get { return imgSrc; }
			set { imgSrc = value; }
		}

		/// <summary>
		/// Renders element.
		/// </summary>
		/// <param name="writer">The output stream that renders HTML content on the client.</param>
		protected override void Render(HtmlTextWriter writer)
		{
			// IsNullOrEmpty covers both the never-set case (imgSrc starts as null) and an empty
			// assignment.
			if (!string.IsNullOrEmpty(imgSrc))
			{
				using (TagInserter tb = new TagInserter(HtmlTextWriterTag.Table, writer, null))
				{
					if (CssClass != "")
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
					}
					// Unlike the class attribute, which is skipped when CssClass is empty, the id
					// is always written from ClientID.
					writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
					writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding,"0");
					writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing,"0");
					writer.AddAttribute(HtmlTextWriterAttribute.Border,"0");
					tb.AddingChildTags();
					using (TagInserter trb = new TagInserter(HtmlTextWriterTag.Tr, writer, null))
					{
						trb.AddingChildTags();
						using (TagInserter tdb = new TagInserter(HtmlTextWriterTag.Td, writer, null))
						{
							tdb.AddingChildTags();
							// The img scope never calls AddingChildTags and gives no parent scope,
							// so the image has no child content. Alt is set to an empty string.
							using (TagInserter imgb = new TagInserter(HtmlTextWriterTag.Img, writer, null))
							{
								writer.AddAttribute(HtmlTextWriterAttribute.Src, imgSrc);
								writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
							}
						}
					}
				}
			}
		}
	}
}
