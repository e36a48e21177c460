/*
 * Shows a small modal form for editing a grid column's name, mapping name and record-cell type.
 * Assigning the descriptor fills the fields, and ApplyChanges writes them back. The type list
 * holds the CellType names, and the combo's position is converted to and from the enum by number.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Designers
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	internal class EditColumnDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblMappingName;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtMappingName;
		private System.Windows.Forms.ComboBox comboType;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblName = new System.Windows.Forms.Label();
            this.lblMappingName = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtMappingName = new System.Windows.Forms.TextBox();
            this.comboType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(20, 19);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(78, 16);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Column name:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMappingName
            // 
            this.lblMappingName.Location = new System.Drawing.Point(12, 46);
            this.lblMappingName.Name = "lblMappingName";
            this.lblMappingName.Size = new System.Drawing.Size(86, 15);
            this.lblMappingName.TabIndex = 1;
            this.lblMappingName.Text = "Mapping name:";
            this.lblMappingName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(12, 73);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(86, 15);
            this.lblType.TabIndex = 2;
            this.lblType.Text = "Type:";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonOk.Location = new System.Drawing.Point(135, 107);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 20);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.Location = new System.Drawing.Point(215, 107);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 20);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(104, 16);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(163, 20);
            this.txtName.TabIndex = 0;
            // 
            // txtMappingName
            // 
            this.txtMappingName.Location = new System.Drawing.Point(104, 44);
            this.txtMappingName.Name = "txtMappingName";
            this.txtMappingName.Size = new System.Drawing.Size(163, 20);
            this.txtMappingName.TabIndex = 1;
            // 
            // comboType
            // 
            this.comboType.FormattingEnabled = true;
            this.comboType.Location = new System.Drawing.Point(104, 70);
            this.comboType.Name = "comboType";
            this.comboType.Size = new System.Drawing.Size(163, 21);
            this.comboType.TabIndex = 2;
            // 
            // EditColumnDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 134);
            this.Controls.Add(this.comboType);
            this.Controls.Add(this.txtMappingName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblMappingName);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Name = "EditColumnDialog";
            this.Text = "EditColumnDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private GridColumnDescriptor m_wrapper;
		internal GridColumnDescriptor ColumnWrapper
		{
			get
			{
				return this.m_wrapper;
			}
			set
			{
				// Only a different descriptor refills the controls; assigning the same one keeps
				// any text already typed.
				if(this.m_wrapper != value)
				{
					this.m_wrapper = value;
					this.ApplyWrapper(this.m_wrapper);
				}
			}
		}

		public EditColumnDialog(GridColumnDescriptor wrapper)
		{
			InitializeComponent();		
			// The list must be filled before the descriptor is assigned, because ApplyWrapper
			// selects an entry by index.
			this.comboType.DataSource = Enum.GetNames(typeof(CellType));
			this.ColumnWrapper = wrapper;
		}

		internal void ApplyChanges()
		{
				// The selected position is cast back to CellType, so position 2 becomes enum value
				// 2, and that value's name is stored as the cell-type string.
				this.m_wrapper.Appearance.AnyRecordFieldCell.CellType = ((CellType)this.comboType.SelectedIndex).ToString();
				this.m_wrapper.Name = this.txtName.Text;
				this.m_wrapper.MappingName = this.txtMappingName.Text;
		}

		private void ApplyWrapper(GridColumnDescriptor wrapper)
		{
				this.txtMappingName.Text = wrapper.MappingName;
				this.txtName.Text = wrapper.Name;
				// Parsing ignores case; a string that matches no CellType name makes Enum.Parse
				// throw.
				CellType ctype = (CellType)Enum.Parse(typeof(CellType),wrapper.Appearance.AnyRecordFieldCell.CellType,true);
				// The enum value is used as the list position, which matches only while CellType
				// values run 0, 1, 2 and so on without gaps.
				this.comboType.SelectedIndex = (int)ctype;
		}
	}
}
