// Design time (J33). Visual Studio, which hosts GridGroupingWebControlDesigner, is not here, and Mono's
// System.Web.UI.Design base classes are unimplemented (their constructors throw), so the designer itself is not
// built: the smart-tag action list (what the designer's ActionLists adds) runs on the grid, and the design-time
// HTML is the grid rendered while sited in design mode (what the designer's GetDesignTimeHtml renders).
// The editor forms need an X display (.ci/run starts Xvfb :99).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web.UI;
using System.Windows.Forms;
using Syncfusion.Web.UI.WebControls.Grid.Grouping;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Designers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Exercises the grid's design-time support with no designer host. It runs the editor form
	/// reached through the smart-tag action list, checks a type converter's standard values, and
	/// renders the grid while it is sited in design mode.
	/// </summary>
	public class DesignTimeTests
	{
		/// <summary>The site a designer host gives a control on its design surface.</summary>
		private class DesignSite : ISite
		{
			/// <summary>
			/// Reports DesignMode true but offers no container and no services, so the grid sees
			/// itself on a design surface with nothing else from a host.
			/// </summary>
			public DesignSite(IComponent component) { Component = component; }
			public IComponent Component { get; private set; }
			public IContainer Container { get { return null; } }
			public bool DesignMode { get { return true; } }
			public string Name { get; set; }
			public object GetService(Type serviceType) { return null; }
		}

		/// <summary>What the property grid hands a property's type converter: the edited object.</summary>
		private class EditContext : ITypeDescriptorContext
		{
			/// <summary>
			/// Only Instance carries anything here; there is no container, no property descriptor
			/// and no service.
			/// </summary>
			public EditContext(object instance) { Instance = instance; }
			public object Instance { get; private set; }
			public IContainer Container { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			public object GetService(Type serviceType) { return null; }
		}

		private static T Field<T>(object o, string name)
		{
			// Reads a private instance field by name so the steps can reach a form's controls. A
			// wrong name makes GetField return null, and the call then throws.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Picks "Editor form" on the grid's smart-tag panel (invoked by name, as the panel does) and plays the
		/// steps on the forms it opens, each when a form of its type is on top.
		/// </summary>
		private static void RunEditorForm(GridGroupingControl grid, params KeyValuePair<Type, Action<Form>>[] steps)
		{
			// Fails early with a clear message when no display is set, before any form is created.
			Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")), "needs an X display (Xvfb :99, DISPLAY=:99)");
			Exception error = null;
			// The forms run on their own thread, made STA below as WinForms requires, and any
			// exception is carried back through error.
			Thread ui = new Thread(() =>
			{
				try
				{
					GridActionList list = new GridActionList(grid);
					string member = null;
					// Finds the action by its display name and then invokes it by its member name,
					// as the smart-tag panel does.
					foreach (DesignerActionItem item in list.GetSortedActionItems())
						if (item is DesignerActionMethodItem && item.DisplayName == "Editor form")
							member = ((DesignerActionMethodItem)item).MemberName;
					// next indexes the step to run, and the deadline is 20 seconds from now in
					// TickCount milliseconds.
					int next = 0, deadline = Environment.TickCount + 20000;
					// pending stays true from the moment a step is queued until it starts, so a
					// later tick cannot queue another step in between.
					bool pending = false;
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
					timer.Interval = 100;
					Action<Exception> abort = e =>
					{
						timer.Stop();
						error = e;
						for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
							Application.OpenForms[i].Close();
					};
					timer.Tick += delegate
					{
						// Takes the last entry in OpenForms as the topmost form.
						Form top = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
						if (Environment.TickCount > deadline)
						{
							// The timeout message names the step reached and the form found, which
							// shows which dialog never appeared.
							abort(new TimeoutException("step " + next + " found " + top));
						}
						else if (!pending && next < steps.Length && top != null && top.GetType() == steps[next].Key)
						{
							// Run the step from the message loop, so a dialog it opens does not block this tick.
							Action<Form> act = steps[next++].Value;
							pending = true;
							top.BeginInvoke((MethodInvoker)delegate
							{
								pending = false;
								try { act(top); }
								catch (Exception e) { abort(e); }
							});
						}
					};
					timer.Start();
					// The timer's steps run while this call is under way. If it returns with steps
					// left, the editor closed too early.
					list.GetType().GetMethod(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, null);
					timer.Stop();
					if (error == null && next < steps.Length)
						error = new InvalidOperationException("the editor closed before step " + next);
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			ui.Join();
			// Rethrows on the test thread, wrapping the editor's exception so it is kept as the
			// inner exception.
			if (error != null)
				throw new Exception("editor form", error);
		}

		/// <summary>
		/// Pairs a form type with the step to run when a form of exactly that type is on top.
		/// </summary>
		private static KeyValuePair<Type, Action<Form>> On<TForm>(Action<Form> act)
		{
			return new KeyValuePair<Type, Action<Form>>(typeof(TForm), act);
		}

		private static GridGroupingControl BoundGrid()
		{
			// Bound to the People list (Name, City, Age) outside any page.
			GridGroupingControl grid = new GridGroupingControl();
			grid.ID = "Grid1";
			grid.DataSource = GridJobTests.People();
			grid.DataBind();
			return grid;
		}

		[Fact]
		public void EditorFormWritesEditedColumnsAndFilterBackToTheGrid()
		{
			GridGroupingControl grid = BoundGrid();
			// A column set added beforehand must still be there after the editor writes its
			// changes back.
			grid.TableDescriptor.ColumnSets.Add(new GridColumnSetDescriptor("Set1"));
			RunEditorForm(grid,
				On<EditorForm>(f =>
				{
					// Selects the first column (Name) and opens its edit dialog.
					Field<ListView>(f, "columnsListView").Items[0].Selected = true;
					Field<ToolStripMenuItem>(f, "editColumnToolStripMenuItem").PerformClick();
				}),
				On<EditColumnDialog>(d =>
				{
					Field<TextBox>(d, "txtName").Text = "FullName";
					// The combo box's index is taken as the CellType value, here Static.
					Field<ComboBox>(d, "comboType").SelectedIndex = (int)CellType.Static;
					Field<System.Windows.Forms.Button>(d, "buttonOk").PerformClick();
				}),
				On<EditorForm>(f =>
				{
					// The property grid shows the selected column; write as it does.
					object column = Field<PropertyGrid>(f, "pgDocking").SelectedObject;
					TypeDescriptor.GetProperties(column)["HeaderText"].SetValue(column, "Full name");
					TypeDescriptor.GetProperties(column)["Width"].SetValue(column, 180);
					// Removes the second column, City, leaving FullName and Age. The filter item
					// turns AllowFilter on, and Accept then writes every change back.
					Field<ListView>(f, "columnsListView").Items[1].Selected = true;
					Field<ToolStripMenuItem>(f, "removeColumnToolStripMenuItem").PerformClick();
					Field<ToolStripMenuItem>(f, "filterToolStripMenuItem").PerformClick();
					Field<System.Windows.Forms.Button>(f, "acceptBnt").PerformClick();
				}));

			GridTableDescriptor td = grid.TableDescriptor;
			Assert.Equal(new[] { "FullName", "Age" }, new[] { td.Columns[0].Name, td.Columns[1].Name });
			Assert.Equal("Full name", td.Columns[0].HeaderText);
			Assert.Equal(180, td.Columns[0].Width);
			Assert.Equal("Static", td.Columns[0].Appearance.AnyRecordFieldCell.CellType);
			Assert.Equal(2, td.VisibleColumns.Count);
			Assert.True(td.AllowFilter);
			Assert.Single(td.ColumnSets);
		}

		[Fact]
		public void CancelledEditorFormLeavesTheGridAsItWas()
		{
			GridGroupingControl grid = BoundGrid();
			RunEditorForm(grid,
				On<EditorForm>(f =>
				{
					Field<ListView>(f, "columnsListView").Items[0].Selected = true;
					Field<ToolStripMenuItem>(f, "editColumnToolStripMenuItem").PerformClick();
				}),
				On<EditColumnDialog>(d =>
				{
					Field<TextBox>(d, "txtName").Text = "FullName";
					Field<System.Windows.Forms.Button>(d, "buttonOk").PerformClick();
				}),
				On<EditorForm>(f => Field<System.Windows.Forms.Button>(f, "cancelBtn").PerformClick()));

			Assert.Equal("Name", grid.TableDescriptor.Columns[0].Name);
			Assert.Equal(3, grid.TableDescriptor.Columns.Count);
		}

		[Fact]
		public void SummaryColumnOffersItsSummaryPlaceholdersAndTheTableFields()
		{
			GridGroupingControl grid = BoundGrid();
			GridSummaryColumnDescriptor column = new GridSummaryColumnDescriptor("AgeSum", Syncfusion.Grouping.SummaryType.Sum, "Age", "{Sum}");
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(column);
			Func<string, string> offered = name => string.Join(",", new System.Collections.ArrayList(properties[name].Converter.GetStandardValues(new EditContext(column))).ToArray());
			// A summary column that is in no summary row has no table to list fields from, so
			// DataMember offers nothing.
			Assert.Equal("", offered("DataMember"));

			grid.TableDescriptor.SummaryRows.Add(new GridSummaryRowDescriptor("Total", new[] { column }));
			// Once the column is in a row of the grid's table, Format offers the summary
			// placeholders and DataMember offers the record plus each field.
			Assert.Equal("{Count},{Sum},{Average},{Minimum},{Maximum}", offered("Format"));
			Assert.Equal("(Record),Name,City,Age", offered("DataMember"));
		}

		[Fact]
		public void DesignTimeHtmlShowsTheGridWithItsColumns()
		{
			GridGroupingControl grid = new GridGroupingControl();
			grid.ID = "Grid1";
			grid.AutoFormat = "Office 2007 Blue";
			// Sited before the columns and data are set, so the grid renders as it would on the
			// design surface.
			grid.Site = new DesignSite(grid);
			grid.TableDescriptor.Columns.Add(new GridColumnDescriptor("Name", "Name", "Nome"));
			grid.TableDescriptor.Columns.Add(new GridColumnDescriptor("City", "City", "Cidade"));
			// The designer binds sample rows of the schema.
			DataTable sample = new DataTable();
			sample.Columns.Add("Name");
			sample.Columns.Add("City");
			// Age is in the sample data but has no column descriptor, so it must not appear among
			// the headers.
			sample.Columns.Add("Age", typeof(int));
			sample.Rows.Add("abc", "abc", 0);
			grid.DataSource = sample;
			grid.DataBind();

			StringWriter html = new StringWriter();
			grid.RenderControl(new HtmlTextWriter(html));
			string h = html.ToString();
			// The design-time output begins with a bare table and carries an inline style block
			// for the AutoFormat.
			Assert.StartsWith("<table cellpadding=\"0\" cellspacing=\"0\">", h);
			// The header texts appear rather than the field names, in descriptor order: Nome
			// before Cidade.
			Assert.True(h.IndexOf(">Nome<") > 0 && h.IndexOf(">Nome<") < h.IndexOf(">Cidade<"), h);
			Assert.DoesNotContain(">Age<", h);
			Assert.Contains("GridOffice2007BlueColumnHeaders", h);
			Assert.Contains("<style type=\"text/css\">", h);
		}
	}
}
