/*
 * Builds the smart-tag panel for a GridGroupingControl at design time. GetSortedActionItems lists
 * entries whose names bind by reflection to this class's public properties and methods. Option
 * properties read straight from the grid but write through property descriptors. The two action
 * properties work as command drop-downs: picking an entry copies, pastes, saves or loads the
 * engine schema or the look and feel as XML through the clipboard or a file, and the drop-down
 * then snaps back to Choose_action. The bar toggles and help entries use confirmation dialogs and
 * the shell.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Web.UI;
using System.Drawing.Design;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Syncfusion.Web.UI.WebControls.Grid.Grouping.Common;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Designers
{
    /// <summary>
    /// Represents the action list.
    /// </summary>
	public class GridActionList :DesignerActionList
	{
        /// <summary>
        /// Represents search enumeartion.
        /// </summary>
		public enum SearchSource 
		{
            /// <summary>
            /// Search in Syncfusion site.
            /// </summary>
			Syncfusion = 0, 
            /// <summary>
            /// Search in Forums.
            /// </summary>
            Forums, 
            /// <summary>
            /// Search in KnowledgeBase
            /// </summary>
            KnowledgeBase 
        }

        /// <summary>.
        /// Represents Drop down action.
        /// </summary>
		public enum DropDownAction 
		{ 
            /// <summary>
            /// Choose action
            /// </summary>
            Choose_action = 0, 
            /// <summary>
            /// Copy
            /// </summary>
            Copy, 
            /// <summary>
            /// Paste
            /// </summary>
            Paste, 
            /// <summary>
            /// Save
            /// </summary>
            Save, 
            /// <summary>
            /// Choose
            /// </summary>
            Choose 
        }

		/// <summary>
		/// This is taken from the component with as, so it is null for any other component type,
		/// and every option property and action works on it.
		/// </summary>
		private GridGroupingControl grid;
        private DesignerActionUIService designerActionUISvc = null;

		/// <summary>
		/// The selected search target is held only in this action list; it starts at the first
		/// source, and Search reads it to pick the query path.
		/// </summary>
		private SearchSource ssOnlineSearchSource = SearchSource.Syncfusion;

		/// <summary>
		/// These are the backing fields for the two command drop-downs; between actions they
		/// normally rest at Choose_action, which the setters restore after each run.
		/// </summary>
		private DropDownAction m_schemaAction = DropDownAction.Choose_action;
		private DropDownAction m_lookAndFeelAction = DropDownAction.Choose_action;

		/// <summary>
		/// The phrase is null until the user types one; UrlEncode passes null through, so the query
		/// part then ends up empty.
		/// </summary>
		private string sOnlineSearchPhrase;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridActionList"/> class.
        /// </summary>
        /// <param name="component">The component.</param>
        public GridActionList(IComponent component) : base(component)
        {
            grid = component as GridGroupingControl;
            designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }

        /// <summary>
        /// Looks the property up through TypeDescriptor so that writes go through the component
        /// model; an unknown name throws ArgumentException carrying propName instead of returning
        /// null.
        /// </summary>
        private System.ComponentModel.PropertyDescriptor GetPropertyByName(object component, string propName)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(component)[propName];
            if (prop == null)
            {
                throw new ArgumentException("Matching GridGroupingControl property not found!", propName);
            }
            return prop;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable callbacks].
        /// </summary>
        /// <value><c>true</c> if [enable callbacks]; otherwise, <c>false</c>.</value>
        public bool EnableCallbacks
        {
            get
            {
                return grid.EnableCallbacks;
            }
            set
            {
                // Writing through the PropertyDescriptor instead of assigning grid.EnableCallbacks
                // directly lets the designer's component-change notifications fire for the sited
                // grid.
                GetPropertyByName(grid, "EnableCallbacks").SetValue(grid, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable editing].
        /// </summary>
        /// <value><c>true</c> if [enable editing]; otherwise, <c>false</c>.</value>
        public bool EnableEditing
        {
            get
            {
                return grid.TableDescriptor.AllowEdit;
            }
            set 
            {
                // This uses the same descriptor route, but the target is the grid's
                // TableDescriptor, so the name is looked up among that object's properties.
                GetPropertyByName(grid.TableDescriptor, "AllowEdit").SetValue(grid.TableDescriptor, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable add new record].
        /// </summary>
        /// <value><c>true</c> if [enable add new record]; otherwise, <c>false</c>.</value>
        public bool EnableAddNewRecord
        {
            get
            {
                return grid.TableDescriptor.AllowNew;
            }
            set
            {
                GetPropertyByName(grid.TableDescriptor, "AllowNew").SetValue(grid.TableDescriptor, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable client side column resizing].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [enable client side column resizing]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableClientSideColumnResizing
        {
            get
            {
                return grid.ClientSideColumnResizing;
            }
            set
            {
                GetPropertyByName(grid, "ClientSideColumnResizing").SetValue(grid, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable sort columns].
        /// </summary>
        /// <value><c>true</c> if [enable sort columns]; otherwise, <c>false</c>.</value>
        public bool EnableSortColumns
        {
            get
            {
                // Sorting lives on TableOptions rather than on the grid, so both the getter and
                // the setter reach through it.
                return grid.TableOptions.AllowSortColumns;
            }
            set
            {
                GetPropertyByName(grid.TableOptions, "AllowSortColumns").SetValue(grid.TableOptions, value);
            }
        }

        /// <summary>
        /// Gets or sets the data source caching mode.
        /// </summary>
        /// <value>The data source caching mode.</value>
        public DataSourceCachingMode DataSourceCachingMode
        {
            get
            {
                return grid.DataSourceCachingMode;
            }
            set
            {
                GetPropertyByName(grid, "DataSourceCachingMode").SetValue(grid, value);
            }
        }

        /// <summary>
        /// Gets or sets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public GridColumnDescriptorCollection Columns
        {
            get 
            {
                // The getter returns the live collection, so edits to its items act on the grid
                // directly without passing through the setter.
                return grid.TableDescriptor.Columns;
            }
            set
            {
                GetPropertyByName(grid.TableDescriptor, "Columns").SetValue(grid.TableDescriptor, value);
            }

        }

        /// <summary>
        /// Gets or sets the online search source.
        /// </summary>
        /// <value>The online search source.</value>
		public SearchSource OnlineSearchSource
		{
			get
			{
				return ssOnlineSearchSource;
			}
			set
			{
				ssOnlineSearchSource = value;
			}
		}

        /// <summary>
        /// Gets or sets the schema action.
        /// </summary>
        /// <value>The schema action.</value>
		public DropDownAction SchemaAction
		{
			get
			{
				return m_schemaAction;
			}
			set
			{
				// Only a change of value runs an action, so picking Choose_action again does
				// nothing.
				if (m_schemaAction != value)
				{
					m_schemaAction = value;
					// Choose_action has no case, so it only passes through to the reset.
					switch(value)
					{
						case DropDownAction.Copy:
							CopySchema();
							break;
						case DropDownAction.Paste:
							PasteSchema();
							break;
						case DropDownAction.Save:
							SaveSchema();
							break;
						case DropDownAction.Choose:
							ChooseSchema();
							break;
					}
					// Snapping back keeps the prompt showing and makes the next pick of the same
					// entry a change again. For example, picking Copy and then Copy again runs
					// CopySchema twice. If an action throws, this line is skipped and the field
					// keeps that action, so picking it again is ignored until another entry is
					// chosen.
					m_schemaAction = DropDownAction.Choose_action ;
				}
			}
		}

        /// <summary>
        /// Gets or sets the look and feel action.
        /// </summary>
        /// <value>The look and feel action.</value>
		public DropDownAction LookAndFeelAction
		{
			get
			{
				return m_lookAndFeelAction;
			}
			set
			{
				if (m_lookAndFeelAction != value)
				{
					m_lookAndFeelAction = value;
					switch(value)
					{
						case DropDownAction.Copy:
							CopyLookAndFeel();
							break;
						case DropDownAction.Paste:
							PasteLookAndFeel();
							break;
						case DropDownAction.Save:
							SaveLookAndFeel();
							break;
						case DropDownAction.Choose:
							ChooseLookAndFeel();
							break;
					}
					// As in SchemaAction, the field resets after the action so the same
					// look-and-feel entry can be picked again.
					m_lookAndFeelAction = DropDownAction.Choose_action;
				}
			}
		}

        /// <summary>
        /// Gets or sets the online search phrase.
        /// </summary>
        /// <value>The online search phrase.</value>
		public string OnlineSearchPhrase
		{
			get
			{
				return sOnlineSearchPhrase;
			}
			set
			{
				sOnlineSearchPhrase = value;
			}
		}

        /// <summary>
        /// Searches this instance.
        /// </summary>
		public void Search()
		{
			string sURL = "http://www.syncfusion.example";
			// UrlEncode turns "group by" into "group+by", for example, so spaces and symbols in
			// the phrase cannot break the query string.
			string sEncodedPhrase = System.Web.HttpUtility.UrlEncode(OnlineSearchPhrase);
			// Each source appends its own path and the encoded phrase to the base address; a value
			// outside the three sources matches no case and opens the bare base address.
			switch (OnlineSearchSource)
			{
				case SearchSource.Forums:
					sURL += "/support/forums/search.aspx?search=";
					sURL += sEncodedPhrase;
					sURL +="&ForumID=14"; 
					break;
				case SearchSource.KnowledgeBase:
					sURL += "/support/kb/grid/Default.aspx?search=";
					sURL += sEncodedPhrase;
					break;
				case SearchSource.Syncfusion:
					sURL += "/search/search.aspx?keyword=";
					sURL += sEncodedPhrase;
					break;
			}

			// Process.Start given an address hands it to the shell, which opens it in the default
			// browser; nothing is read back.
			Process.Start(sURL);
		}

        /// <summary>
        /// Reads the online documentation.
        /// </summary>
        public void ReadOnlineDocumentation()
        {
            string filePath = "http://www2.syncfusion.example/ug/Default.aspx##Essential%20Studio.chm/GridWeb/GridGroupingControl.html";

            Process.Start(filePath); 
        }

        /// <summary>
        /// Goes to evaluation center.
        /// </summary>
        public void GoToEvaluationCenter()
        {
            string url ="http://www.syncfusion.example/support/evalcenter/default.aspx?cNode=878";
            Process.Start(url);
        }

        /// <summary>
        /// Goes to forums.
        /// </summary>
        public void GoToForums()
        {
            string url = "http://www.syncfusion.example/support/Forums/forum.aspx?&ForumID=14";
            Process.Start(url); 

        }
        
        /// <summary>
        /// Shows the hide pager bar.
        /// </summary>
		public void ShowHidePagerBar() 
		{
			// Whether a PagerBar exists decides the direction of the toggle: if none exists the
			// bar is added, and if one exists it is removed.
			if (grid.PagerBar == null) 
			{
				DialogResult result = MessageBox.Show("Confirm addition of a new PagerBar with default buttons. You can edit/delete this bar later through the Grid Control's ButtonBars collection."
					, "Confirm PagerBar Addition", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes) 
				{
					PagerBar pagerBar = new PagerBar();
					// The bar gets the default pager buttons before it goes into ButtonBars, so it
					// shows them as soon as it is added.
					PagerBar.AddDefaultPagerBarButtons(pagerBar);
					grid.ButtonBars.Add(pagerBar);
				}
			} 
			else 
			{
				DialogResult result = MessageBox.Show("Confirm deletion of the PagerBar. This will delete the PagerBar and any custom buttons added to it."
					, "Confirm PagerBar Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result == DialogResult.Yes) 
				{
					// Removes the bar object the grid reports, together with any custom buttons on
					// it.
					grid.ButtonBars.Remove(grid.PagerBar);
				}
			}
			// Raising changed event to notify designer
			grid.ControlDesigner.NotifyChanges(TypeDescriptor.GetProperties(grid).Find("ButtonBars", false));
		}

        /// <summary>
        /// Shows the hide navigation bar.
        /// </summary>
		public void ShowHideNavigationBar()
		{
			// This is the same toggle as ShowHidePagerBar, keyed on NavigatorBar and filled with
			// the default navigator buttons.
			if (grid.NavigatorBar == null) 
			{
				DialogResult result = MessageBox.Show("Confirm addition of a new NavigatorBar with default buttons. You can edit/delete this bar later through the Grid Control's ButtonBars collection."
					, "Confirm NavigatorBar Addition", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes) 
				{
					NavigatorBar navBar = new NavigatorBar();
					NavigatorBar.AddDefaultNavigatorBarButtons(navBar);
					grid.ButtonBars.Add(navBar);
				}
			} 
			else 
			{
				DialogResult result = MessageBox.Show("Confirm deletion of the NavigatorBar. This will delete the NavigatorBar and any custom buttons added to it."
					, "Confirm NavigatorBar Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result == DialogResult.Yes) 
				{
					grid.ButtonBars.Remove(grid.NavigatorBar);
				}
			}
			// Raising changed event to notify designer
			grid.ControlDesigner.NotifyChanges(TypeDescriptor.GetProperties(grid).Find("ButtonBars", false));
		}

        /// <summary>
        /// It is created on the first WriteSchema and reused for the life of this action list,
        /// because building an XmlSerializer is costly.
        /// </summary>
        private XmlSerializer xmlSerializer;

        /// <summary>
        /// Copies the schema.
        /// </summary>
		public void CopySchema()
		{
			// Serializes into an in-memory string so the schema reaches the clipboard as plain
			// text, which is the format PasteSchema checks for.
			System.IO.StringWriter sw = new System.IO.StringWriter();
			XmlTextWriter xtw = new XmlTextWriter(sw);
			WriteSchema(xtw);
			System.Windows.Forms.Clipboard.SetDataObject(sw.ToString());
		}

        /// <summary>
        /// Pastes the schema.
        /// </summary>
        public void PasteSchema()
        {
            // Only text on the clipboard is accepted; anything else goes to the error branch.
            System.Windows.Forms.IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
            // If the designer offers no UI service, a missing-text clipboard produces no message
            // at all.
            IUIService ui = (IUIService)grid.ControlDesigner.GetService(typeof(IUIService));
            if (data.GetDataPresent(DataFormats.Text))
            {
                string xmlText = (string)data.GetData(DataFormats.Text);
                // DtdProcessing.Prohibit makes reading fail on any DTD in the pasted text instead
                // of processing it.
                XmlReader xr = new XmlTextReader(new System.IO.StringReader(xmlText)) { DtdProcessing = DtdProcessing.Prohibit };
                // The second argument is shown in the confirmation text, and the third carries the
                // grid ID.
                ApplySchema(xr, "the clipboard", "Engine Schema " + grid.ID);
            }
            else
            {
                string errorMessage = "No clipboard data found";
                if (ui != null)
                {
                    ui.ShowError(errorMessage);
                }
            }
        }

        /// <summary>
        /// Saves the schema.
        /// </summary>
        public void SaveSchema()
        {
            // Writes the engine as UTF-8 XML to the chosen file; cancelling the dialog writes
            // nothing.
            FileDialog fd = new SaveFileDialog();
            fd.AddExtension = true;
            fd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // This constructor creates or overwrites the file immediately.
                XmlTextWriter xtw = new XmlTextWriter(fd.FileName,System.Text.Encoding.UTF8);
                WriteSchema(xtw);
                // Closing flushes the buffered XML and releases the file.
                xtw.Close();
            }
        }

        /// <summary>
        /// Chooses the schema.
        /// </summary>
		public void ChooseSchema()
		{
			// The confirmation names only the file, not its folder.
			FileDialog fd = new OpenFileDialog();
			fd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
			if (fd.ShowDialog() == DialogResult.OK)
			{
				XmlReader xr = new XmlTextReader(fd.FileName) { DtdProcessing = DtdProcessing.Prohibit };
				try
				{
					ApplySchema(xr, System.IO.Path.GetFileName(fd.FileName), "Engine Schema (" + System.IO.Path.GetFileName(fd.FileName) + ")");
				}
				finally
				{
					// The reader is closed once ApplySchema has parsed the file and the user has
					// answered, or parsing has failed.
					xr.Close();
				}
			}
		}

		private void WriteSchema(XmlTextWriter xtw)
        {
			// The serializer is typed on the engine's runtime class, so the members of a derived
			// engine are written too.
			if (xmlSerializer == null)
			    xmlSerializer = new XmlSerializer(grid.Engine.GetType());
            xmlSerializer.Serialize(xtw, grid.Engine);
        }

		private void ApplySchema(XmlReader xr, string info, string undoDescription)
		{
			// Parsing happens before the question, so malformed XML fails here and no dialog
			// appears.
			GridEngine engine = GridEngine.CreateFromXml(xr);
			string msg = "Do you want to inititialize the grouping control with the definition from " + info + "?\r\nYour existing settings will all be replaced.";
			DialogResult dr = MessageBox.Show(msg, "Paste Engine Schema", MessageBoxButtons.YesNo);
			if (dr == DialogResult.Yes)
			{
				// The whole engine is replaced, so any setting not in the XML is lost, as the
				// prompt warns; NotifyChanges then tells the control designer that the grid
				// changed.
				grid.Engine = engine;
				grid.ControlDesigner.NotifyChanges();
			}
		}

        /// <summary>
        /// Copies the look and feel.
        /// </summary>
		public void CopyLookAndFeel()
		{
			// Follows the same clipboard path as CopySchema, but the XML comes from the grid's
			// WriteXmlLookAndFeel.
			System.IO.StringWriter sw = new System.IO.StringWriter();
			XmlTextWriter xtw = new XmlTextWriter(sw);
			grid.WriteXmlLookAndFeel(xtw);
			System.Windows.Forms.Clipboard.SetDataObject(sw.ToString());
			xtw.Close();
		}

        /// <summary>
        /// Pastes the look and feel.
        /// </summary>
        public void PasteLookAndFeel()
        {
            // Mirrors PasteSchema, except that the clipboard text is parsed as look-and-feel XML.
            System.Windows.Forms.IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
            IUIService ui = (IUIService)grid.ControlDesigner.GetService(typeof(IUIService));
            if (data.GetDataPresent(DataFormats.Text))
            {
                string xmlText = (string)data.GetData(DataFormats.Text);
                XmlReader xr = new XmlTextReader(new System.IO.StringReader(xmlText)) { DtdProcessing = DtdProcessing.Prohibit };
                ApplyLookAndFeel(xr, "the clipboard", "Look and Feel " + grid.ID);
            }
            else
            {
                string errorMessage = "No clipboard data found";
                if (ui != null)
                {
                    ui.ShowError(errorMessage);
                }
            }
        }

        /// <summary>
        /// Saves the look and feel.
        /// </summary>
        public void SaveLookAndFeel()
        {
            // Uses the same dialog and UTF-8 writer as SaveSchema, with the content taken from
            // WriteXmlLookAndFeel.
            FileDialog fd = new SaveFileDialog();
            fd.AddExtension = true;
            fd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                XmlTextWriter xtw = new XmlTextWriter(fd.FileName, System.Text.Encoding.UTF8);
                grid.WriteXmlLookAndFeel(xtw);
                xtw.Close();
            }
        }

        /// <summary>
        /// Chooses the look and feel.
        /// </summary>
		public void ChooseLookAndFeel()
		{
			FileDialog fd = new OpenFileDialog();
			fd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
			if (fd.ShowDialog() == DialogResult.OK)
			{
				XmlReader xr = new XmlTextReader(fd.FileName) { DtdProcessing = DtdProcessing.Prohibit };
				try
				{
					ApplyLookAndFeel(xr, System.IO.Path.GetFileName(fd.FileName), "Look and Feel  (" + System.IO.Path.GetFileName(fd.FileName) + ")");
				}
				finally
				{
					xr.Close();
				}
			}
		}

		/// <summary>
		/// Unlike ApplySchema, this asks first and parses only after a Yes, so a malformed file is
		/// noticed only once the user has agreed.
		/// </summary>
		private void ApplyLookAndFeel(XmlReader xr, string info, string undoDescription)
		{
			DialogResult result = MessageBox.Show("This will affect the look and feel without support for undoing changes. Do you want to continue?",
				"Lack of undo support warning.", MessageBoxButtons.YesNo);

			if (result == DialogResult.Yes)
			{
				// The parsed look and feel is applied onto the existing grid rather than replacing
				// its engine.
				GridGroupingLookAndFeel lookAndFeel = GridGroupingLookAndFeel.CreateFromXml(xr);
				lookAndFeel.ApplyTo(grid);
				grid.ControlDesigner.NotifyChanges();
			}
		}
		
        /// <summary>
        /// Shows the editor modally with the grid attached; changes are saved only when the dialog
        /// returns Yes, and the using block disposes the form either way.
        /// </summary>
        private void OpenEditorForm()
        {
			using(EditorForm editorForm = new EditorForm())
			{
				editorForm.GridControl = grid;
				DialogResult result = editorForm.ShowDialog();
				if (result == DialogResult.Yes)
				{
					editorForm.SaveChanges();
				}
			}
		}
        /// <summary>
        /// Returns the collection of <see cref="T:System.ComponentModel.Design.DesignerActionItem"></see> objects contained in the list.
        /// </summary>
        /// <returns>
        /// A designer action item collection that contains the items in this list.
        /// </returns>
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			// The order of Add calls sets the order within each category, and each item's category
			// string must match a header text exactly to be grouped under it.
			DesignerActionItemCollection items = new DesignerActionItemCollection();

			// Header Items
			items.Add(new DesignerActionHeaderItem("Behavior"));
			items.Add(new DesignerActionHeaderItem("Settings"));
			items.Add(new DesignerActionHeaderItem("Documentation and Support Resource"));

			// Each property item's first argument must equal a public property name of this class,
			// because the panel binds to it by reflection; the panel picks the editor from the
			// property type, such as a check box for bool and a drop-down for an enum.
			items.Add(new DesignerActionPropertyItem("EnableCallbacks", "Enable Callbacks", "Behavior", "Enables Callback mode."));
            items.Add(new DesignerActionPropertyItem("EnableEditing", "Enable Editing", "Behavior", "Enables editing."));
            items.Add(new DesignerActionPropertyItem("EnableAddNewRecord", "Enable Adding New Record", "Behavior", "Enables Adding New Record."));
            items.Add(new DesignerActionPropertyItem("EnableClientSideColumnResizing", "Enable Client Side Column Resizing", "Behavior", "Enables Client Side Column Resizing."));
            items.Add(new DesignerActionPropertyItem("EnableSortColumns", "Enable Sort Columns", "Behavior", "Enables Sort Columns."));
            items.Add(new DesignerActionPropertyItem("Columns", "Build Columns", "Behavior", "Builds Columns."));
            items.Add(new DesignerActionPropertyItem("DataSourceCachingMode", "Data Source Caching Mode", "Behavior", "Data Source Caching Mode."));
            
            // Method items likewise name methods that are invoked by reflection, and the final
            // true also lists them as designer verbs.
            items.Add(new DesignerActionMethodItem(this, "ShowHidePagerBar", "Show/hide pager bar", "Settings", true));
			items.Add(new DesignerActionMethodItem(this, "ShowHideNavigationBar", "Show/hide navigation bar", "Settings", true));
            // Exposing the command setters as enum properties turns them into drop-downs whose
            // selection runs an action.
            items.Add(new DesignerActionPropertyItem("SchemaAction", "Schema", "Settings", "Choose action to perform with Schema"));
            items.Add(new DesignerActionPropertyItem("LookAndFeelAction", "Look and Feel", "Settings", "Choose action to perform with look and feel"));
            items.Add(new DesignerActionMethodItem(this, "OpenEditorForm", "Editor form", "Settings", true));
            items.Add(new DesignerActionMethodItem(this, "ReadOnlineDocumentation", "Online Documentation", "Documentation and Support Resource", true));
            items.Add(new DesignerActionMethodItem(this, "GoToEvaluationCenter", "Evaluation Center", "Documentation and Support Resource", true));
            items.Add(new DesignerActionMethodItem(this, "GoToForums", "Forums Support", "Documentation and Support Resource", true));
            items.Add(new DesignerActionPropertyItem("OnlineSearchSource", "Search :", "Documentation and Support Resource", ""));
			// The phrase item has an empty display name, so only its text box shows, under the
			// "Search :" drop-down.
			items.Add(new DesignerActionPropertyItem("OnlineSearchPhrase", "", "Documentation and Support Resource", ""));
			items.Add(new DesignerActionMethodItem(this, "Search", "Search ...", "Documentation and Support Resource", true));
			return items;
		}
	}
}
