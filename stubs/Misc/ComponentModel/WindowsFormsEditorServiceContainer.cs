// Stand-in for the outside component-model library's WindowsFormsEditorServiceContainer
// (Syncfusion.ComponentModel): the service provider 001's EditorForm passes to a CollectionEditor.
// It offers IWindowsFormsEditorService, shows the editor's dialog and keeps its DialogResult, which
// EditorForm reads to see whether the user accepted.
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Syncfusion.ComponentModel
{
	/// <summary>
	/// Serves <see cref="IWindowsFormsEditorService"/> itself and hands other requests on to the
	/// provider it was created with (which may be null).
	/// </summary>
	public class WindowsFormsEditorServiceContainer : IServiceProvider, IWindowsFormsEditorService
	{
		private readonly IServiceProvider parent;
		private DialogResult dialogResult = DialogResult.None;
		private Form dropDownForm;

		public WindowsFormsEditorServiceContainer(IServiceProvider parent)
		{
			this.parent = parent;
		}

		/// <summary>The result of the last dialog shown through <see cref="ShowDialog"/>.</summary>
		public DialogResult DialogResult
		{
			get { return dialogResult; }
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(IWindowsFormsEditorService))
				return this;
			return parent != null ? parent.GetService(serviceType) : null;
		}

		public DialogResult ShowDialog(Form dialog)
		{
			dialogResult = dialog.ShowDialog();
			return dialogResult;
		}

		/// <summary>
		/// Shows <paramref name="control"/> in a small borderless window until
		/// <see cref="CloseDropDown"/> is called or the window is closed.
		/// </summary>
		public void DropDownControl(Control control)
		{
			using (Form form = new Form())
			{
				form.FormBorderStyle = FormBorderStyle.None;
				form.ShowInTaskbar = false;
				form.StartPosition = FormStartPosition.Manual;
				form.Location = Cursor.Position;
				form.ClientSize = control.Size;
				control.Dock = DockStyle.Fill;
				form.Controls.Add(control);
				form.Deactivate += delegate { form.Close(); };
				dropDownForm = form;
				try
				{
					form.ShowDialog();
				}
				finally
				{
					form.Controls.Remove(control);
					dropDownForm = null;
				}
			}
		}

		public void CloseDropDown()
		{
			if (dropDownForm != null)
				dropDownForm.Close();
		}
	}
}
