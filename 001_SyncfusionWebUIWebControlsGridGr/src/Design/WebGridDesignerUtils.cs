/*
 * Builds the designer's menu commands for a grouping grid and runs them against the grid held by
 * the designer passed in. Two commands toggle a pager bar or a navigator bar in the grid's
 * ButtonBars collection after a Yes/No prompt. The others move the grid's engine definition or its
 * look and feel as XML, through clipboard text or through a file picked in a dialog. Copy and save
 * write XML, while paste and choose read it and hand it to ApplySchema or ApplyLookAndFeel, which
 * ask for confirmation before changing the grid. Every path that changes the grid ends by calling
 * the designer's NotifyChanges.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Web.UI;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Design
{
    internal class WebGridDesignerUtils
    {
        /// <summary>
        /// Supplies the grid every command acts on, plus the GetService and NotifyChanges calls
        /// used to report errors and changes.
        /// </summary>
        private GridGroupingWebControlDesigner designer;
        /// <summary>
        /// Created by WriteSchema on first use and reused for later copies and saves, so it stays
        /// bound to the engine type seen the first time.
        /// </summary>
        private XmlSerializer xmlSerializer;

        internal WebGridDesignerUtils(GridGroupingWebControlDesigner designer)
        {
            this.designer = designer;
        }

        /// <summary>
        /// The order of the Add calls sets the menu order: the pager and navigator toggles come
        /// first, then the four schema commands, then the four look-and-feel commands.
        /// </summary>
        public DesignerVerbCollection CreateVerbs()
        {
            DesignerVerbCollection verbs = new DesignerVerbCollection();
            verbs.Add(new DesignerVerb("Show/Hide PagerBar...", new EventHandler(verbs_PagerBar)));
            verbs.Add(new DesignerVerb("Show/Hide NavigatorBar...", new EventHandler(verbs_NavigationBar)));
            verbs.Add(new DesignerVerb("Copy Schema", new EventHandler(verbs_CopySchema)));
            verbs.Add(new DesignerVerb("Paste Schema", new EventHandler(verbs_PasteSchema)));
            verbs.Add(new DesignerVerb("Save Schema ...", new EventHandler(verbs_SaveSchema)));
            verbs.Add(new DesignerVerb("Choose Schema ...", new EventHandler(verbs_ChooseSchema)));

            verbs.Add(new DesignerVerb("Copy Look and Feel", new EventHandler(verbs_CopyLookAndFeel)));
            verbs.Add(new DesignerVerb("Paste Look and Feel", new EventHandler(verbs_PasteLookAndFeel)));
            verbs.Add(new DesignerVerb("Save Look and Feel ...", new EventHandler(verbs_SaveLookAndFeel)));
            verbs.Add(new DesignerVerb("Choose Look and Feel ...", new EventHandler(verbs_ChooseLookAndFeel)));
            return verbs;
        }
        private void verbs_PagerBar(object sender, EventArgs e)
        {
            // Whether the bar exists decides the action: a null PagerBar means the verb adds one,
            // otherwise it removes the existing one, so the same menu entry toggles.
            if (designer.grid.PagerBar == null)
            {
                DialogResult result = MessageBox.Show("Confirm addition of a new PagerBar with default buttons. You can edit/delete this bar later through the Grid Control's ButtonBars collection.",
                    "Confirm PagerBar Addition", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    Syncfusion.Web.UI.WebControls.Grid.Grouping.PagerBar bar = new Syncfusion.Web.UI.WebControls.Grid.Grouping.PagerBar();
                    // Default buttons are placed on the bar before it joins ButtonBars, so the
                    // grid receives a fully populated bar.
                    Syncfusion.Web.UI.WebControls.Grid.Grouping.PagerBar.AddDefaultPagerBarButtons(bar) ;
                    designer.grid.ButtonBars.Add(bar);
                }
            }
            else
            {
                DialogResult result = MessageBox.Show("Confirm deletion of the PagerBar. This will delete the PagerBar and any custom buttons added to it.",
                    "Confirm PagerBar Deletion", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Removal passes the grid's current PagerBar object, so the bar and any
                    // buttons on it go together.
                    designer.grid.ButtonBars.Remove(designer.grid.PagerBar);
                }

            }
            // Runs even when the user answers No, so every use of the verb reports the ButtonBars
            // property. The property is looked up by exact name because ignoreCase is false.
            designer.NotifyChanges(TypeDescriptor.GetProperties(designer.grid).Find("ButtonBars", false));
        }
        private void verbs_NavigationBar(object sender, EventArgs e)
        {
            // Same toggle as the pager bar, keyed on whether NavigatorBar is null.
            if (designer.grid.NavigatorBar == null)
            {
                DialogResult result = MessageBox.Show("Confirm addition of a new NavigatorBar with default buttons. You can edit/delete this bar later through the Grid Control's ButtonBars collection.",
                    "Confirm NavigatorBar Addition", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    Syncfusion.Web.UI.WebControls.Grid.Grouping.NavigatorBar bar = new Syncfusion.Web.UI.WebControls.Grid.Grouping.NavigatorBar();
                    Syncfusion.Web.UI.WebControls.Grid.Grouping.NavigatorBar.AddDefaultNavigatorBarButtons(bar);
                    designer.grid.ButtonBars.Add(bar);
                }
            }
            else
            {
                DialogResult result = MessageBox.Show("Confirm deletion of the NavigatorBar. This will delete the NavigatorBar and any custom buttons added to it.",
                    "Confirm NavigatorBar Deletion", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    designer.grid.ButtonBars.Remove(designer.grid.NavigatorBar);
                }

            }
            designer.NotifyChanges(TypeDescriptor.GetProperties(designer.grid).Find("ButtonBars", false));
        }


        private void verbs_CopySchema(object sender, EventArgs e)
        {
            // The engine is serialized into an in-memory string, and that whole string becomes the
            // clipboard text that Paste Schema later reads back.
            StringWriter sw = new StringWriter();
            XmlTextWriter xtw = new XmlTextWriter(sw) ;
            WriteSchema(xtw);
            Clipboard.SetDataObject(sw.ToString());
        }
        private void verbs_PasteSchema(object sender, EventArgs e)
        {

            // get a reference to the clipboard
            IDataObject data = Clipboard.GetDataObject();

            // get a reference to the UIService
            IUIService UIService = (IUIService)designer.GetService(typeof(IUIService));
            // if the clipboard contains text format
            if (data.GetDataPresent(DataFormats.Text))
            {

                // convert the text back to its original format
                string myDataInXmlFormat = (string)data.GetData(DataFormats.Text);

                // The clipboard text is parsed as XML by ApplySchema before any confirmation
                // prompt is shown.
                XmlTextReader xr = new XmlTextReader(new System.IO.StringReader(myDataInXmlFormat));
                // A null resolver keeps the reader from fetching external DTDs or entities named
                // in the XML.
                xr.XmlResolver = null;

                // The second argument names the source inside the confirmation message shown to
                // the user.
                ApplySchema(xr, "the clipboard", "Engine Schema " + designer.grid.ID);

            }
            // if it doesn't find text format
            else
            {
                // show a message box indicating no data
                string noDataInClipboard = "No clipboard data found";
                // When the designer offers no IUIService, the missing-text case ends with no
                // message at all.
                if (UIService != null)
                {
                    UIService.ShowError(noDataInClipboard);
                }
            }


        }
        private void verbs_SaveSchema(object sender, EventArgs e)
        {
            FileDialog fdlg = new SaveFileDialog() ;
            // With no DefaultExt set, AddExtension appends the extension of the selected filter,
            // which is .xml by default, when the typed name has none.
            fdlg.AddExtension = true;
            fdlg.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // The file is written as UTF-8, and closing the writer afterwards flushes the
                // serialized engine to disk.
                XmlTextWriter xtw = new XmlTextWriter(fdlg.FileName, System.Text.Encoding.UTF8);
                WriteSchema(xtw);
                xtw.Close();
            }
        }
        private void verbs_ChooseSchema(object sender, EventArgs e)
        {
            FileDialog fdlg = new OpenFileDialog() ;
            fdlg.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // The reader opens the chosen path directly and is closed once ApplySchema
                // returns or throws, whether or not the user accepted the replacement.
                XmlTextReader xr = new XmlTextReader(fdlg.FileName);
                xr.XmlResolver = null;
                try
                {
                    // Only the file name, not the full path, appears in the prompt text.
                    ApplySchema(xr, System.IO.Path.GetFileName(fdlg.FileName), "Engine Schema (" + System.IO.Path.GetFileName(fdlg.FileName) + ")");
                }
                finally
                {
                    xr.Close();
                }
            }
        }

        private void WriteSchema(XmlTextWriter xtw)
        {
            if (xmlSerializer == null)
            {
                // The serializer is built for the engine's runtime type, so a derived engine class
                // is serialized with its own members.
                xmlSerializer = new XmlSerializer(designer.grid.Engine.GetType());
            }
            xmlSerializer.Serialize(xtw, designer.grid.Engine);
        }

        private void ApplySchema(XmlReader xr, string info, string undoDescription)
        {
            // The XML becomes a new engine before the user is asked, so parsing problems surface
            // before any prompt and the grid is untouched until the user answers Yes.
            GridEngine engine = GridEngine.CreateFromXml(xr);

            // replace the engine
            string text = "Do you want to inititialize the grouping control with the definition from " + info + "?\r\nYour existing settings will all be replaced.";
            DialogResult result = MessageBox.Show(text, "Paste Engine Schema", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // Assigning a new Engine object replaces every existing grouping setting at once,
                // which matches the prompt's warning.
                designer.grid.Engine = engine;
                // Called with no argument, whereas the button-bar verbs pass the ButtonBars
                // property descriptor.
                designer.NotifyChanges();
            }
        }

        private void verbs_CopyLookAndFeel(object sender, EventArgs e)
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xtw = new XmlTextWriter(sw);

            // The grid produces the look-and-feel XML itself, and the text gathered in the
            // StringWriter becomes the clipboard content.
            designer.grid.WriteXmlLookAndFeel(xtw);
            Clipboard.SetDataObject(sw.ToString());
            xtw.Close();
        }
        private void verbs_PasteLookAndFeel(object sender, EventArgs e)
        {
            // get a reference to the clipboard
            IDataObject data = Clipboard.GetDataObject();

            // get a reference to the UIService
            IUIService UIService = (IUIService)designer.GetService(typeof(IUIService));
            // if the clipboard contains text format
            if (data.GetDataPresent(DataFormats.Text))
            {

                // convert the text back to its original format
                string myDataInXmlFormat = (string)data.GetData(DataFormats.Text);

                // Mirrors the schema paste, but the parsed text goes to ApplyLookAndFeel instead
                // of ApplySchema.
                XmlTextReader xr = new XmlTextReader(new System.IO.StringReader(myDataInXmlFormat));
                xr.XmlResolver = null;

                ApplyLookAndFeel(xr, "the clipboard", "Look and Feel " + designer.grid.ID);

            }
            // if it doesn't find text format
            else
            {
                // show a message box indicating no data
                string noDataInClipboard = "No clipboard data found";
                if (UIService != null)
                {
                    UIService.ShowError(noDataInClipboard);
                }
            }


        }
        private void verbs_SaveLookAndFeel(object sender, EventArgs e)
        {
            FileDialog fdlg = new SaveFileDialog() ;
            fdlg.AddExtension = true;
            fdlg.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // Same UTF-8 file output as Save Schema, except the grid writes its look-and-feel
                // XML instead of the engine.
                XmlTextWriter xtw = new XmlTextWriter(fdlg.FileName, System.Text.Encoding.UTF8);
                designer.grid.WriteXmlLookAndFeel(xtw);
                xtw.Close();
            }
        }
        private void verbs_ChooseLookAndFeel(object sender, EventArgs e)
        {
            FileDialog fdlg = new OpenFileDialog();
            fdlg.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                // The resolver is cleared for the same reason as in the clipboard paste, and the
                // reader is closed after ApplyLookAndFeel returns or throws.
                XmlTextReader xr = new XmlTextReader(fdlg.FileName);
                xr.XmlResolver = null;
                try
                {
                    ApplyLookAndFeel(xr, System.IO.Path.GetFileName(fdlg.FileName), "Look and Feel  (" + System.IO.Path.GetFileName(fdlg.FileName) + ")");
                }
                finally
                {
                    xr.Close();
                }
            }
        }

        private void ApplyLookAndFeel(XmlReader xr, string info, string undoDescription)
        {
            // Unlike ApplySchema, the prompt comes before parsing, so answering No leaves the XML
            // unread.
            DialogResult result = MessageBox.Show("This will affect the look and feel without support for undoing changes. Do you want to continue?","Lack of undo support warning.", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // The parsed styling is pushed onto the existing grid through ApplyTo instead of
                // being assigned as a new object, as the engine is.
                GridGroupingLookAndFeel lafData = GridGroupingLookAndFeel.CreateFromXml(xr);
                lafData.ApplyTo(designer.grid);
                designer.NotifyChanges();
            }
        }

    }
}
