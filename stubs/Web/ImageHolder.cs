// Stand-in for the shared web-controls library's ImageHolder (Syncfusion.Web.UI.WebControls.Shared):
// holds an in-memory picture for a page and gives its URL (ImgSrc). The picture is encoded as PNG and
// inlined as a data: URL, so it needs no file or handler. Pictures made with a change id are kept
// (GetImage finds them again) until ClearSavedImages, at most MaxSaved of them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Shared
{
	public class ImageHolder
	{
		private const int MaxSaved = 512;
		private static readonly Dictionary<object, ImageHolder> saved = new Dictionary<object, ImageHolder>();
		private readonly Size size;
		private readonly string imgSrc;

		/// <param name="image">The picture.</param>
		/// <param name="size">Its display size (Size.Empty: natural size).</param>
		/// <param name="page">The page that shows it.</param>
		/// <param name="changeID">Key under which the holder is kept for GetImage, or null.</param>
		public ImageHolder(System.Drawing.Image image, Size size, Page page, object changeID)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			this.size = size;
			using (MemoryStream ms = new MemoryStream())
			{
				image.Save(ms, ImageFormat.Png);
				this.imgSrc = "data:image/png;base64," + Convert.ToBase64String(ms.ToArray());
			}
			if (changeID != null)
			{
				lock (saved)
				{
					if (saved.Count >= MaxSaved)
						saved.Clear();
					saved[changeID] = this;
				}
			}
		}

		/// <summary>The holder made earlier with this change id, or null.</summary>
		public static ImageHolder GetImage(object changeID)
		{
			if (changeID == null)
				return null;
			lock (saved)
			{
				ImageHolder h;
				return saved.TryGetValue(changeID, out h) ? h : null;
			}
		}

		public static void ClearSavedImages()
		{
			lock (saved)
				saved.Clear();
		}

		/// <summary>The URL of the picture.</summary>
		public string ImgSrc
		{
			get { return imgSrc; }
		}

		public Size Size
		{
			get { return size; }
		}

		/// <summary>Makes the picture the background of the cell.</summary>
		public void RenderAsCellBG(TableCell cell)
		{
			cell.Style["background-image"] = "url(" + imgSrc + ")";
		}
	}
}
