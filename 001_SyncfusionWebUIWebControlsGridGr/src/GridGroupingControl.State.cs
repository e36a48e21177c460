/*
 * Saves and restores the grid's state across postbacks and callbacks, and hooks the control into
 * the page lifecycle. SaveViewState first writes the data source and lookup lists to view state or
 * session, as DataSourceCachingMode selects. It then builds a five-slot array: base state,
 * look-and-feel XML, engine schema XML, options bitmask and row state. LoadViewState reads the
 * slots back in the same order and rebinds data between the schema and the options, so row
 * expansion, current row and selection are applied to records that exist again. Client-side
 * changes arrive as request parameters named RenderID plus a suffix and are applied during
 * loading. OnInit restores DataSourceID and DataMember from posted fields, and OnLoad checks them
 * against the values that RenderContents registered.
 */
#pragma warning disable 1634, 1691
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	#region Using
    using System;
    using System.IO;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Reflection;
    using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;    

using Syncfusion.Grouping;

    using Syncfusion.Windows.Forms.Grid;

    using System.Web.UI.WebControls;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Collections;
    using Syncfusion.Web.UI.WebControls.Grid.Grouping.Common;
    using Syncfusion.Web.UI.WebControls.Shared.Common;
    using System.Globalization;

    using Syncfusion.Web.UI.WebControls.Shared;

    using System.Web.UI.WebControls.WebParts;

    using Syncfusion.Web.UI.WebControls.Shared.Design;
    #endregion


	/// <summary>
	///	This control renders a Web equivalent of SyncFusion's Windows Forms GridGroupingControl.
	/// </summary>
    public partial class GridGroupingControl : CallbackDataBoundControl, Syncfusion.Web.UI.WebControls.Shared.Common.IAutoFormat, IPagingContainer, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor, ITableEventsTarget
	{
        #region Properties
        
        /// <summary>
        /// Indicates object table.
        /// </summary>
        [Browsable(false)]
        public System.Web.UI.WebControls.Table TopLevelTable
        {
            get{ return topLevelTable;}
        }

        #endregion

        #region State save
        /// <summary>
        /// Restores row state from the array that LoadViewState passes from slot 4. Slot 0 holds
        /// the expansion state, slot 1 a boxed bool edit flag and slot 2 the saved selected
        /// records. After these, the selection changes that the client posted in the request are
        /// applied on top.
        /// </summary>
        private void LoadRowStates(object incomingRowStates)
        {

            // The cast gives null for anything that is not an object array, and the length guard
            // covers only slot 0.
            object[] rowStates = incomingRowStates as object[];

            if (rowStates != null && rowStates.Length > 0)
            {
                SetExpandedState(rowStates[0]);
            }

            LoadCurrentRow();

            // This runs after LoadCurrentRow, so BeginEdit acts on the current element that was
            // just restored.
            if ((bool)rowStates[1])
            {
                CurrentTable.BeginEdit();
            }

            if (rowStates[2] != null)
            {
                // Slot 2 is an object array, which is wrapped in an ArrayList for
                // LoadSelectedRecords.
                object[] records = rowStates[2] as object[];
                ArrayList al = new ArrayList(records);
                LoadSelectedRecords(al);
            }

            // Client selection changes are skipped while editing. Once SelectedRows is present,
            // UnSelectedRows is read directly, so the client must post both fields together.
            if (!IsEditing && (Page.Request.Params[RenderID + "SelectedRows"] != null))
            {
                string selectedRows = Page.Request.Params[RenderID + "SelectedRows"].ToString();
                string[] arrSelectedRows = null;

                // An empty value gives no list at all rather than a single empty id.
                if (selectedRows != "")
                {
                    arrSelectedRows = selectedRows.Split(';');
                }

                string unSelectedRows = Page.Request.Params[RenderID + "UnSelectedRows"].ToString();
                string[] arrUnSelectedRows = null;
                // "*" means clear every selection. Any other non-empty value is a
                // semicolon-separated list of element ids, so "a;b" gives two ids.
                if (unSelectedRows != "" && unSelectedRows != "*")
                {
                    arrUnSelectedRows = unSelectedRows.Split(';');
                }

                if (arrUnSelectedRows != null)
                {
                    foreach (string strRowSelInfo in arrUnSelectedRows)
                    {
                        // Ids that resolve to nothing, or to an element other than a Record, are
                        // ignored.
                        Record theRec = Utils.GetTableElement(strRowSelInfo, Table) as Record;

                        if (theRec != null)
                        {
                            theRec.SetSelected(false);
                        }
                    }
                }
                else if (unSelectedRows == "*")
                {
                    // Unselection runs before selection, so an id found in both lists ends up
                    // selected. After "*" clears everything, the selected list is applied again.
                    ClearAllSelectedRecords();
                }

                if (arrSelectedRows != null)
                {
                    foreach (string strRowSelInfo in arrSelectedRows)
                    {
                        Record theRec = Utils.GetTableElement(strRowSelInfo, Table) as Record;

                        if (theRec != null)
                        {
                            theRec.SetSelected(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The posted value is a comma-separated list of entries. Each entry is colon-separated,
        /// with the column name at index 1 and an action at index 2; index 0 is not read. Only
        /// entries whose action is "added" are handled, and they remove that column from
        /// VisibleColumns, so "x:Price:added" removes Price.
        /// </summary>
        private void LoadHiddenColumnStates()
        {
            string strState = Page.Request.Params[RenderID + "HiddenColState"];
            if (strState != null && strState != "")
            {
                string[] stateChanges = strState.Split(',');

                foreach (string state in stateChanges)
                {
                    // Empty entries, such as those left by a trailing comma, are skipped.
                    if (state != "")
                    {
                        string[] columnstate = state.Split(':');
                        // Count is taken before the loop. The loop breaks right after the single
                        // removal, so the shrunken collection is never indexed with the old count.
                        int count = TableDescriptor.VisibleColumns.Count;
                        if (columnstate[2] == "added")
                            for (int column = 0; column < count; column++)
                            {                                
                                if (TableDescriptor.VisibleColumns[column].Name == columnstate[1])
                                {
                                    string columnname = TableDescriptor.VisibleColumns[column].Name;
                                    if (!TableDescriptor.VisibleColumns.Contains(columnname)) break;
                                    TableDescriptor.VisibleColumns.Remove(columnname);
                                    break;
                                }
                            }                        
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the posted CurrentRow id against Table and makes that element current. An
        /// absent, empty or unresolvable id leaves the current element as it was. LoadRowStates
        /// calls this, and so does OnLoad when nothing is current yet.
        /// </summary>
        private void LoadCurrentRow()
        {
            string strCurrentRow = Page.Request.Params[RenderID + "CurrentRow"];

            if (strCurrentRow != null && strCurrentRow != "")
            {
                object element = Utils.GetTableElement(Page.Request.Params[RenderID + "CurrentRow"].ToString(), Table);

                if (element != null)
                {
                    SetCurrentElement(element as Element);                    
                }
            }
        }

        /// <summary>
        /// Clears the selection of the main table and of each table in its RelatedTables
        /// collection.
        /// </summary>
        private void ClearAllSelectedRecords()
        {
            Table.SelectedRecords.Clear();

            foreach (GridTable gt in Table.RelatedTables)
            {
                gt.SelectedRecords.Clear();
            }
        }

        /// <summary>
        /// Walks the tree from TopLevelGroup into an expanded list and a collapsed list, then
        /// stores only the shorter one. Slot 0 true means the listed ids are expanded and
        /// everything else is collapsed; false means the reverse. With 3 expanded and 10 collapsed,
        /// the result is {true, 3 ids}. With 10 and 3 it is {false, 3 ids}. A tie stores the
        /// expanded list. SetExpandedState reads this layout back.
        /// </summary>
        private object GetExpandedState()
        {
            object[] returnValue = new object[2];

            ArrayList expandedList = new ArrayList();
            ArrayList collapsedList = new ArrayList();

            GetExpandedStateOfElement(Table.TopLevelGroup, expandedList, collapsedList, 1);

            if (expandedList.Count <= collapsedList.Count)
            {
                returnValue[0] = true;
                returnValue[1] = GetElementIdsList(expandedList);
            }
            else
            {
                returnValue[0] = false;
                returnValue[1] = GetElementIdsList(collapsedList);
            }

            return returnValue;
        }

        /// <summary>
        /// An expanded group is recorded only when it is collapsible, while a collapsed group is
        /// always recorded. The walk descends only into expanded groups: into their child groups
        /// when they have any, otherwise into their records. A record is recorded only when it has
        /// nested tables, and the walk enters those tables only when the record is expanded.
        /// </summary>
        private void GetExpandedStateOfElement(object element, ArrayList expandedList, ArrayList collapsedList, int recursionLevel)
        {
            if (element is Group)
            {
                Group aGroup = element as Group;

                if (aGroup.IsExpanded)
                {
                    if (aGroup.IsCollapsible)
                    {
                        expandedList.Add(aGroup);
                    }                    
                }
                else
                {
                    collapsedList.Add(aGroup);
                }

                if (aGroup.IsExpanded)
                {
                    if (aGroup.Groups.Count > 0)
                    {
                        foreach (Group childGroup in aGroup.Groups)
                        {
                            GetExpandedStateOfElement(childGroup, expandedList, collapsedList, recursionLevel + 1);
                        }
                    }
                    else
                    {
                        foreach (Record r in aGroup.Records)
                        {
                            GetExpandedStateOfElement(r, expandedList, collapsedList, recursionLevel + 1);
                        }
                    }
                }
            }

            if (element is Record)
            {
                Record aRecord = element as Record;

                if (aRecord.NestedTables.Count > 0)
                {
                    if (aRecord.IsExpanded)
                    {
                        expandedList.Add(aRecord);
                    }
                    else
                    {
                        collapsedList.Add(aRecord);
                    }                    

                    if (aRecord.IsExpanded)
                    {
                        foreach (NestedTable nt in aRecord.NestedTables)
                        {
                            if (nt.ChildTable != null)
                            {
                                // The parent's FilteredChildTable is pointed at this child for the
                                // duration of the walk and then set back to its previous value, so
                                // the parent ends up unchanged.
                                ChildTable previousFilteredChildTable = nt.ChildTable.ParentTable.FilteredChildTable;
                                nt.ChildTable.ParentTable.FilteredChildTable = nt.ChildTable;
                                GetExpandedStateOfElement(nt.ChildTable, expandedList, collapsedList, recursionLevel + 1);
                                nt.ChildTable.ParentTable.FilteredChildTable = previousFilteredChildTable;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First resets every group and record to the opposite of slot 0: collapse all when it is
        /// true, expand all when it is false. Then it sets each listed element to the slot 0 value.
        /// This restores exactly the state that GetExpandedState recorded. Arrays whose length is
        /// not 2 are ignored.
        /// </summary>
        private void SetExpandedState(object incomingExpandedState)
        {
            object[] expandedState = incomingExpandedState as object[];

            if (expandedState != null && expandedState.Length == 2)
            {
                bool areAllExpanded = (bool)expandedState[0];

                if (areAllExpanded)
                {
                    ((Group)Table.TopLevelGroup).CollapseAllGroups(false);
                    ((Group)Table.TopLevelGroup).CollapseAllRecords(false);
                }
                else
                {
                    ((Group)Table.TopLevelGroup).ExpandAllGroups(false);
                    ((Group)Table.TopLevelGroup).ExpandAllRecords(false);
                }


                object[] expandedElementIds = expandedState[1] as object[];
                // Each stored id is cast to string and resolved against CurrentTable. Ids that no
                // longer match an element are skipped.
                foreach (string strTableElementId in expandedElementIds)
                {
                    object element = Utils.GetTableElementFromKey(strTableElementId, CurrentTable);

                    if (element != null)
                    {
                        if (element is Group)
                        {
                            ((Group)element).IsExpanded = areAllExpanded;
                        }
                        else if (element is Record)
                        {
                            ((Record)element).IsExpanded = areAllExpanded;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each element to its key with GetTableElementKey and keeps the list order. An empty
        /// list gives an empty array.
        /// </summary>
        private object GetElementIdsList(ArrayList elementList)
        {
            object[] returnValue = new object[elementList.Count];

            int listIndex = -1;
            foreach (object o in elementList)
            {
                listIndex++;
                returnValue[listIndex] = Utils.GetTableElementKey(o);
            }

            return returnValue;
        }

        /// <summary>
        /// Packs every public property of options into a bitmask, with bit i set when property i,
        /// in GetProperties order, is true. Each property must be a bool, or the unboxing throws.
        /// With properties A, B and C where A and C are true, the state is 1 + 4 = 5. The scheme
        /// assumes fewer than 64 properties.
        /// </summary>
        private long SaveOptionsState(object options)
        {
            long state = 0;

            System.Reflection.PropertyInfo[] piArr = options.GetType().GetProperties();
            for (int i = 0; i < piArr.Length; i++)
            {
                bool enabled = (bool)piArr[i].GetValue(options, null);
                if (enabled)
                {
                    state += ((long)Math.Pow(2, i));
                }
            }

            return state;            
        }

        /// <summary>
        /// Reverses SaveOptionsState: property i becomes true exactly when bit i is set, so 5 gives
        /// A true, B false and C true. Every property is written, so each needs a setter. Both
        /// methods rely on GetProperties returning the same order.
        /// </summary>
        private void LoadOptionsState(object options, long state)
        {
            System.Reflection.PropertyInfo[] piArr = options.GetType().GetProperties();
            for (int i = 0; i < piArr.Length; i++)
            {
                piArr[i].SetValue(options, (state & ((long)Math.Pow(2, i))) != 0, null);
            }
        }

        #region IStateManager interface implemented methods

        /// <summary>
        /// Loads the previously saved state for the GridGroupingControl.
        /// </summary>
        /// <param name="savedState">A previously saved state of the GridGroupingControl.</param>
        public void LoadState(Object savedState)
        {
            // Goes through LoadViewState, so the LoadingViewState guard applies here too.
            LoadViewState(savedState);
        }

        /// <summary>
        /// Provides access to the state management mechanism used by the GridGroupingControl.
        /// </summary>
        /// <param name="savedState">An Object containing the state of the page to restore.</param>
        protected override void LoadViewState(object savedState)
        {
            // When the flag is off, only the base state is loaded and the custom slot layout is
            // not read.
            if (!LoadingViewState)
            {
                 base.LoadViewState(savedState);
                return;
            }

            // The engine must be initialized before any slot is applied, because the later steps
            // write into Engine.SourceListSet and the engine schema.
            EnsureEngineInit();
            
            // The slot layout matches SaveViewState: 0 base state, 1 look and feel, 2 schema, 3
            // options, 4 rows.
            if (savedState != null && savedState is object[])
            {
                object[] savedStates = (object[])savedState;

                // Let the base class handle its own state.
                base.LoadViewState(savedStates[0]);

                // For loading SourceListSet
                LoadSourceListSet();

				// for loading DataSource
				LoadDataSource();

				if (savedStates[1] != null)
				{
					// Slot 1 is null when EnableViewStateForLookAndFeel was off at save time, and
					// then nothing is applied.
					string lookState = savedStates[1] as string;
					if (lookState != "DummyValue") // ie. not initialized.
					{
						StringReader sr = new StringReader(lookState);
						GridGroupingLookAndFeel look = GridGroupingLookAndFeel.CreateFromXml(sr);
						look.ApplyTo(this);
					}
				}

                if (savedStates[2] != null)
                {
                    // Slot 2 holds the engine XML that WriteXmlSchema produced, and it is null
                    // when EnableViewStateForSchema was off.
                    string schemaXml = savedStates[2] as string;
                    if (schemaXml != "DummyValue") // ie. not initialized.
                    {
                        StringReader sr = new StringReader(schemaXml);                        
                        XmlTextReader xtr = new XmlTextReader(sr);
                        // A null resolver stops the reader from resolving external resources
                        // referenced in the schema XML.
                        xtr.XmlResolver = null;
                        ApplyXmlSchema(xtr);
                    }
                }

                bool bCanPage = this.GetData().CanPage;
                

                // Data is rebound when nothing is cached or the data view can page. Options and
                // row state are applied afterwards, because row state finds elements by their
                // keys.
                if(DataSourceCachingMode == DataSourceCachingMode.None || bCanPage)
				{
					DataBind();						
				}

				if (savedStates[3] != null)
				{					
					LoadAllOptionsState(savedStates[3]);
				}

				if (savedStates[4] != null)
				{					
					LoadRowStates(savedStates[4]);
				}

                // Hidden-column changes from the request are applied after rebinding, once the
                // column descriptors are in place.
                LoadHiddenColumnStates();

				//This should always be set, to enable the grid to regenerate the columns and rows.
				m_bIsInitializing = false;
			}
		}

        /// <summary>
        /// Restores the lookup lists that SaveSourceListSet wrote, as rows of name and list pairs.
        /// DataTables are added back through their DefaultView, and other values as IList. In any
        /// mode other than ViewState or Session the array stays empty and nothing is added.
        /// </summary>
        private void LoadSourceListSet()
        {
            object[,] aryTables = new object[0,0];
            
            switch (DataSourceCachingMode)
            {
                case DataSourceCachingMode.ViewState:
                    SourceListSet.TableSource = (Hashtable)ViewState["SLTableSource"];
                    string strSourcelistset = ViewState["SourceListSet"] as string;
                    // A result that is not an object[,] falls back to the empty array.
                    aryTables = DataSourceSerializer.Deserialize(strSourcelistset, DataSourceType.Other) as object[,] ?? aryTables;
                    break;

                case DataSourceCachingMode.Session:
                    SourceListSet.TableSource = (Hashtable)Page.Session[ClientID + "SLTableSource"];
                    aryTables = Page.Session[ClientID + "SourceListSet"] as object[,] ?? aryTables;
                    break;
            }

            for (int i = 0; i < aryTables.GetLength(0); i++)
            {
                if (aryTables[i, 1] is System.Data.DataTable)
                {
                    DataView dv = ((System.Data.DataTable)aryTables[i, 1]).DefaultView;                    
                    Engine.SourceListSet.Add(new SourceListSetEntry(aryTables[i, 0] as string, dv));
                }
                else
                {
                    Engine.SourceListSet.Add(new SourceListSetEntry(aryTables[i, 0] as string, aryTables[i, 1] as System.Collections.IList));
                }
            }
        }

		/// <summary>
		/// Reverses SaveDataSource. It deserializes the stored string using the stored
		/// DataSourceType, registers the result with the engine when it is an IList, and then
		/// assigns DataSource. In other modes DataSource is left alone.
		/// </summary>
		private void LoadDataSource()
		{
			switch (DataSourceCachingMode)
			{
				case DataSourceCachingMode.ViewState:

					string strDataSource = ViewState["DataSource"] as string;

					if (strDataSource != null)
					{
						object oDataSource =  DataSourceSerializer.Deserialize(strDataSource, (DataSourceType) ViewState["DataSourceType"]);
                        
                        if (oDataSource is IList)
                        {
                            Engine.SourceListSet.Add(oDataSource as IList);
                        }                        

						DataSource = oDataSource;						
					}

					break;

				case DataSourceCachingMode.Session:
					if (Page.Session[ClientID + "DataSource"] != null)
					{										
						// A session entry that is not a string is skipped, leaving DataSource
						// unchanged.
						strDataSource = Page.Session[ClientID + "DataSource"] as string;
						if (strDataSource != null)
						{
							object oDataSource =  DataSourceSerializer.Deserialize(strDataSource, (DataSourceType) Page.Session[ClientID + "DataSourceType"]);

                            if (oDataSource is IList)
                            {
                                Engine.SourceListSet.Add(oDataSource as IList);
                            }

                            DataSource = oDataSource;
                                                        
						}
					}

                    break;
			}
		}
        #endregion

        #endregion

        #region implementation
        /// <summary>
        /// Checks text typed into a cell against the style's validation rule and then tries to
        /// apply it to the cell. Numbers are parsed with NumberStyles.Any and the cell culture's
        /// number format. With Minimum 0 and Maximum 10, "12" parses to 12 and fails the maximum
        /// check, so errorMessage gets the rule's ErrorMessage and the result is false.
        /// </summary>
        internal bool ValidateChangedText(GridStyleInfo style, string sText, ref string errorMessage, GridColumnDescriptor gcd)
        {
            bool returnValue = true;

            GridTableCellStyleInfo frozen = new GridTableCellStyleInfo(new GridTableCellViewStyleInfoIdentity((GridTableCellStyleInfo)style, (GridTableCellStyleInfoIdentity)style.Identity));
            
            GridCellValidateValueInfo vv = frozen.ReadOnlyValidateValue;
            if (vv != null)
            {
                double dTestValue = double.NaN;
                bool bNumber = false;
                // Empty text leaves dTestValue as NaN, so the range checks below are skipped. If
                // NumberRequired is set, empty text fails here instead.
                if (sText.Length > 0)
                    bNumber = double.TryParse(sText, System.Globalization.NumberStyles.Any, frozen.GetCulture(true).NumberFormat, out dTestValue);

                if (vv.NumberRequired && !bNumber)
                {
                    errorMessage = sText + " is not a valid number.";
                    return false;
                }

                if (!GridUtil.IsNotValidNumber(vv.Minimum)
                    && !GridUtil.IsNotValidNumber(dTestValue)
                    && dTestValue < vv.Minimum)
                    returnValue = false;

                // The maximum check runs only when the minimum check passed.
                if (returnValue
                    && !GridUtil.IsNotValidNumber(vv.Maximum)
                    && !GridUtil.IsNotValidNumber(dTestValue)
                    && dTestValue > vv.Maximum)
                    returnValue = false;

                if (!returnValue)
                {
                    errorMessage = vv.ErrorMessage;
                    return false;
                }
            }

            // Catching is suspended so that a conversion failure inside ApplyFormattedText reaches
            // the catch block below. Both paths resume catching afterwards.
            Syncfusion.Windows.Forms.ExceptionManager.SuspendCatchExceptions();
            try
            {
                frozen.ApplyFormattedText(sText);
                Syncfusion.Windows.Forms.ExceptionManager.ResumeCatchExceptions();
            }
            catch (System.Exception ex)
            {
                Syncfusion.Windows.Forms.ExceptionManager.ResumeCatchExceptions();
                // RaiseExceptionCatched decides whether the exception is rethrown or the failure
                // is reported. When CellValueType is null, errorMessage is left unchanged and the
                // method still returns false.
                if (!Syncfusion.Windows.Forms.ExceptionManager.RaiseExceptionCatched(this, ex))
                    throw ex;
                System.Type type = frozen.CellValueType;
                if (type != null)
                    errorMessage = String.Format("{0} is not a valid value for {1}, it has to be of type {2}.", sText, gcd.HeaderText, type.Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies an XML formatted look and feel object to the GridGroupingControl.
        /// </summary>
        /// <param name="xr">The XmlReader instance to use to read the XML.</param>
        public void ApplyXmlLookAndFeel(XmlReader xr)
        {
            // LoadViewState uses the same CreateFromXml and ApplyTo path for slot 1, reading from
            // a string.
            GridGroupingLookAndFeel look = GridGroupingLookAndFeel.CreateFromXml(xr);
            look.ApplyTo(this);
        }

        /// <summary>
        /// Writes out the current look and feel of the GridGroupingControl in XML format.
        /// </summary>
        /// <param name="xw">The XmlWriter instance to which the XML will be written.</param>
        public void WriteXmlLookAndFeel(XmlWriter xw)
        {
            // Captures the current settings and writes them as XML. SaveViewState stores this
            // output in slot 1.
            GridGroupingLookAndFeel look = new GridGroupingLookAndFeel();            
            look.InitializeFrom(this);
            look.WriteXml(xw);
        }

		// Summary:
		//		Writes out the current schema of the control in XML format.
		// Arguments:
		//		xtw - The XmlTextWriter instance to which the XML will be written.		
		public void WriteXmlSchema(XmlTextWriter xtw)
		{
			// The serializer is created once, for the engine's runtime type, and is shared with
			// ApplyXmlSchema.
			if (xmlSerializer == null)
			{
				xmlSerializer = new XmlSerializer(engine.GetType());
            }

			xmlSerializer.Serialize(xtw, this.Engine);
		}

		// Summary:
		//		Applies an XML formatted schema object to the control.
        // Arguments:
        //		xr - The XmlReader instance to use to read the XML.
        public void ApplyXmlSchema(XmlReader xr)
		{
			if (xmlSerializer == null)
			{
				xmlSerializer = new XmlSerializer(engine.GetType());
			}

			// The deserialized engine is copied into the existing one with InitializeFrom instead
			// of replacing it, so objects holding the current engine keep working with it.
			GridEngine gridEngine = xmlSerializer.Deserialize(xr) as GridEngine;

            this.engine.InitializeFrom(gridEngine);
		}
        #endregion

        #region State Save

        /// <summary>
        /// Returns an object representing the current state of the GridGroupingControl state.
        /// </summary>
        /// <returns>An Object representing the current state of the GridGroupingControl.</returns>
        public object SaveState()
        {
            // Goes through SaveViewState, so the SavingViewState guard applies.
            return SaveViewState();
        }

        /// <summary>
        /// Gets an Object representing the current state of the GridGroupingControl.
        /// </summary>
        /// <returns>An Object representing the current state of the GridGroupingControl.</returns>
        protected override object SaveViewState()
        {
            // When the flag is off, only the base state is returned and the five-slot array is not
            // built.
            if (!SavingViewState)
            {
                return base.SaveViewState();                
            }            

			// The data source and lookup lists are saved first. In ViewState mode they are written
			// into ViewState entries, which must exist before base.SaveViewState runs so that they
			// end up in slot 0.
			SaveDataSource();

            // Save SourceListSet
            SaveSourceListSet();

            object[] stateArray = new object[5];
            // Let the base class do it's saving.
            stateArray[0] = base.SaveViewState();

            if (EnableViewStateForLookAndFeel)
            {
                // Save look and feel to viewstate.
                using (System.IO.StringWriter sw = new System.IO.StringWriter())
                {
                    // The XML writer is disposed before sw.ToString is called, so all of its
                    // output has been flushed into the string.
                    using (XmlTextWriter xw = new XmlTextWriter(sw))
                    {
                        WriteXmlLookAndFeel(xw);
                    }
                    stateArray[1] = sw.ToString();
                }                
            }

            if (EnableViewStateForSchema)
            {
                // Save grid schema to viewstate.
                using (System.IO.StringWriter sw = new System.IO.StringWriter())
                {
                    using(XmlTextWriter xw = new XmlTextWriter(sw))
                    {
                        WriteXmlSchema(xw);
                    }
                    stateArray[2] = sw.ToString();
                }
            }

            //Save Options
            stateArray[3] = SaveAllOptionsState();

            // Slot 4 is the array that LoadRowStates reads.
            stateArray[4] = SaveRowStates();

            return stateArray;                
        }
        
        /// <summary>
        /// Saves only the lookup lists, meaning entries not named after the bound data. The table
        /// names of a DataTable or DataSet source are excluded; for any other source, entries named
        /// string.Empty are excluded. Two lookup entries give a 2×2 array of names and lists.
        /// </summary>
        private void SaveSourceListSet()
        {
            ArrayList dataSourceTableNames = new ArrayList();

            if (DataSource is System.Data.DataTable)
            {                
                System.Data.DataTable dataTable = DataSource as System.Data.DataTable;
                dataSourceTableNames.Add(dataTable.TableName);
            }
            else if (DataSource is System.Data.DataSet)
            {                
                System.Data.DataSet dataSet = DataSource as System.Data.DataSet;

                foreach (System.Data.DataTable dataTable in dataSet.Tables)
                {
                    dataSourceTableNames.Add(dataTable.TableName);
                }
            }
            else
            {
                dataSourceTableNames.Add(string.Empty);
            }

            Hashtable sourceListSet = new Hashtable();
            foreach (SourceListSetEntry entry in Engine.SourceListSet)
            {
                if (!dataSourceTableNames.Contains(entry.Name))
                {
                    // Hashtable.Add throws on a duplicate key, so entry names must be unique.
                    sourceListSet.Add(entry.Name, entry.List);
                }  
            }

            // Save LookUpTables
            object[,] aryTables = new object[sourceListSet.Count, 2];
            {
                int i = 0;
                foreach (DictionaryEntry entry in sourceListSet)
                {
                    aryTables[i, 0] = entry.Key.ToString();

                    if (entry.Value is System.Data.DataView)
                    {
                        // DataViews are stored as DataTables so they can be serialized, and
                        // LoadSourceListSet turns them back into views through DefaultView.
                        aryTables[i, 1] = Syncfusion.Web.UI.WebControls.Grid.Grouping.Common.Utils.ConvertDataViewToDataTable((DataView)entry.Value);
                    }
                    else
                    {
                        aryTables[i, 1] = entry.Value;
                    }

                    i++;
                }
            }

            string strSourcelistset;
            // ViewState mode stores a serialized string, while Session mode stores the array
            // itself under ClientID-prefixed keys. Both modes also keep SourceListSet.TableSource.
            // Any other mode stores nothing.
            switch (DataSourceCachingMode)
            {
                case DataSourceCachingMode.ViewState:
                    DataSourceType dstype;
                    strSourcelistset = DataSourceSerializer.Serialize(aryTables, out dstype) as string;
                    ViewState["SourceListSet"] = strSourcelistset;

                    ViewState["SLTableSource"] = SourceListSet.TableSource;
                    break;

                case DataSourceCachingMode.Session:
                    Page.Session[ClientID + "SourceListSet"] = aryTables;

                    Page.Session[ClientID + "SLTableSource"] = SourceListSet.TableSource;
                    break;
            }            
        }

		/// <summary>
		/// In ViewState mode a null DataSource writes null to "DataSource", so LoadDataSource later
		/// skips it. In Session mode a null DataSource leaves any earlier session entries as they
		/// are.
		/// </summary>
		private void SaveDataSource()
		{
            string strDataSource = null;
            DataSourceType dstype;

            switch (DataSourceCachingMode)
			{
				case DataSourceCachingMode.ViewState:
					
					
					if (DataSource != null)
					{
                        strDataSource = DataSourceSerializer.Serialize(DataSource, out dstype) as string;
                        ViewState["DataSourceType"] = dstype;                        
					}

					ViewState["DataSource"] = strDataSource;					

					break;

				case DataSourceCachingMode.Session:
					if (DataSource != null)
					{
                        strDataSource = DataSourceSerializer.Serialize(DataSource, out dstype) as string;
                        Page.Session[ClientID + "DataSourceType"] = dstype;
                        Page.Session[ClientID + "DataSource"] = strDataSource;
					}
					break;
			}

		}

		/// <summary>
		/// Builds a three-slot array, which LoadAllOptionsState requires. Only slot 0 is filled,
		/// with the options bitmask, and only when the options field is set.
		/// </summary>
		private object SaveAllOptionsState()
		{
			object[] allOptions = new object[3];

			if (options != null)
			{				
				allOptions[0] = SaveOptionsState(options);
			}
			
			return allOptions;	
		}

		private void LoadAllOptionsState(object allOptions)
		{
			if (allOptions is object[])
			{
				object[] optionsCollection = allOptions as object[];

				// A length other than 3 throws. Slot 0 is applied only when it is a boxed long.
				if (optionsCollection.Length != 3)
				{
					throw new ArgumentException("Problem loading options state on postback.");
				}

				if (optionsCollection[0] != null && optionsCollection[0] is long)
				{
					LoadOptionsState(Options, (long)optionsCollection[0]);
				}				
			}
		}
		
		/// <summary>
		/// Rebuilds base styles from the StateBag data that SaveBaseStyles produced. Each key
		/// becomes a base style name and each value its style store. Styles are added to BaseStyles
		/// as they are read, and a null state adds nothing.
		/// </summary>
		private void LoadBaseStyles(object state)
		{
			if (state != null)
			{
				Syncfusion.Windows.Forms.Grid.GridStyleInfoStore infoStore;
				System.Web.UI.StateBag myStateBag = new System.Web.UI.StateBag();
				((System.Web.UI.IStateManager)myStateBag).LoadViewState(state);

				foreach (string key in myStateBag.Keys)
				{
					infoStore = myStateBag[key] as Syncfusion.Windows.Forms.Grid.GridStyleInfoStore;
					GridTableBaseStyle baseStyle = new GridTableBaseStyle(key);
					baseStyle.StyleInfo = new GridTableCellStyleInfo(infoStore);
					BaseStyles.Add(baseStyle);
				}
			}
		}

		/// <summary>
		/// Tracking is switched on before the entries are assigned so that each entry is marked
		/// dirty and included in SaveViewState's output. An empty BaseStyles collection gives null.
		/// </summary>
		private object SaveBaseStyles()
		{
			if (BaseStyles.Count > 0)
			{
				System.Web.UI.StateBag sbBaseStyles = new System.Web.UI.StateBag();
				((System.Web.UI.IStateManager)sbBaseStyles).TrackViewState();

				foreach(GridTableBaseStyle bs in BaseStyles)
				{
					sbBaseStyles[bs.Name] = bs.StyleInfo.Store;
				}

				return ((System.Web.UI.IStateManager)sbBaseStyles).SaveViewState();
			}

			return null;
		}

        #endregion

        #region Control rendering
		/// <summary>
		/// Template commands go to OnTemplateCommand and stop bubbling by returning true. Any other
		/// event keeps bubbling.
		/// </summary>
		protected override bool OnBubbleEvent(object source, EventArgs e)
		{
			if(e is TemplateCommandEventArgs)
			{
				TemplateCommandEventArgs ctec = e as TemplateCommandEventArgs;
				OnTemplateCommand(ctec);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Rejects two unsupported setups before base initialization: a TableScroller parent, and
		/// ViewState caching while view state is disabled. Child controls are built outside design
		/// time. DataSourceID and DataMember are restored from posted fields early enough for later
		/// binding to use them.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			if(Parent is TableScroller)
				throw new Exception("An unhandled exception has occurred - GridGroupingControl has built-in TableScroller and it cannot be placed in another Tablescroller control");

			if(!EnableViewState && DataSourceCachingMode == DataSourceCachingMode.ViewState)
				throw new Exception("If You want to store data from original data source into ViewState, please set EnableViewState property of GridGroupingControl to 'true'.");

			base.OnInit(e);

            if (!DesignTime)
            {
                EnsureChildControls();
            }

			
            if (Page != null && this.Page.Application != null)
            {
                // Get back the DataSourceID from hidden field (OnLoad checks that it is the one rendered)
                object dsid = this.Page.Request.Params[RenderID + "DataSourceID"];

                if (dsid != null)
                {
                    this.DataSourceID = dsid.ToString();
                }

                // Get back the DataMember from hidden field
                object dm = this.Page.Request.Params[RenderID + "DataMember"];
                if (dm != null)
                {
                    this.DataMember = dm.ToString();
                }
            }
		}

		protected override void OnLoad(EventArgs e)
		{
			// Each posted DataSourceID or DataMember must match a value registered in
			// RenderContents of the previous response, or ValidateEvent throws.
			ggwrmWebResourceManager = new GroupingGridWebResourceManager(this);
			// The DataSourceID and DataMember taken from the hidden fields in OnInit must be the ones rendered
			foreach (string field in new string[] { "DataSourceID", "DataMember" })
				if (Page.Request.Params[RenderID + field] != null)
					Page.ClientScript.ValidateEvent(RenderID + field, Page.Request.Params[RenderID + field]);
			// If useralready specified but forgot to turn to true
			if (TableDescriptor.AllowFilter &&!this.DesignMode && !TopLevelGroupOptions.ShowFilterBarTextCell)
			{
				// A filter dialog window is created when filtering is allowed without the filter
				// bar text cell. A context menu is added when that cell is shown.
				CreateFilterDialogWindow();
			}

			if(TopLevelGroupOptions.ShowFilterBarTextCell && !this.DesignMode)
			{
				AddContextMenu();

			}

			// With view state off, postback data comes from the session cache or from a fresh bind
			// through base.DataBind.
			if (!EnableViewState && Page.IsPostBack)
			{

				switch (DataSourceCachingMode)
				{
					case DataSourceCachingMode.Session:
						LoadSourceListSet();
						// Get back the original datasource (and if was DataSet restore the relationships)
						LoadDataSource();
						break;
					case DataSourceCachingMode.None:
						base.DataBind(); //fire the original datasource 
						break;
					default:
						break;
				}
				if(CurrentTable.CurrentElement!=null)
					this.m_bIsInitializing=false;
			}




			// If no element is current yet, the current row is restored from the request, and
			// initialization is marked finished either way.
			if (CurrentTable.CurrentElement == null)
			{
				LoadCurrentRow();
				this.m_bIsInitializing = false;
			}


            if (this.Page.IsPostBack || this.Page.IsCallback)
            {
			    // engine with the data source (Actually after PerformDataBinding has been raised)
			    // Ex: assume in the postback, you have on load event and inside that create an object with DataBind
			    // now assume in the ViewState the datasource of the control is changed by the data source of object in
			    // onload event. Therefore control throw an exception for the conflict happend for the two different datasource.
			    if (DataSource != null)
			    {				
				    CreateControlHierarchy();
			    }            
            }

			if (DataSourceID!=string.Empty || DataSource!=null)
			{
				// On the first request EnsureDataBound triggers binding, while postbacks rely on
				// the restores above.
				if (!Page.IsPostBack)
				{
					EnsureDataBound();
				}
				base.OnLoad (e);	
            }
			else
				base.OnLoad(e);

			//Ensure that the engine is initialized
			EnsureEngineInit();

            // Column widths are applied last, after the engine is initialized.
            DoColumnsResizing();
		}

        /// <summary>
        /// Works out the total row count for the pager. Without on-demand paging, the count is the
        /// top group's filtered records when nothing is grouped, and GetGroupCount otherwise. With
        /// on-demand paging, the handler supplies TotalRowCount, a value of 0 or below becomes 0,
        /// and the group count is added when grouped.
        /// </summary>
        private void SetPagingContainers()
        {
            IPagingContainer container = this as IPagingContainer;
            int totalRecordCount = 0;

            if (!container.IsPagingOnDemand)
            {
                if (TableDescriptor.GroupedColumns.Count == 0)
                {
                    totalRecordCount = ((Group)Table.TopLevelGroup).FilteredRecords.Count;
                }
                else
                {
                    totalRecordCount = GetGroupCount();
                }
            }
            else
            {
                GridPagerOnDemandTotalRowCountArgs countArgs = new GridPagerOnDemandTotalRowCountArgs();
                OnPagingContainerDemandTotalRowCountAvailable(countArgs);

                totalRecordCount = (countArgs.TotalRowCount > 0) ? countArgs.TotalRowCount : 0;

                if (TableDescriptor.GroupedColumns.Count > 0)
                {
                    //Record count is added with group count in order to count the groups.
                    totalRecordCount = totalRecordCount + GetGroupCount();                    
                }
            }         
            
            // The event is raised only when _isAlreadyPaged is false.
            if (!_isAlreadyPaged)
                OnPagingContainerTotalRowCountAvailable(new GridPagerEventArgs(container.StartRowIndex, container.MaximumRows, totalRecordCount));
        }

        /// <summary>
        /// Counts one row for each top-level group, plus that group's filtered records when it is
        /// expanded. An expanded group of 4 and a collapsed group of 2 give 5 + 1 = 6. Without
        /// PassThroughGroupingResult, groups with no filtered records are not counted. Nested group
        /// levels are not walked.
        /// </summary>
        private int GetGroupCount()
        {
            int iCount = 0;            
            Group topLevelGroup = Table.TopLevelGroup as Group;

            if (topLevelGroup.ParentTable.PassThroughGroupingResult != null)
            {
                foreach (Group tgGroup in topLevelGroup.Groups) // Get Groups Count
                {
                    if (tgGroup.IsExpanded)
                        iCount = iCount + tgGroup.GetFilteredRecordCount() + 1;
                    else
                        iCount++;
                }                
            }
            else
            {
                foreach (Group tgGroup in topLevelGroup.Groups) // Get Groups Count
                {
                    if (tgGroup.GetFilteredRecordCount() > 0 && !tgGroup.IsExpanded)
                        iCount++;
                    else if (tgGroup.GetFilteredRecordCount() > 0 && tgGroup.IsExpanded)
                        iCount = iCount + tgGroup.GetFilteredRecordCount() + 1;
                }
            }            
            return iCount;
        }

        private void CreateFilterDialogWindow()
        {
            // The dialog's ID is derived from this.ID. It survives asynchronous postbacks and has
            // view state disabled.
            Window filterDialog = new Window();

            filterDialog.Source = "javascript:''";
            filterDialog.ID = this.ID + "_FilterDialog";
            filterDialog.Title = "Filter Condition Dialog";

            filterDialog.PersistDuringAsyncPostBack = true;
            filterDialog.AutoFormat = "WindowsXP Silver";

            filterDialog.EnableViewState= false;
            Controls.Add(filterDialog);
        }

		/// <summary>
		/// The posted value alternates names and widths separated by semicolons, and each pair is
		/// applied with ResizeColumn. "Name;120;Price;80" resizes two columns. Empty entries are
		/// dropped, so a trailing semicolon is harmless, but the entries must come in pairs.
		/// </summary>
		private void DoColumnsResizing()
		{
			string sResizedColumns = Page.Request.Params[RenderID + "ResizedColumns"];

			if(sResizedColumns != null)
			{

                string[] sResizedColumnsArray = sResizedColumns.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries); //name ; width

                for (int i = 0; i < sResizedColumnsArray.Length; i += 2)
                {
                    this.ResizeColumn(sResizedColumnsArray[i], sResizedColumnsArray[i + 1]);
                }
			}
       }


        #endregion

         /// <summary>
         /// For an XmlDataSource, the data source control itself becomes DataSource instead of the
         /// enumerated data. Otherwise null data is assigned only when m_bRequiresBindToNull is
         /// set, so a null result keeps the current DataSource.
         /// </summary>
         protected override void PerformDataBinding(IEnumerable data)
        {
		    IDataSource dataSource = this.GetDataSource();

			if (dataSource is XmlDataSource)
			{
			    this.DataSource = dataSource;
			    return;
			}
			
            if (data != null || this.m_bRequiresBindToNull)
            {   
                this.DataSource = data;
            }
        }

        #region Rendering Child Controls

        /// <summary>
        /// Creates handlers for the grid.
        /// </summary>
        /// <param name="writer">The Output parameter.</param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Each render outside the designer writes the hidden fields and registers DataSourceID
            // and DataMember, which lets OnLoad validate them on the next postback.
            if (!InDesigner)
            {
                CreateHiddenControls(writer);
                Page.ClientScript.RegisterForEventValidation(RenderID + "DataSourceID", DataSourceID);
                Page.ClientScript.RegisterForEventValidation(RenderID + "DataMember", DataMember);
            }

            base.RenderContents(writer);
        }

        #endregion
        protected override HtmlTextWriterTag TagKey
        {
            // The control's outer element is a div.
            get { return System.Web.UI.HtmlTextWriterTag.Div; }
        }

        #region Internal property
        internal JScriptSerializer Scripter
        {
            get
            {
                // The serializer is created on first use and reused after that.
                if (scripter == null)
                    scripter = new JScriptSerializer();
                return scripter;
            }
        }

        #endregion
    }
}
#pragma warning restore 1634, 1691
