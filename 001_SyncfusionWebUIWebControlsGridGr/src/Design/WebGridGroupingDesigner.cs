using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;

using Syncfusion.Web.UI.WebControls.Grid.Grouping.Designers;
using  Syncfusion.Web.UI.WebControls.Shared;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Styles;
using Syncfusion.Design;
using System.Web.UI.WebControls.WebParts;
using Syncfusion.Documentation;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Design 
{	
	/// <summary>
	/// Defines the designer class for <see cref="GridGroupingControl"/>.
	/// </summary>
    [DocumentationExcludeAttribute]
	public 	class GridGroupingWebControlDesigner : DataBoundControlDesigner
	{
        #region Fields
		/// <summary>
		/// Represents the action list.
		/// </summary>
        private DesignerActionListCollection actionList;

		/// <summary>
		/// Represents the designer verbs.
		/// </summary>
        private DesignerVerbCollection verbs;

		/// <summary>
		/// Stores the change service instance.
		/// </summary>
		private IComponentChangeService componentChangeService;

        private WebGridDesignerUtils designerUtils;
        #endregion

        #region Public Constructors
		/// <summary>
		/// Initializes a new instance of <see cref="GridGroupingWebControlDesigner"/> class.
		/// </summary>
		public GridGroupingWebControlDesigner()
		{
            this.designerUtils = new WebGridDesignerUtils(this);
		}
        #endregion
        #region Public Properties		
		/// <summary>
		/// A <see cref="System.Web.UI.WebControls.DataBoundControl"/> object 
		/// that references this <see cref="System.Web.UI.Design.ControlDesigner"/>,
		/// or a null reference (Nothing in Visual Basic) if there is 
		/// no such control available.
		/// </summary>
        public GridGroupingControl GridControl
        {
            get
            {

                return this.Component as GridGroupingControl;
            }
        }
		#endregion

        #region Public Methods

        /// <summary>
        /// Retrieving the design time html.
        /// </summary>
        public override string GetDesignTimeHtml(DesignerRegionCollection regions)
        {
            if (this.GridControl.Parent is TableScroller)
            {
                throw new Exception("An unhandled exception has occurred - GridGroupingControl has built-in TableScroller and it cannot be placed in another Tablescroller control");
            }
            return base.GetDesignTimeHtml(regions);
        }
	
		/// <summary>
		/// Identifies the action verbs, or tasks, specific to the Web 
		/// control.
		/// </summary>
        ///
        public override DesignerActionListCollection ActionLists
		{
			get
			{
                if (this.actionList == null)
                {
                    this.actionList = base.ActionLists;
                    this.actionList.Add(new GridActionList(this.Component));
                }
                return (this.actionList);
			
            
            }
	    }

		/// <summary>
		/// Gets the persistence content of the control while designer persistence is enabled.
		/// </summary>
		/// <returns>The persistence content of the control.</returns>
		public override string GetPersistenceContent()
		{
            bool wasPersisting = DesignerPersistance.IsPersisting;
            try
            {
                DesignerPersistance.IsPersisting = true;
                return base.GetPersistenceContent();
            }
            finally
            {
                DesignerPersistance.IsPersisting = wasPersisting;
            }
        }
        /// <summary>
        /// Shows the Register directives needed by the types the control uses.
        /// </summary>
        /// <param name="defaultValues">The default values of the new component.</param>
        public override void InitializeNewComponent(IDictionary defaultValues)
        {
            string version = grid.GetType().Assembly.GetName().Version.ToString();
            string registerDirectives = string.Format("\r\n<%@ Register TagPrefix=\"ssw\" Namespace=\"Syncfusion.Web.UI.WebControls.Shared\" Assembly=\"Syncfusion.Shared.Web, Version={0}, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89\" %>\r\n<%@ Register TagPrefix=\"ssb\" Namespace=\"Syncfusion.Styles\" Assembly=\"Syncfusion.Shared.Base, Version={0}, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89\" %>\r\n<%@ Register TagPrefix=\"sgw\" Namespace=\"Syncfusion.Windows.Forms.Grid\" Assembly=\"Syncfusion.Grid.Windows, Version={0}, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89\" %>\r\n<%@ Register TagPrefix=\"sgb\" Namespace=\"Syncfusion.Grouping\" Assembly=\"Syncfusion.Grouping.Base, Version={0}, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89\"%>", version);
            MessageBox.Show("Add the following Register directives to the top of the aspx file to enable the designer reference the types in the corresponding assemblies.\r\n" + registerDirectives, "Grid.Grouping.Web Register tag information:");
            base.InitializeNewComponent(defaultValues);
        }
		/// <summary>
		/// Initializes the designer with the specified component.
		/// </summary>
		/// <param name="component">
		/// The component in which the ControlDesigner is associated with.</param>
		public override void Initialize(IComponent component) 
		{
            base.Initialize(component);
            this.grid = (GridGroupingControl)this.Component;
            this.grid.ControlDesigner = this;

            this.SetViewFlags(ViewFlags.TemplateEditing, true);

            // Support auto generating Register directive in the aspx
            // page when the control is referenced in the toolbox.
            // We did this by using the hidden service calls in VisualStudio directly via reflection.
            try
            {
                IDesignerHost host = component.Site.Container as IDesignerHost;
                IDesigner designer = host.GetDesigner(host.RootComponent);
                Type designerType = designer.GetType();
                PropertyInfo propInfo = designerType.GetProperty("RegisterDirectiveService", BindingFlags.NonPublic | BindingFlags.Instance);
                object registerService = propInfo.GetValue(designer, new object[] { });
                MethodInfo mInfo = registerService.GetType().GetMethod("Microsoft.VisualStudio.Web.WebForms.IRegisterDirectiveService.EnsureCustomControlRegisterDirective", BindingFlags.NonPublic | BindingFlags.Instance);
                if (mInfo != null)
                {
                    mInfo.Invoke(registerService, new object[] { typeof(Syncfusion.Web.UI.WebControls.Shared.SelectionMode) });
                    mInfo.Invoke(registerService, new object[] { typeof(StyleInfoBase) });
                    mInfo.Invoke(registerService, new object[] { typeof(Syncfusion.Windows.Forms.Grid.GridStyleInfo) });
                    mInfo.Invoke(registerService, new object[] { typeof(Syncfusion.Grouping.Table) });
                }
            }
            catch (Exception)
            {
                // Not showstopper, so ignore.
            }

            // subscribe to the component change service
            componentChangeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            componentChangeService.ComponentChanging += new ComponentChangingEventHandler(componentChangeService_ComponentChanging);
            componentChangeService.ComponentChanged += new ComponentChangedEventHandler(componentChangeService_ComponentChanged);
		
		}

		/// <summary>
		/// Unsubscribes from the component change service.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && componentChangeService != null)
			{
				componentChangeService.ComponentChanging -= new ComponentChangingEventHandler(componentChangeService_ComponentChanging);
				componentChangeService.ComponentChanged -= new ComponentChangedEventHandler(componentChangeService_ComponentChanged);
			}
			base.Dispose(disposing);
		}

		void componentChangeService_ComponentChanging(object sender, ComponentChangingEventArgs e)
		{
			if(e.Member != null && e.Component != null)
			{
				// get the proeprty of the component
				PropertyDescriptor pd = TypeDescriptor.GetProperties(e.Component)[e.Member.Name];
				if(pd != null)
				{
					// get the value of the property
					object propertyValue = pd.GetValue(e.Component);
	
					// rebuild the control
					ForceRefill(propertyValue);
				}
			}
		}

		void componentChangeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			if(e.Member != null && e.Component != null)
			{
				// get the property of the component
				PropertyDescriptor pd = TypeDescriptor.GetProperties(e.Component)[e.Member.Name];
				if(pd != null)
				{
					// get the value of the property
					object propertyValue = pd.GetValue(e.Component);
	
					// rebuild the control
					ForceRefill(propertyValue);
				}
			}
		}

		private void ForceRefill(object propertyValue)
		{
			if(propertyValue is IInsideCollectionEditorProperty && ((IInsideCollectionEditorProperty)propertyValue).InsideCollectionEditor)
			{
				// refill the control
				TypeDescriptor.Refresh(this.GridControl);
			}
		}

		internal object GetService(Type serviceType)
		{
			return base.GetService(serviceType);
		}

		/// <summary>
		/// Gets the collection of designer AutoFormat styles
		/// that are supported by this designer.
		/// </summary>
		public override DesignerAutoFormatCollection AutoFormats 
		{
			get
			{
				return this.GridControl.OwnAutoFormatImpl.GetDesignerAutoFormats();
			}
		}

		/// <summary>
		/// Gets the collection of templates supported by the associated control.
		/// </summary>
        public override TemplateGroupCollection TemplateGroups
		{
			get
			{
                TemplateGroupCollection collection = base.TemplateGroups;
                TemplateGroup tmpGroup;
                // Obtains collection of templates of grid control
                tmpGroup = new TemplateGroup("&Item Templates");
                tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "HeaderTemplate", this.GridControl.TableDescriptor, "HeaderTemplate"));
                tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "ItemTemplate", this.GridControl.TableDescriptor, "ItemTemplate"));
                tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "EditItemTemplate", this.GridControl.TableDescriptor, "EditItemTemplate"));
                tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "GroupItemTemplate", this.GridControl.TableDescriptor, "GroupItemTemplate"));
                tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "PreviewTemplate", this.GridControl.TableDescriptor, "PreviewTemplate"));
                tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "FooterTemplate", this.GridControl.TableDescriptor, "FooterTemplate"));
                tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "FormModeTemplate", this.GridControl.TableDescriptor, "FormModeTemplate"));
                collection.Add(tmpGroup);
                tmpGroup = null;
                
                tmpGroup = new TemplateGroup("&Control Templates");
                tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "RowBtnTemplate", this.GridControl.TableDescriptor, "RowBtnTemplate"));
                tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "ExpandBtnTemplate", this.GridControl.TableDescriptor, "ExpandBtnTemplate"));
                collection.Add(tmpGroup);
                tmpGroup = null;

                //loop all the columns and list templates for each
                GridColumnDescriptorCollection columns = this.GridControl.TableDescriptor.Columns;
                for (int i = 0; i < columns.Count; i ++)
                {
                    string templateName = string.Format("Column &{0} Templates", i);
                    tmpGroup = new TemplateGroup(templateName);
                    GridColumnDescriptor column = columns[i];
				
                    tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "HeaderTemplate", column, "HeaderTemplate"));
                    tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "ItemTemplate", column, "ItemTemplate"));
                    tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "EditItemTemplate", column, "EditItemTemplate"));
                    tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "FooterTemplate", column, "FooterTemplate"));
                    collection.Add(tmpGroup);
                }

                //loops all buttongbars ann list templates for each
                TemplateGroup tg = new TemplateGroup("Button Template (All Bars)");
                tg.AddTemplateDefinition(new TemplateDefinition(this, "ButtonTemplate", this.GridControl, "ButtonTemplate"));
                tg.AddTemplateDefinition(new TemplateDefinition(this, "GroupDropAreaTemplate", this.GridControl, "GroupDropAreaTemplate"));
                collection.Add(tg);

                int c = -1;
                foreach (ButtonBar bb in this.GridControl.ButtonBars)
                {
                    c++;
                    tmpGroup = new TemplateGroup(string.Format("ButtonBar {0} Template", c));
                    tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, "ButtonTemplate", bb, "ButtonTemplate"));
                    foreach (ButtonBarItem item in bb.BarItems)
                    {
                        tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, item.ButtonBarItemType.ToString(), bb, item.ButtonBarItemType.ToString()));
                    }
                    collection.Add(tmpGroup);
                }

                //loop all Summary Rows
                c = -1;
                foreach (GridSummaryRowDescriptor sumRow in this.GridControl.TableDescriptor.SummaryRows)
                {
                    c++;
                    tmpGroup = new TemplateGroup(string.Format("SummaryRow {0} Template", c));
                    foreach (GridSummaryColumnDescriptor sumCol in sumRow.SummaryColumns)
                    {
                        tmpGroup.AddTemplateDefinition(new TemplateDefinition(this, sumCol.Name, sumRow, sumCol.Name));
                    }
                    collection.Add(tmpGroup);
                }
                return collection;
			}
		}

		/// <summary>
		/// Notifies the workspace designer of changes.
		/// </summary>
		public void NotifyChanges()
		{
			NotifyChanges(null);
		}

		/// <summary>
		/// Notifies the workspace designer of changes.
		/// </summary>
		/// <param name="memDescriptor">Specifies the <see cref="MemberDescriptor"/>.</param>
		public void NotifyChanges(MemberDescriptor memDescriptor)
		{
			IComponentChangeService changeSvc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if(changeSvc != null)
			{
				changeSvc.OnComponentChanging(this.Component, memDescriptor);
				changeSvc.OnComponentChanged(this.Component, memDescriptor, null, null);
			}
		}
        #endregion
        #region Fields
        internal GridGroupingControl grid = null;
        #endregion


    }
}
