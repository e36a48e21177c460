/*
 * Wraps a GridControl in an ASP.NET server control that paints the grid into a bitmap and writes
 * markup that points at that image. The control implements IImageProviderControl so that an image
 * provider object can ask it for the image size, drawing, file name, format and cache times.
 * OutputFormat chooses between a file-based provider and a handler-based provider. Rendering
 * writes the provider's tags and then disposes the grid, and the grid is rebuilt empty on the next
 * access. Script registered in OnPreRender sets up a client timer; a callback raises Refresh, and
 * the callback result text regenerates the image and returns its URL.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Collections;
using Syncfusion.Web.UI;
using Syncfusion.Web.UI.WebControls.ImageProvider;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Web;
using Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Core.Licensing;
using Syncfusion.Documentation;
namespace Syncfusion.Web.UI.WebControls.Grid
{
	/// <summary>
	/// <para>GridWebControl Class - Web control that displays Syncfusion's Windows Forms Grid as an image.</para>
	/// 
	/// <para>It provides users with a way to create Syncfusion's GridControl and display it as an image onto a remote monitor. 
	/// It encapsulates all the grid functionality plus additional functionality</para>
	/// <para>The GridWebControl in writes the grid as an image by generating an URL to the image handler,
	/// which serves back the image.</para>
	/// 
	/// <para>GridWebControl renders the grid GDI+ graphics having added grid-specific attributes to the file(say XML).
	/// and transmits the entire HTML over the internet through a HTTP Request.</para>
	/// </summary>
	/// <example>
	/// 
	/// This example shows how to use the GridWebControl class to create an GridWebControl
	///	<code>
	///	using System;
	///	using System.Data;
	///	using Syncfusion;
	///	using System.Collections;
	///	using Syncfusion.Web.UI; 
	///	using Syncfusion.Windows.Forms.Grid;
	///	using Syncfusion.Web.UI.WebControls.Grid;
	///	
	///	public static void Main(string[] args)
	///	{
	///
	///	//initializing a gridwebcontrol
	///	Syncfusion.Web.UI.WebControls.Grid.GridWebControl gridControl = new Syncfusion.Web.UI.WebControls.Grid.GridWebControl();
	///	
	///	//defining some of the properties of the attached grid model
	///	gridControl.GridModel.RowCount = 10;
	///	gridControl.GridModel.ColCount = 10;
	///		
	///	//saving the images on disk at "d:\\" and serving them from there
	///	gridControl.ImageUrlPath = @"d:\";
	///		
	///	//generating a physical image and serving it off the disk
	///	gridControl.OutputFormat = Syncfusion.Web.UI.ImageProviderOutputFormat.File;
	///	gridControl.ImageFormat = System.Drawing.Imaging.ImageFormat.Png;
	///		
	///	//deleting the images from the disk after every 1 minute, approximately
	///	gridControl.AutoTempFileCleanUp = true;
	///	gridControl.AutoCleanupCacheExpiration = new System.TimeSpan(0,0,0,60,0); //60 secs
	///	}
	///	</code>
	/// </example>
	/// <remarks>
	/// 
	/// <para>The GridWebControl is able to serve up the image using the following methods:</para>
	/// <list type="number">
	/// <item><description>Generating a physical file on the server </description></item>
	/// <item><description>Generating an in-memory file on the server</description></item>
	/// </list>
	/// 
	/// <para>The various properties are as follows:</para>
	///	<list type="number">
	///	
	///	<item>
	///	<description>GridModel</description>
	///	<description>This property gets the Syncfusion.Windows.Forms.Grid.GridModel object of the GridWebControl,
	///	using which the model can be set to get the required grid appearance and functionality</description>
	///	</item>
	///	
	///	<item>
	///	<description>ImageProviderToolTip</description>
	///	<description>This represents the tooltip for the GridWebControl.</description>
	///	</item>
	///	
	///	<item>
	///	<description>ImageFormat</description>
	///	<description>This property controls the image format of the generated image on the server. 
	///	All supported values are defined in System.Drawing.Imaging.ImageFormat class. 
	///	The default value is System.Drawing.Imaging.ImageFormat.Png.</description>
	///	</item>
	///	
	///	<item>
	///	<description>ImageUrlPath</description>
	///	<description>This property holds the path on the server to which the image file will be saved. Only used if 
	///	the OutputFormat is determined to be File or InlineVirtual</description>
	///	</item>
	///	
	///	
	///	<item>
	///	<description>RefreshFrequency</description>
	/// <description>This property determines the frequency with which the Grid should autonomously refresh. 
	///	This is 'connectionless'.  There is no communication between the server-side control and the generated HTML.  
	///	Each time the image is regenerated using a call to get the image, it draws the latest image.</description>
	///	</item>
	///	
	///	<item>
	///	<description>AsyncronousRefresh</description>
	/// <description>This property determines if the grid refresh is syncronous or asyncronou. Valid only if RefreshFrequency is set</description>
	///	</item>
	///	
	///	<item>
	///	<description>OutputFormat</description>
	/// <description>This property determines how the GridWebControl image will be served on the server</description>
	///	</item>
	///	
	///	<item>
	///	<description>HandlerFileExtension</description>
	///	<description>This property determines the file extension that will be used in the image handler
	///	URL. The value must not already be in use on the server side, since it will cause serious problems.</description>
	///	</item>
	///
	///	<item>
	///	<description>AutoTempFileCleanUp</description>
	///	<description>This property determines whether the cleaned-up option is enabled or disabled.</description>
	///	</item>
	///	
	///	<item>
	///	<description>AutoCleanupCacheExpiration</description>
	/// <description>This property determines the amount of time for which a image file is stored after which it will be cleaned up.</description>
	/// </item>
	///	</list>
	///	
	/// <para>
	/// The Paint event occurs on the event handler function for the GridWebControl.This happens after the grid is initialized and before it is served as an image.It helps to customize the appearance of the grid in a particular way before it is drawn as an image.All the system drawing library GDI+ features can be used to draw on the 
	/// GridWebControl.
	/// </para>
	///	
	///	</remarks>
	///	<see cref="Syncfusion.Web.UI.ImageProviderOutputFormat"/>
	///	<seealso cref="Syncfusion.Windows.Forms.Grid.GridControl"/>
	[ToolboxBitmap(typeof(Syncfusion.Windows.Forms.Grid.GridControl),"ToolboxIcons.GridControl.bmp")]
	[ToolboxItem(false)]
	
	public class GridWebControl : CallbackWebControl, IImageProviderControl, IDisposable		
	{
		#region Constructors & Destructors

		/// <summary>
		/// <para>Constructor Method </para>
		/// <para>Called when the GridWebControl object is created.</para>
		/// </summary>

		public GridWebControl():base("__gwc", null)
		{
			// The resolver is attached only while the licensing object is built, so that the
			// assemblies it needs can be found among those already loaded. The finally block
			// detaches it even if the check throws; without that, every construction would leave
			// another handler on the AppDomain.
			try
			{
				System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(Syncfusion.GridWebAssembly.AssemblyResolver);
				new LicensedWebComponent(typeof(GridWebControl));
			}
			finally
			{
				 System.AppDomain.CurrentDomain.AssemblyResolve -= new System.ResolveEventHandler(Syncfusion.GridWebAssembly.AssemblyResolver);
			}
			// This assigns the field directly instead of going through OutputFormat, so the
			// setter's provider switch does not run; the next line creates the matching file
			// provider by hand to keep the two in step.
			gridOutputFormat = ImageProviderOutputFormat.File;

			this.provider = new ImageWebFileProvider(this);

		}
		/// <summary>
		/// <para>Renders the grid image to the webpage</para>
		/// </summary>

		protected override void Render(HtmlTextWriter writer)
		{
			// Order of output: the control's own opening tag, then the provider's image markup,
			// then any child contents, then the closing tag.
			RenderBeginTag(writer);
			Provider.RenderBeginTag(writer);
			Provider.RenderEndTag(writer);

			this.RenderContents(writer);
			RenderEndTag(writer);
			// Outside design time the grid is released after every render. A later read of
			// GridControl builds a fresh, empty grid, so model settings and Paint handlers have to
			// be applied again before each render.
			if(!Syncfusion.Web.UI.WebControls.Shared.Utilities.IsDesignTime() )
			{
				this.DisposeGridControl();
			}
		}
		#endregion //Constructors & Destructors
		
		#region Properties
		/// <summary>
		/// The grid is created lazily and is created again after DisposeGridControl clears the
		/// field. GridModel, Paint, the size properties and RenderToImage all go through this
		/// getter.
		/// </summary>
		internal GridControl GridControl
		{
			get
			{
				if(this.gridControl == null)
				{
					this.gridControl = new GridControl();
				}
				return this.gridControl;
			}
		}
		internal  ImageWebProviderBase Provider
		{
			get
			{
				return this.provider;
			}
		}
		/// <summary>
		/// Index 0 of ColWidths is the row-header column. The total therefore covers 0 to ColCount
		/// when row headers are shown and 1 to ColCount when they are hidden, so hidden headers
		/// take no space in the image.
		/// </summary>
		internal int GridWidth
		{
			get
			{
				if(!GridControl.Model.Properties.RowHeaders)
				{
					return GridControl.Model.ColWidths.GetTotal(1, GridControl.ColCount);
				}
				return GridControl.Model.ColWidths.GetTotal(0, GridControl.ColCount);
			}
		}
		/// <summary>
		/// The same rule applies to rows: index 0 is the column-header row, and it counts only when
		/// ColHeaders is on.
		/// </summary>
		internal int GridHeight
		{
			get
			{
				if(!GridControl.Model.Properties.ColHeaders)
				{
					return GridControl.Model.RowHeights.GetTotal(1, GridControl.RowCount);
				}
				return GridControl.Model.RowHeights.GetTotal(0, GridControl.RowCount);
			}
		}

		/// <summary>
		/// The grid is drawn from the bitmap's origin over a rectangle sized by GridWidth and
		/// GridHeight. These are the same values reported through Width and Height.
		/// </summary>
		void IImageProviderControl.RenderToImage(Bitmap bmp)
		{
			// Paint background of Entire grid
			Rectangle rect = new Rectangle(0, 0, this.GridWidth, this.GridHeight);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				GridControl.DrawGrid(g, rect, false);
			}
		}
		
		/// <summary>
		/// This returns the same field as the public ImageFormat property, so the saved format
		/// always matches the extension built in GetImageFormatExtension.
		/// </summary>
		ImageFormat IImageProviderControl.GetInternalImageFormat()
		{
			return this.imageFormat;
		}

		/// <summary>
		/// This needs the control to sit on a Page; the Page property is dereferenced directly.
		/// </summary>
		string IImageProviderControl.MapPath(string path)
		{
			return this.Page.MapPath(path);
		}
		
		/// <summary>
		/// The int width converts implicitly to a pixel Unit. The setter ignores its value, so the
		/// reported size always follows the grid's contents.
		/// </summary>
		Unit IImageProviderControl.Width
		{
			get
			{
				return GridWidth;
			}
			set
			{
				;
			}
		}

		Unit IImageProviderControl.Height
		{
			get
			{
				return GridHeight;
			}
			set
			{
				;
			}
		}

		/// <summary>
		/// An empty string marks "not yet assigned". The first read creates a GUID and keeps it, so
		/// every later read on this instance, including the image file name, refers to the same
		/// image.
		/// </summary>
		string IImageProviderControl.Guid
		{
			get
			{
				if(imageGuid == string.Empty)
					imageGuid = GetNewGuid();
				return imageGuid;
			}
		}
		/// <summary>
		/// The client ID serves as the render ID; the setter ignores its value.
		/// </summary>
		string IImageProviderControl.RenderID
		{
			get
			{
				return this.ClientID;
			}
			set
			{
				;
			}
		}
		

		/// <summary>
		/// Gets the model attached to the GridWebControl, which can be used to customize the 
		/// grid file.
		/// </summary>

		[Bindable(true), Description("Provides basic properties of grid")]
		public GridModel GridModel
		{
			get
			{
			    // This returns the model of whichever grid is current. After a render disposes the
			    // grid, it returns the model of a new, empty grid.
			    return this.GridControl.Model;
			}	
		}

		/// <summary>
		/// Gets/Sets the tool tip for the grid
		/// </summary>
		[Bindable(true), Description("Gets/Sets the tool tip for the grid")]
		public string ImageProviderToolTip
		{
			get
			{
				return this.gridToolTip;
			}
			set
			{
				this.gridToolTip = value;
			}
		}

		/// <summary>
		/// Gets/Sets the image format for the grid.
		/// </summary>
		/// 
		/// <value>This property should be one of the fields of the System.Drawing.Imaging.ImageFormat  class.
		/// The default is Png.</value>
		/// <remarks>
		/// <para>
		/// The ImageFormat property determines the format the output image is to be saved in. The most commonly used image formats for web development are 
		/// GIF and JPEG. If the image contains large patches of the same color, you may want to select the GIF image 
		/// format. If the image is a continuous-tone image such as a photograph or a complex drawing, JPEG is a better 
		/// choice. 
		/// </para>
		/// </remarks>
		[Description("The Image format to be used for saving the grid image.")]
		public ImageFormat ImageFormat
		{
			get
			{
				return this.imageFormat;
			}
			set
			{
				if(this.imageFormat != value)
					this.imageFormat = value;
			}
		}

		/// <summary>
		/// Gets/Sets the image url path for grid image provider
		/// </summary>
		/// <remarks>
		/// This path is used to serve the file written to the disk
		/// </remarks>

		[Description("Indicates the path for saving the Grid's images on the server.")]
		public string ImageUrlPath
		{
			get { return this.imageUrlPath; }
			// A separator is appended when the value ends in neither "/" nor "\", so a file name
			// can be joined on directly. For example, "images" becomes "images\" and "images/" is
			// kept as is.
			set
			{
				this.imageUrlPath = value;
				if(!this.ImageUrlPath.EndsWith("/") && !this.ImageUrlPath.EndsWith(@"\"))
				{
					this.ImageUrlPath += @"\";
				}
			}
		}

		/// <summary>
		/// Gets/Sets the file extension that will be used when the grid generates
		/// a link that provides support for direct in-memory generation and 
		/// transmission of grid images
		/// </summary>
		/// <remarks>
		/// This property should not be changed when images are already being served, or the control may stop working as
		/// expected.
		/// <para>
		/// If output format of the grid image is InlineVirtual then a Image
		/// Handler can be associated with the returned path. The HandlerFileExtension 
		/// needs to be mapped to such an http handler since the Url will contain such a 
		/// file extension. 
		/// </para>
		/// </remarks>
		[Description("Gets/Sets the file extension that will be used when the grid generates a link that provides support for direct in-memory generation and transmission of grid images"), Bindable(true)]
		public string HandlerFileExtension
		{
		    // The default is "ashx".
		    get { return this.handlerFileExtension; }
		    set { this.handlerFileExtension = value; }
		}

		/// <summary>
		/// <para>Gets/Sets how the grid image will be provided at runtime.
		/// </para>
		/// </summary>
		/// <value>One of the ImageProviderOutputFormat values. The default is File.</value>
		/// <remarks>
		/// <para>At runtime the GridWebControl can provide the grid image 
		/// to browsers in a number of ways. By default the GridWebControl will provide 
		/// the rendered grid file to the browsers at runtime by actually generating a physical file. 
		/// The File option enables this operational mode.
		/// </para>
		/// <para>
		/// The other available OutputFormat options do not require physical disk access 
		/// and instead use the HttpHandler model to control access to the grid image.
		/// </para>
		/// </remarks>
		[Description("Contains options on how the grid is served at run-time from the server."), Bindable(true), DefaultValue(Syncfusion.Web.UI.ImageProviderOutputFormat.File)]
		public ImageProviderOutputFormat OutputFormat
		{
			get { return gridOutputFormat; }
			set
			{
				// The provider is replaced only when the value really changes; assigning the
				// current format keeps the existing provider object.
				if(gridOutputFormat != value)
				{
					this.gridOutputFormat = value;
					OutputFormatChanged();
				}
			}
		}
		/// <summary>
		/// Creates the image provider that matches the output format of the GridWebControl image.
		/// </summary>
		private void OutputFormatChanged()
		{
			// File always maps to the file provider. InlineVirtual maps to the handler provider at
			// run time and to the file provider at design time. Any other enum value throws
			// ApplicationException, and the field keeps the new value.
			switch(this.gridOutputFormat)
			{
				case ImageProviderOutputFormat.File:
					this.provider = new ImageWebFileProvider(this);
					break;

				case ImageProviderOutputFormat.InlineVirtual:
					if(Syncfusion.Web.UI.WebControls.Shared.Utilities.IsDesignTime())
					{
						provider = new ImageWebFileProvider(this);
					}
					else
					{
						provider = new ImageWebHandlerProvider(this);
					}
					break;
				default:
					throw new ApplicationException("Unknown Output Format.");
			}
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Generate new guid for grid. 
		/// </summary>
		private string GetNewGuid()
		{
			// Guid.ToString() gives the 36-character hyphenated form, which becomes the base of
			// the image file name.
			return System.Guid.NewGuid().ToString();
		}
		string IImageProviderControl.GetImageFileName()
		{
			string guid = ((IImageProviderControl)this).Guid;
			// The name is the GUID, a dot and the format name. With ImageFormat.Png, ToString
			// yields "Png", so the name looks like "<guid>.Png".
			return guid + "." + this.GetImageFormatExtension();
		}
		/// <summary>
		/// Gets the image format extension string to be attached to the GridWebControl image
		/// </summary>
		/// <returns>
		///The name of the image format as a string
		/// </returns>
		internal string GetImageFormatExtension()
		{
		    	return imageFormat.ToString();
		}

		#endregion //Methods

		#region Helper Methods.

		/// <summary>
		/// Dispose all resource occupied by current object.
		/// </summary>
		public void Dispose(bool disposing)
		{
			// Only the base control is disposed here; the GridControl is released separately by
			// DisposeGridControl after rendering.
			base.Dispose();
		}

		[DocumentationExcludeAttribute]
		~GridWebControl()
		{
			Dispose(false);
		}
		/// <summary>
		/// Calls the Dispose() method of the GridControl.
		/// </summary>
		private void DisposeGridControl()
		{
			// This reads through the lazy property, so if the field is already null an empty grid
			// is created and disposed at once. Clearing the field makes the next access build a
			// new grid.
			this.GridControl.Dispose();
			this.gridControl = null;
		}

		void IDisposable.Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// The default absolute expiration is 60 seconds and the default sliding expiration is
		/// zero. These values are exposed only through the interface.
		/// </summary>
		System.TimeSpan IImageProviderControl.CacheExpiration
		{
			set
			{
				this.cacheExpiration = value;
			}
			get
			{
				return this.cacheExpiration;
			}
		}
		
		System.TimeSpan IImageProviderControl.CacheSlidingExpiration
		{
			set
			{
				this.cacheSlidingExpiration = value;
			}
			get
			{
				return this.cacheSlidingExpiration;
			}
		}

		/// <summary>
		/// Gets/Sets the AutoTempFileCleanUp
		/// </summary>
		[Bindable(true), Description("If you enable this setting,images of the generated grid will be automatically cleaned.")]
		public bool AutoTempFileCleanUp
		{
			// This class only stores the flag; nothing in this class reads it.
			get
			{
				return this.autoTempFileCleanUp;
			}
			set
			{
				this.autoTempFileCleanUp = value;
			}
		}

		/// <summary>
		/// gets/sets the AutoCleanupCacheExpiration
		/// </summary>
		[Description("If you enable AutoTempFileCleanUp,this setting controls the time for which such images are allowed to exist on disk, the time is approximate."), Bindable(true)]
		public TimeSpan AutoCleanupCacheExpiration
		{
			// The default is 10 seconds. Like AutoTempFileCleanUp, the value is only stored here.
			get
			{
				return this.autoCleanupcacheExpiration;
			}
			set
			{
				this.autoCleanupcacheExpiration = value;
			}
		}
		#endregion //Helper Methods

		#region Events

		/// <summary>
		/// Fires the Paint event on the GridWebControl.
		/// </summary>
		/// <remarks>
		/// This happens after the grid is initialized and before it is served as an image. 
		/// </remarks>
		
		public event PaintEventHandler Paint
		{
			add
			{
				// Handlers are attached to the current grid instance. Because Render disposes that
				// grid and clears the field, handlers added on one request are gone on the next
				// and must be added again.
				this.GridControl.Paint += value;
			}
			remove
			{
				this.GridControl.Paint -= value;
			}
		}

		#endregion //Events

		#region Scripts For Callback

		#region Event Handler
		/// <summary>
		/// Raises the PreRender event.
		/// </summary>
		/// <param name="e">
		/// The event arguments of the event
		/// <see cref="System.Web.UI.Control.PreRender" />
		/// </param>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// The callback script resource is registered only when the base class decides to
			// render client script and the control is on a page.
			if(DetermineRenderClientScript() && this.Page != null)
			{
				RegisterResourceFiles(this.Page);
			}
		}

		/// <summary>
		/// Render grid callback result text
		/// </summary>
		/// <returns></returns>
		protected override string GetCallbackResultText()
		{
			// Ensure rewrite before regenerate url.
			
			this.Provider.EnsureImageFile();
			// The returned text is the image URL that the client receives as the callback result.
			return this.GetImageSource();
		}
		#endregion

		#region Callback Event

		/// <summary>
		/// Add Event Hander for callback event support
		/// </summary>
		public event GridEventHandler Refresh
		{
			add
			{
				// Handlers are kept in the control's Events list under the static EventGridRefresh
				// key, which all instances share as a lookup token.
				Events.AddHandler(EventGridRefresh, value);
			}
			remove
			{
				Events.RemoveHandler(EventGridRefresh, value);
			}
		}

		/// <summary>
		/// Raises the callback event. By default, it will be
		/// raised if callback event is fired.
		/// </summary>
		/// <param name="e">
		/// The event arguments of the event
		/// <see cref="CallbackWebControl.CallbackEvent" />.
		/// </param>
		protected virtual void OnRefresh(CallbackEventArgs e)
		{
			// The handler is looked up under the shared key; when no handler has been added,
			// nothing is raised.
			GridEventHandler handler = (GridEventHandler) Events[EventGridRefresh];
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion
		#endregion

		#region Create Sub Controls

		
		/// <summary>
		/// Calls base.CreateChildControls.
		/// </summary>
		protected override void CreateChildControls()
		{
			base.CreateChildControls();
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Return the image url source
		/// <remarks>
		/// It will be a virtual url if OutputFormat is File and
		/// the url that contains the handler token if it's InlineVirtual.
		/// </remarks>
		/// </summary>
		/// <returns></returns>
		protected string GetImageSource()
		{
			string imageUrl = null;
			// The cast depends on the provider type matching OutputFormat, which the constructor
			// and OutputFormatChanged keep in step. File gives a virtual path, and any other
			// format gives the handler's mapped path.
			if(this.OutputFormat == ImageProviderOutputFormat.File)
			{
				imageUrl = ((ImageWebFileProvider)provider).GetVirtualPath();
			}
			else
			{
				imageUrl = ((ImageWebHandlerProvider)provider).GetMappedPath();
			}
			return imageUrl;
		}
		#endregion

		#region Refresh Support

		/// <summary>
		/// This is a static object used only as an identity key in the Events list.
		/// </summary>
		static readonly object EventGridRefresh = new object();

		#region Fields
		private System.Drawing.Imaging.ImageFormat internalImageFormat =
			System.Drawing.Imaging.ImageFormat.Png;

		private	GridControl			gridControl;
		/// <summary>
		/// The constructor sets this to File; the OutputFormat setter changes it.
		/// </summary>
		private Syncfusion.Web.UI.ImageProviderOutputFormat gridOutputFormat;

		private System.Drawing.Imaging.ImageFormat imageFormat = System.Drawing.Imaging.ImageFormat.Png;

		/// <summary>
		/// The provider is replaced whenever OutputFormat changes, so callers should read it
		/// through Provider each time rather than keep a reference.
		/// </summary>
		private Syncfusion.Web.UI.WebControls.ImageProvider.ImageWebProviderBase provider;
		/// <summary>
		/// Indicates whether the image guid has been set or not
		/// </summary>
		private string imageGuid = string.Empty;

		/// <summary>
		/// the path to save the grid files, default is current
		/// </summary>
		private string imageUrlPath = @".\";

		/// <summary>
		/// the file extnesion for image handler
		/// </summary>
		private string handlerFileExtension = "ashx";

		/// <summary>
		/// Absolute expiration
		/// </summary>
		private System.TimeSpan cacheExpiration = new System.TimeSpan(0,0,0,60,0);

		/// <summary>
		/// Sliding expiration
		/// </summary>
		private System.TimeSpan cacheSlidingExpiration = System.TimeSpan.Zero;

		/// <summary>
		/// False by default; only stored.
		/// </summary>
		private bool autoTempFileCleanUp;

		private TimeSpan autoCleanupcacheExpiration = new TimeSpan(0,0,0,10,0);

		private string gridToolTip = "";
		/// <summary>
		/// A value of -1 means no async setting is written to the client script. The timer call is
		/// still written with -1 as its frequency.
		/// </summary>
		private Int32		refreshFrequency = -1;
		/// <summary>
		/// This value is written to the client only when RefreshFrequency is not -1.
		/// </summary>
		private Boolean		asyncronousRefresh = true;

		#endregion //Fields
		

		#region RegisterResourceFiles Methods
		
		/// <summary>
		/// Register grid control client resource files on the given page.
		/// </summary>
		/// <param name="page">The page on which to register resource files.</param>
		public static void RegisterResourceFiles(System.Web.UI.Page page)
		{
			// The script is an embedded resource looked up by this type and resource name. The
			// method is static, so a page can register it without an instance.
			System.Web.UI.ClientScriptManager cs = page.ClientScript;
			cs.RegisterClientScriptResource(typeof(GridWebControl), "Syncfusion.Web.UI.WebControls.Grid.Resources.GridCallBack.js");
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets/Sets the RefreshFrequency
		/// </summary>
		[Category("Behavior"), Description("Gets/Sets the refresh frequency in milliseconds at which the Grid will refresh itself using Callbacks."), DefaultValue(-1)]
		public Int32 RefreshFrequency
		{
			get{return refreshFrequency;}
			set{refreshFrequency = value;}
		}

		/// <summary>
		/// Gets/Sets the AsynchronousRefresh
		/// </summary>
		[Category("Behavior"), Description("Gets/Sets the syncronous or asyncronous mode of callback  while the Grid refresh itself using Callbacks."), DefaultValue(true)]
		public Boolean AsyncronousRefresh
		{
			get{return asyncronousRefresh;}
			set{asyncronousRefresh = value;}
		}

		#endregion

		#region CallBack Support override

		/// <summary>
		/// Gets the client object property setting script.
		/// </summary>
		/// 
		/// <returns>Returns the client object property setting script.</returns>
		/// <remarks>
		///	  <para>You can override this method in the sub-control class.</para>
		///	  <para>If RefreshFrequency equals -1, the async setting is not written.</para>
		///	  <para>Don't call base.GetClientObjectPropertySettingScript.</para>
		///	</remarks> 
		protected override string GetClientObjectPropertySettingScript()
		{
			// With ClientObjectId "g1", ClientID "Grid1", RefreshFrequency 5000 and async on, the
			// result is "\r\ng1.async=true;\n\r\ng1.timer('g1','Grid1__img',5000);".
			System.Text.StringBuilder script = new System.Text.StringBuilder();
			// ClientObjectId is read through the ISFCallbackControl interface.
			ISFCallbackControl me = this;
			// ToLower turns Boolean's "True" or "False" into the lowercase literals that
			// JavaScript expects.
			if (this.RefreshFrequency != -1)
			{
				script.Append(String.Format("\r\n{0}.async={1}",
					me.ClientObjectId,
					AsyncronousRefresh.ToString().ToLower()+";\n"));
			}

			// The timer line is always written. Its second argument is the client ID with "__img"
			// appended, and its third is the raw frequency in milliseconds.
			script.Append(String.Format("\r\n{0}.timer('{0}','{1}',{2});",
				me.ClientObjectId,
				this.ClientID+"__img",
				RefreshFrequency));
				
			return script.ToString();
		}
		/// <summary>
		/// Gets the name of the typename of the client object.
		/// </summary>
		/// <returns>Returns the name of the typename of the client object.</returns>
		/// <remarks>
		///   <para>You don't need to return the Namespace of the ClientObject.</para>
		///	  <para>You can override this method in the sub-control class.</para>
		///	</remarks>
		protected override string GetClientInstanceTypeName()
		{
			// Only the bare type name is returned, with no namespace.
			return "GridWebControl";
		}

		/// <summary>
		/// Raises the callback event. By default, it will be
		/// raised if callback event is fired.
		/// </summary>
		/// <param name="eventArgument">The called event argument.</param>
		/// <remarks>
		/// 	You can override it to supports more event fired. Please call base.RaiseCallbackEvent() first
		///  before you do other things.
		///  <para>This method also fires the Refresh event with the callback arguments.</para>
		///	</remarks>
		protected override void RaiseCallbackEvent(string eventArgument)
		{
			// The base class handles the argument first; then Refresh is raised with the callback
			// arguments that the base exposes as CallbackArgs.
			base.RaiseCallbackEvent(eventArgument);
			CallbackEventArgs e = new CallbackEventArgs(this.CallbackArgs);
			this.OnRefresh(e);
		}

		/// <summary>
		/// Gets the callback result script.
		/// </summary>
		/// 
		/// <returns>Returns callback result script.</returns>
		/// 
		/// <remarks>
		///	  <para>You can override this method in your sub-control class.
		///	 For example: <code> return "alert('Callback succeed!')";</code></para>	 
		/// </remarks>
		protected override string GetCallbackResultScript()
		{
			// The base result script is passed through unchanged.
			return base.GetCallbackResultScript();
		}

		#endregion

		#endregion
	}
	/// <summary>
	/// Grid event defined
	/// </summary>
	public delegate void GridEventHandler(object sender, CallbackEventArgs e);
}
