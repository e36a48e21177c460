// Stand-in for the shared web-controls library's image providers (Syncfusion.Web.UI,
// Syncfusion.Web.UI.WebControls.Shared, Syncfusion.Web.UI.WebControls.ImageProvider):
// ImageProviderOutputFormat, IImageProviderControl, ImageWebProviderBase, ImageWebFileProvider,
// ImageWebHandlerProvider and the HTTP handler that serves the handler provider's images.
// A provider asks its IImageProviderControl for the size and the drawing, encodes the bitmap in the
// control's image format and writes <img id="<RenderID>__img" src="..."> whose URL serves it:
// - File: a file <Guid>.<format> written under ImageUrlPath (a path relative to the page, "~/...",
//   or a physical directory), served by the web server; with AutoTempFileCleanUp the file is deleted
//   again after AutoCleanupCacheExpiration;
// - InlineVirtual: the bytes kept in the ASP.NET cache for CacheExpiration (or, when set,
//   CacheSlidingExpiration) and served by ImageWebHandler at "<Guid>.<HandlerFileExtension>"
//   (relative to the page), once web.config maps that extension to
//   Syncfusion.Web.UI.WebControls.ImageProvider.ImageWebHandler.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.ImageProvider;

namespace Syncfusion.Web.UI
{
	/// <summary>How an image control's picture reaches the browser.</summary>
	public enum ImageProviderOutputFormat
	{
		/// <summary>A file written under ImageUrlPath.</summary>
		File,
		/// <summary>No file: an HTTP handler serves the picture from the cache.</summary>
		InlineVirtual
	}
}

namespace Syncfusion.Web.UI.WebControls.Shared
{
	/// <summary>A control that draws itself into a bitmap that an image provider serves.</summary>
	public interface IImageProviderControl
	{
		Unit Width { get; set; }
		Unit Height { get; set; }
		/// <summary>Identity of the picture; the file/handler name is made from it.</summary>
		string Guid { get; }
		/// <summary>Client id of the image element is RenderID + "__img".</summary>
		string RenderID { get; set; }
		TimeSpan CacheExpiration { get; set; }
		TimeSpan CacheSlidingExpiration { get; set; }
		string ImageUrlPath { get; set; }
		string HandlerFileExtension { get; set; }
		string ImageProviderToolTip { get; set; }
		bool AutoTempFileCleanUp { get; set; }
		TimeSpan AutoCleanupCacheExpiration { get; set; }
		void RenderToImage(Bitmap bmp);
		ImageFormat GetInternalImageFormat();
		string GetImageFileName();
		string MapPath(string path);
	}

	/// <summary>Writes the picture as a file under the control's ImageUrlPath.</summary>
	public class ImageWebFileProvider : ImageWebProviderBase
	{
		public ImageWebFileProvider(IImageProviderControl owner) : base(owner)
		{
		}

		/// <summary>The URL of the file (relative to the page unless ImageUrlPath says otherwise).</summary>
		public string GetVirtualPath()
		{
			string path = Owner.ImageUrlPath ?? string.Empty;
			string fileName = Owner.GetImageFileName();
			if (IsPhysicalPath(path))
				return new Uri(Path.Combine(path, fileName)).AbsoluteUri;
			string url = ToUrlDirectory(path) + fileName;
			if (url.StartsWith("~/"))
			{
				string app = HttpRuntime.AppDomainAppVirtualPath;
				url = app != null ? VirtualPathUtility.ToAbsolute(url) : url.Substring(1);
			}
			return url;
		}

		/// <summary>The file's path on the server's disk.</summary>
		public string GetPhysicalPath()
		{
			string path = Owner.ImageUrlPath ?? string.Empty;
			string fileName = Owner.GetImageFileName();
			if (IsPhysicalPath(path))
				return Path.Combine(path, fileName);
			return Owner.MapPath(ToUrlDirectory(path) + fileName);
		}

		protected override string GetImageUrl()
		{
			return GetVirtualPath();
		}

		/// <summary>Draws the picture again and (re)writes the file.</summary>
		public override void EnsureImageFile()
		{
			byte[] bytes = DrawImage();
			string physical = GetPhysicalPath();
			string dir = Path.GetDirectoryName(physical);
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			File.WriteAllBytes(physical, bytes);
			if (Owner.AutoTempFileCleanUp)
			{
				HttpRuntime.Cache.Insert("ImageWebFileProvider:" + physical, physical, null,
					DateTime.UtcNow + Owner.AutoCleanupCacheExpiration, Cache.NoSlidingExpiration,
					CacheItemPriority.Default, DeleteFile);
			}
		}

		private static void DeleteFile(string key, object value, CacheItemRemovedReason reason)
		{
			try
			{
				File.Delete((string)value);
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		/// <summary>A Windows drive path ("d:\") or a UNC path: not a URL.</summary>
		private static bool IsPhysicalPath(string path)
		{
			return (path.Length >= 2 && path[1] == ':') || path.StartsWith(@"\\");
		}

		/// <summary>"images\" → "images/", ".\" → "" (the page's own directory).</summary>
		private static string ToUrlDirectory(string path)
		{
			string url = path.Replace('\\', '/');
			while (url.StartsWith("./"))
				url = url.Substring(2);
			if (url.Length > 0 && !url.EndsWith("/"))
				url += "/";
			return url;
		}
	}

	/// <summary>Keeps the picture in the ASP.NET cache; ImageWebHandler serves it.</summary>
	public class ImageWebHandlerProvider : ImageWebProviderBase
	{
		private const string CachePrefix = "ImageWebHandlerProvider:";

		public ImageWebHandlerProvider(IImageProviderControl owner) : base(owner)
		{
		}

		/// <summary>The handler URL of the picture: "&lt;Guid&gt;.&lt;HandlerFileExtension&gt;" relative to the page.</summary>
		public string GetMappedPath()
		{
			string ext = (Owner.HandlerFileExtension ?? "ashx").TrimStart('.');
			return Owner.Guid + "." + ext;
		}

		protected override string GetImageUrl()
		{
			return GetMappedPath();
		}

		/// <summary>Draws the picture again and puts it in the cache for the cache times the control gives.</summary>
		public override void EnsureImageFile()
		{
			CachedImage image = new CachedImage();
			image.Bytes = DrawImage();
			image.ContentType = GetMimeType(Owner.GetInternalImageFormat());
			TimeSpan sliding = Owner.CacheSlidingExpiration;
			if (sliding > TimeSpan.Zero)
			{
				image.Expires = DateTime.UtcNow + sliding;
				HttpRuntime.Cache.Insert(CachePrefix + Owner.Guid, image, null, Cache.NoAbsoluteExpiration, sliding);
			}
			else
			{
				image.Expires = DateTime.UtcNow + Owner.CacheExpiration;
				HttpRuntime.Cache.Insert(CachePrefix + Owner.Guid, image, null, image.Expires, Cache.NoSlidingExpiration);
			}
		}

		/// <summary>The cached picture whose key is the handler URL's file name, or null.</summary>
		internal static CachedImage GetCachedImage(string key)
		{
			return HttpRuntime.Cache.Get(CachePrefix + key) as CachedImage;
		}

		internal class CachedImage
		{
			public byte[] Bytes;
			public string ContentType;
			public DateTime Expires;
		}
	}
}

namespace Syncfusion.Web.UI.WebControls.ImageProvider
{
	using Syncfusion.Web.UI.WebControls.Shared;

	/// <summary>Draws the owner's picture and writes the &lt;img&gt; that shows it.</summary>
	public abstract class ImageWebProviderBase
	{
		private readonly IImageProviderControl owner;

		protected ImageWebProviderBase(IImageProviderControl owner)
		{
			if (owner == null)
				throw new ArgumentNullException("owner");
			this.owner = owner;
		}

		public IImageProviderControl Owner
		{
			get { return this.owner; }
		}

		/// <summary>Makes the picture available at the provider's URL.</summary>
		public abstract void EnsureImageFile();

		protected abstract string GetImageUrl();

		/// <summary>Brings the picture up to date and opens the &lt;img&gt; tag.</summary>
		public virtual void RenderBeginTag(HtmlTextWriter writer)
		{
			EnsureImageFile();
			Size size = GetImageSize();
			writer.AddAttribute(HtmlTextWriterAttribute.Id, owner.RenderID + "__img");
			writer.AddAttribute(HtmlTextWriterAttribute.Src, GetImageUrl());
			writer.AddAttribute(HtmlTextWriterAttribute.Width, size.Width.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Height, size.Height.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			string toolTip = owner.ImageProviderToolTip ?? string.Empty;
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, toolTip);
			if (toolTip.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Title, toolTip);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
		}

		public virtual void RenderEndTag(HtmlTextWriter writer)
		{
			writer.RenderEndTag();
		}

		/// <summary>The owner's Width/Height in pixels (at least 1).</summary>
		protected Size GetImageSize()
		{
			return new Size(Math.Max(1, (int)owner.Width.Value), Math.Max(1, (int)owner.Height.Value));
		}

		/// <summary>The owner's picture encoded in its image format.</summary>
		protected byte[] DrawImage()
		{
			Size size = GetImageSize();
			using (Bitmap bmp = new Bitmap(size.Width, size.Height))
			{
				using (Graphics g = Graphics.FromImage(bmp))
					g.Clear(Color.White);
				owner.RenderToImage(bmp);
				using (MemoryStream ms = new MemoryStream())
				{
					bmp.Save(ms, owner.GetInternalImageFormat() ?? ImageFormat.Png);
					return ms.ToArray();
				}
			}
		}

		protected static string GetMimeType(ImageFormat format)
		{
			if (format != null)
			{
				foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
				{
					if (codec.FormatID == format.Guid)
						return codec.MimeType;
				}
			}
			return "image/png";
		}
	}

	/// <summary>
	/// Serves the pictures of ImageWebHandlerProvider: the requested file name (without extension)
	/// is the picture's key. Map the control's HandlerFileExtension to this handler in web.config.
	/// </summary>
	public class ImageWebHandler : IHttpHandler
	{
		public bool IsReusable
		{
			get { return true; }
		}

		public void ProcessRequest(HttpContext context)
		{
			string key = Path.GetFileNameWithoutExtension(context.Request.FilePath);
			ImageWebHandlerProvider.CachedImage image = ImageWebHandlerProvider.GetCachedImage(key);
			if (image == null)
			{
				context.Response.StatusCode = 404;
				return;
			}
			context.Response.ContentType = image.ContentType;
			context.Response.Cache.SetCacheability(HttpCacheability.Private);
			context.Response.Cache.SetExpires(image.Expires.ToLocalTime());
			context.Response.BinaryWrite(image.Bytes);
		}
	}
}
