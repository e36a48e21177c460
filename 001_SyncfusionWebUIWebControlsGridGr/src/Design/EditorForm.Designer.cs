namespace Syncfusion.Web.UI.WebControls.Grid.Grouping.Design
{
    partial class EditorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorForm));
            this.hostPnl = new System.Windows.Forms.Panel();
            this.leftHostPanel = new System.Windows.Forms.Panel();
            this.columnsListView = new System.Windows.Forms.ListView();
            this.indexColumn = new System.Windows.Forms.ColumnHeader();
            this.typeColumn = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.filterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editCSBoxButton = new System.Windows.Forms.ToolStripButton();
            this.columnsLbl = new System.Windows.Forms.Label();
            this.moveDownBtn = new System.Windows.Forms.Button();
            this.moveUpBtn = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.rightHostPanel = new System.Windows.Forms.Panel();
            this.propertiesLbl = new System.Windows.Forms.Label();
            this.pgDocking = new System.Windows.Forms.PropertyGrid();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.acceptBnt = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.hostPnl.SuspendLayout();
            this.leftHostPanel.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.columnsLbl.SuspendLayout();
            this.rightHostPanel.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // hostPnl
            // 
            this.hostPnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hostPnl.Controls.Add(this.leftHostPanel);
            this.hostPnl.Controls.Add(this.splitter1);
            this.hostPnl.Controls.Add(this.rightHostPanel);
            this.hostPnl.Location = new System.Drawing.Point(16, 12);
            this.hostPnl.Name = "hostPnl";
            this.hostPnl.Size = new System.Drawing.Size(577, 334);
            this.hostPnl.TabIndex = 0;
            // 
            // leftHostPanel
            // 
            this.leftHostPanel.Controls.Add(this.columnsListView);
            this.leftHostPanel.Controls.Add(this.toolStrip1);
            this.leftHostPanel.Controls.Add(this.columnsLbl);
            this.leftHostPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftHostPanel.Location = new System.Drawing.Point(0, 0);
            this.leftHostPanel.Name = "leftHostPanel";
            this.leftHostPanel.Size = new System.Drawing.Size(365, 334);
            this.leftHostPanel.TabIndex = 1;
            // 
            // columnsListView
            // 
            this.columnsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.indexColumn,
            this.typeColumn});
            this.columnsListView.ContextMenuStrip = this.contextMenuStrip1;
            this.columnsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.columnsListView.FullRowSelect = true;
            this.columnsListView.GridLines = true;
            this.columnsListView.Location = new System.Drawing.Point(0, 45);
            this.columnsListView.MultiSelect = false;
            this.columnsListView.Name = "columnsListView";
            this.columnsListView.Size = new System.Drawing.Size(365, 289);
            this.columnsListView.TabIndex = 4;
            this.columnsListView.UseCompatibleStateImageBehavior = false;
            this.columnsListView.View = System.Windows.Forms.View.Details;
            this.columnsListView.SelectedIndexChanged += new System.EventHandler(this.columnsListView_SelectedIndexChanged);
            // 
            // indexColumn
            // 
            this.indexColumn.Text = "Index";
            this.indexColumn.Width = 50;
            // 
            // typeColumn
            // 
            this.typeColumn.Text = "Type";
            this.typeColumn.Width = 309;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addColumnToolStripMenuItem,
            this.removeColumnToolStripMenuItem,
            this.editColumnToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 70);
            // 
            // addColumnToolStripMenuItem
            // 
            this.addColumnToolStripMenuItem.Name = "addColumnToolStripMenuItem";
            this.addColumnToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.addColumnToolStripMenuItem.Text = "Add column";
            this.addColumnToolStripMenuItem.Click += new System.EventHandler(this.addColumnToolStripMenuItem_Click);
            // 
            // removeColumnToolStripMenuItem
            // 
            this.removeColumnToolStripMenuItem.Name = "removeColumnToolStripMenuItem";
            this.removeColumnToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.removeColumnToolStripMenuItem.Text = "Remove column";
            this.removeColumnToolStripMenuItem.Click += new System.EventHandler(this.removeColumnToolStripMenuItem_Click);
            // 
            // editColumnToolStripMenuItem
            // 
            this.editColumnToolStripMenuItem.Name = "editColumnToolStripMenuItem";
            this.editColumnToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.editColumnToolStripMenuItem.Text = "Edit column";
            this.editColumnToolStripMenuItem.Click += new System.EventHandler(this.editColumnToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.editCSBoxButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 20);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(365, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(64, 22);
            this.toolStripDropDownButton1.Text = "Cell Type";
            // 
            // filterToolStripMenuItem
            // 
            this.filterToolStripMenuItem.Name = "filterToolStripMenuItem";
            this.filterToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.filterToolStripMenuItem.Text = "Filter";
            this.filterToolStripMenuItem.Click += new System.EventHandler(this.filterToolStripMenuItem_Click);
            // 
            // editCSBoxButton
            // 
            this.editCSBoxButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.editCSBoxButton.Image = ((System.Drawing.Image)(resources.GetObject("editCSBoxButton.Image")));
            this.editCSBoxButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editCSBoxButton.Name = "editCSBoxButton";
            this.editCSBoxButton.Size = new System.Drawing.Size(96, 22);
            this.editCSBoxButton.Text = "Edit column spans";
            this.editCSBoxButton.Click += new System.EventHandler(this.editCSBoxButton_Click);
            // 
            // columnsLbl
            // 
            this.columnsLbl.Controls.Add(this.moveDownBtn);
            this.columnsLbl.Controls.Add(this.moveUpBtn);
            this.columnsLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.columnsLbl.Location = new System.Drawing.Point(0, 0);
            this.columnsLbl.Name = "columnsLbl";
            this.columnsLbl.Size = new System.Drawing.Size(365, 20);
            this.columnsLbl.TabIndex = 2;
            this.columnsLbl.Text = "Columns:";
            // 
            // moveDownBtn
            // 
            this.moveDownBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.moveDownBtn.Location = new System.Drawing.Point(335, 1);
            this.moveDownBtn.Name = "moveDownBtn";
            this.moveDownBtn.Size = new System.Drawing.Size(19, 19);
            this.moveDownBtn.TabIndex = 5;
            this.moveDownBtn.UseVisualStyleBackColor = true;
            this.moveDownBtn.Click += new System.EventHandler(this.moveDownBtn_Click);
            // 
            // moveUpBtn
            // 
            this.moveUpBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.moveUpBtn.Location = new System.Drawing.Point(310, 1);
            this.moveUpBtn.Name = "moveUpBtn";
            this.moveUpBtn.Size = new System.Drawing.Size(19, 19);
            this.moveUpBtn.TabIndex = 6;
            this.moveUpBtn.UseVisualStyleBackColor = true;
            this.moveUpBtn.Click += new System.EventHandler(this.moveUpBtn_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(365, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 334);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // rightHostPanel
            // 
            this.rightHostPanel.Controls.Add(this.propertiesLbl);
            this.rightHostPanel.Controls.Add(this.pgDocking);
            this.rightHostPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightHostPanel.Location = new System.Drawing.Point(368, 0);
            this.rightHostPanel.Name = "rightHostPanel";
            this.rightHostPanel.Size = new System.Drawing.Size(209, 334);
            this.rightHostPanel.TabIndex = 3;
            // 
            // propertiesLbl
            // 
            this.propertiesLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.propertiesLbl.Location = new System.Drawing.Point(0, 0);
            this.propertiesLbl.Name = "propertiesLbl";
            this.propertiesLbl.Size = new System.Drawing.Size(209, 20);
            this.propertiesLbl.TabIndex = 1;
            this.propertiesLbl.Text = "Properties:";
            // 
            // pgDocking
            // 
            this.pgDocking.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pgDocking.Location = new System.Drawing.Point(3, 23);
            this.pgDocking.Name = "pgDocking";
            this.pgDocking.Size = new System.Drawing.Size(203, 308);
            this.pgDocking.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(150, 100);
            this.splitContainer1.TabIndex = 0;
            // 
            // acceptBnt
            // 
            this.acceptBnt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.acceptBnt.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.acceptBnt.Location = new System.Drawing.Point(413, 368);
            this.acceptBnt.Name = "acceptBnt";
            this.acceptBnt.Size = new System.Drawing.Size(87, 31);
            this.acceptBnt.TabIndex = 1;
            this.acceptBnt.Text = "OK";
            this.acceptBnt.UseVisualStyleBackColor = true;
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(506, 368);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(87, 31);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // EditorForm
            // 
            this.AcceptButton = this.acceptBnt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(605, 411);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.acceptBnt);
            this.Controls.Add(this.hostPnl);
            this.MinimumSize = new System.Drawing.Size(453, 212);
            this.Name = "EditorForm";
            this.ShowInTaskbar = false;
            this.Text = "EditorForm";
            this.hostPnl.ResumeLayout(false);
            this.leftHostPanel.ResumeLayout(false);
            this.leftHostPanel.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.columnsLbl.ResumeLayout(false);
            this.rightHostPanel.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel hostPnl;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button acceptBnt;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.PropertyGrid pgDocking;
        private System.Windows.Forms.Label propertiesLbl;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Label columnsLbl;
        private System.Windows.Forms.Panel leftHostPanel;
        private System.Windows.Forms.Panel rightHostPanel;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem filterToolStripMenuItem;
        private System.Windows.Forms.ListView columnsListView;
        private System.Windows.Forms.ColumnHeader indexColumn;
        private System.Windows.Forms.ColumnHeader typeColumn;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton editCSBoxButton;
        private System.Windows.Forms.Button moveDownBtn;
        private System.Windows.Forms.Button moveUpBtn;
    }
}
