namespace LanroRen
{
	partial class hkSourceControlEditor
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(hkSourceControlEditor));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.undoCheckOutButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.checkOutButton = new System.Windows.Forms.Button();
			this.checkinButton = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.checkedOutByLabel = new CustomControls.hkLabel();
			this.editedByListBox = new System.Windows.Forms.ListBox();
			this.versionHistoryDataGrid = new System.Windows.Forms.DataGridView();
			this.versionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.userColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.actionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.changelistColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.syncToVersionButton = new System.Windows.Forms.Button();
			this.syncToHeadButton = new System.Windows.Forms.Button();
			this.localVersionNumber = new CustomControls.hkLabel();
			this.localVersionLabel = new CustomControls.hkLabel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.scratchPadBar = new hkScratchPadBar();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.versionHistoryDataGrid)).BeginInit();
			this.SuspendLayout();
			//
			// undoCheckOutButton
			//
			this.undoCheckOutButton.FlatAppearance.BorderSize = 0;
			this.undoCheckOutButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.undoCheckOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.undoCheckOutButton.Image = ((System.Drawing.Image)(resources.GetObject("undoCheckOutButton.Image")));
			this.undoCheckOutButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.undoCheckOutButton.Location = new System.Drawing.Point(5, 96);
			this.undoCheckOutButton.Name = "undoCheckOutButton";
			this.undoCheckOutButton.Size = new System.Drawing.Size(190, 24);
			this.undoCheckOutButton.TabIndex = 17;
			this.undoCheckOutButton.Text = "Undo Check Out";
			this.undoCheckOutButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.undoCheckOutButton, "Reverts the file, restoring the head revision from the depot.");
			this.undoCheckOutButton.UseVisualStyleBackColor = true;
			this.undoCheckOutButton.Click += new System.EventHandler(this.undoCheckOutButton_Click);
			//
			// addButton
			//
			this.addButton.FlatAppearance.BorderSize = 0;
			this.addButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.addButton.Image = ((System.Drawing.Image)(resources.GetObject("addButton.Image")));
			this.addButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.addButton.Location = new System.Drawing.Point(4, 7);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(196, 23);
			this.addButton.TabIndex = 16;
			this.addButton.Text = "Add File(s)";
			this.addButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.addButton, "Adds this file to the depot. ");
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			//
			// checkOutButton
			//
			this.checkOutButton.FlatAppearance.BorderSize = 0;
			this.checkOutButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.checkOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkOutButton.Image = ((System.Drawing.Image)(resources.GetObject("checkOutButton.Image")));
			this.checkOutButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkOutButton.Location = new System.Drawing.Point(4, 37);
			this.checkOutButton.Name = "checkOutButton";
			this.checkOutButton.Size = new System.Drawing.Size(194, 24);
			this.checkOutButton.TabIndex = 14;
			this.checkOutButton.Text = "Check Out";
			this.checkOutButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.checkOutButton, "Opens the file for editing. ");
			this.checkOutButton.UseVisualStyleBackColor = true;
			this.checkOutButton.Click += new System.EventHandler(this.checkOutButton_Click);
			//
			// checkinButton
			//
			this.checkinButton.FlatAppearance.BorderSize = 0;
			this.checkinButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.checkinButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkinButton.Image = ((System.Drawing.Image)(resources.GetObject("checkinButton.Image")));
			this.checkinButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkinButton.Location = new System.Drawing.Point(4, 66);
			this.checkinButton.Name = "checkinButton";
			this.checkinButton.Size = new System.Drawing.Size(196, 24);
			this.checkinButton.TabIndex = 13;
			this.checkinButton.Text = "Check In...";
			this.checkinButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.checkinButton, "Submits this file thus changing it in the depot. ");
			this.checkinButton.UseVisualStyleBackColor = true;
			this.checkinButton.Click += new System.EventHandler(this.checkinButton_Click);
			//
			// panel1
			//
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.scratchPadBar);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 301);
			this.panel1.TabIndex = 0;
			//
			// panel3
			//
			this.panel3.Controls.Add(this.undoCheckOutButton);
			this.panel3.Controls.Add(this.addButton);
			this.panel3.Controls.Add(this.checkedOutByLabel);
			this.panel3.Controls.Add(this.editedByListBox);
			this.panel3.Controls.Add(this.checkOutButton);
			this.panel3.Controls.Add(this.checkinButton);
			this.panel3.Controls.Add(this.versionHistoryDataGrid);
			this.panel3.Controls.Add(this.syncToVersionButton);
			this.panel3.Controls.Add(this.syncToHeadButton);
			this.panel3.Controls.Add(this.localVersionNumber);
			this.panel3.Controls.Add(this.localVersionLabel);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(2, 45);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(798, 256);
			this.panel3.TabIndex = 154;
			//
			// checkedOutByLabel
			//
			this.checkedOutByLabel.AutoSize = true;
			this.checkedOutByLabel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.checkedOutByLabel.Location = new System.Drawing.Point(6, 129);
			this.checkedOutByLabel.Name = "checkedOutByLabel";
			this.checkedOutByLabel.Padding = new System.Windows.Forms.Padding(2);
			this.checkedOutByLabel.Size = new System.Drawing.Size(92, 17);
			this.checkedOutByLabel.TabIndex = 15;
			this.checkedOutByLabel.Text = "Checked Out By:";
			//
			// editedByListBox
			//
			this.editedByListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.editedByListBox.FormattingEnabled = true;
			this.editedByListBox.IntegralHeight = false;
			this.editedByListBox.Location = new System.Drawing.Point(8, 150);
			this.editedByListBox.Name = "editedByListBox";
			this.editedByListBox.Size = new System.Drawing.Size(191, 97);
			this.editedByListBox.TabIndex = 10;
			//
			// versionHistoryDataGrid
			//
			this.versionHistoryDataGrid.AllowUserToAddRows = false;
			this.versionHistoryDataGrid.AllowUserToDeleteRows = false;
			this.versionHistoryDataGrid.AllowUserToResizeRows = false;
			this.versionHistoryDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.versionHistoryDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.versionHistoryDataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
			this.versionHistoryDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.versionHistoryDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.versionColumn,
			this.dateColumn,
			this.userColumn,
			this.actionColumn,
			this.changelistColumn,
			this.descriptionColumn});
			this.versionHistoryDataGrid.Location = new System.Drawing.Point(211, 36);
			this.versionHistoryDataGrid.MultiSelect = false;
			this.versionHistoryDataGrid.Name = "versionHistoryDataGrid";
			this.versionHistoryDataGrid.ReadOnly = true;
			this.versionHistoryDataGrid.RowHeadersVisible = false;
			this.versionHistoryDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.versionHistoryDataGrid.Size = new System.Drawing.Size(577, 211);
			this.versionHistoryDataGrid.TabIndex = 12;
			this.versionHistoryDataGrid.SelectionChanged += new System.EventHandler(this.versionHistoryDataGrid_SelectionChanged);
			//
			// versionColumn
			//
			this.versionColumn.HeaderText = "Version";
			this.versionColumn.MinimumWidth = 20;
			this.versionColumn.Name = "revisionColumn";
			this.versionColumn.ReadOnly = true;
			this.versionColumn.ToolTipText = "Version Number";
			//
			// dateColumn
			//
			this.dateColumn.HeaderText = "Date";
			this.dateColumn.MinimumWidth = 20;
			this.dateColumn.Name = "dateColumn";
			this.dateColumn.ReadOnly = true;
			this.dateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dateColumn.ToolTipText = "Date this version was submitted";
			//
			// userColumn
			//
			this.userColumn.HeaderText = "User";
			this.userColumn.MinimumWidth = 20;
			this.userColumn.Name = "userColumn";
			this.userColumn.ReadOnly = true;
			this.userColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.userColumn.ToolTipText = "User who made the submission";
			//
			// actionColumn
			//
			this.actionColumn.FillWeight = 75F;
			this.actionColumn.HeaderText = "Action";
			this.actionColumn.MinimumWidth = 20;
			this.actionColumn.Name = "actionColumn";
			this.actionColumn.ReadOnly = true;
			this.actionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.actionColumn.ToolTipText = "Action accomplished in this version";
			//
			// changelistColumn
			//
			this.changelistColumn.HeaderText = "Changelist";
			this.changelistColumn.MinimumWidth = 20;
			this.changelistColumn.Name = "changelistColumn";
			this.changelistColumn.ReadOnly = true;
			this.changelistColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.changelistColumn.ToolTipText = "Changelist this version was part of";
			//
			// descriptionColumn
			//
			this.descriptionColumn.FillWeight = 400F;
			this.descriptionColumn.HeaderText = "Description";
			this.descriptionColumn.MinimumWidth = 20;
			this.descriptionColumn.Name = "descriptionColumn";
			this.descriptionColumn.ReadOnly = true;
			this.descriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.descriptionColumn.ToolTipText = "Description of version";
			//
			// syncToVersionButton
			//
			this.syncToVersionButton.FlatAppearance.BorderSize = 0;
			this.syncToVersionButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.syncToVersionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.syncToVersionButton.Image = ((System.Drawing.Image)(resources.GetObject("syncToVersionButton.Image")));
			this.syncToVersionButton.Location = new System.Drawing.Point(342, 6);
			this.syncToVersionButton.Name = "syncToVersionButton";
			this.syncToVersionButton.Size = new System.Drawing.Size(140, 24);
			this.syncToVersionButton.TabIndex = 5;
			this.syncToVersionButton.Text = "Get Selected Version";
			this.syncToVersionButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.syncToVersionButton.UseVisualStyleBackColor = true;
			this.syncToVersionButton.Click += new System.EventHandler(this.syncToVersionButton_Click);
			//
			// syncToHeadButton
			//
			this.syncToHeadButton.FlatAppearance.BorderSize = 0;
			this.syncToHeadButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.syncToHeadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.syncToHeadButton.Image = ((System.Drawing.Image)(resources.GetObject("syncToHeadButton.Image")));
			this.syncToHeadButton.Location = new System.Drawing.Point(205, 6);
			this.syncToHeadButton.Name = "syncToHeadButton";
			this.syncToHeadButton.Size = new System.Drawing.Size(124, 24);
			this.syncToHeadButton.TabIndex = 4;
			this.syncToHeadButton.Text = "Get Latest Version";
			this.syncToHeadButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.syncToHeadButton.UseVisualStyleBackColor = true;
			this.syncToHeadButton.Click += new System.EventHandler(this.syncToHeadButton_Click);
			//
			// localVersionNumber
			//
			this.localVersionNumber.AutoSize = true;
			this.localVersionNumber.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.localVersionNumber.Location = new System.Drawing.Point(582, 10);
			this.localVersionNumber.Name = "localVersionNumber";
			this.localVersionNumber.Padding = new System.Windows.Forms.Padding(2);
			this.localVersionNumber.Size = new System.Drawing.Size(4, 17);
			this.localVersionNumber.TabIndex = 3;
			//
			// localVersionLabel
			//
			this.localVersionLabel.AutoSize = true;
			this.localVersionLabel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.localVersionLabel.Location = new System.Drawing.Point(488, 10);
			this.localVersionLabel.Name = "localVersionLabel";
			this.localVersionLabel.Padding = new System.Windows.Forms.Padding(2);
			this.localVersionLabel.Size = new System.Drawing.Size(95, 17);
			this.localVersionLabel.TabIndex = 1;
			this.localVersionLabel.Text = "* Local Version #:";
			//
			// panel2
			//
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 45);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(2, 256);
			this.panel2.TabIndex = 153;
			//
			// scratchPadBar
			//
			this.scratchPadBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.scratchPadBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.scratchPadBar.Location = new System.Drawing.Point(0, 0);
			this.scratchPadBar.Name = "scratchPadBar";
			this.scratchPadBar.Size = new System.Drawing.Size(800, 45);
			this.scratchPadBar.TabIndex = 0;
			this.scratchPadBar.TitleString = "Version Control Editor";
			//
			// hkSourceControlEditor
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(800, 288);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.Controls.Add(this.panel1);
			this.Name = "hkSourceControlEditor";
			this.Size = new System.Drawing.Size(800, 301);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.versionHistoryDataGrid)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private hkScratchPadBar scratchPadBar;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ToolTip toolTip1;
		private CustomControls.hkLabel localVersionLabel;
		private CustomControls.hkLabel localVersionNumber;
		private System.Windows.Forms.Button syncToVersionButton;
		private System.Windows.Forms.Button syncToHeadButton;
		private System.Windows.Forms.ListBox editedByListBox;
		private System.Windows.Forms.DataGridView versionHistoryDataGrid;
		private System.Windows.Forms.Button checkOutButton;
		private System.Windows.Forms.Button checkinButton;
		private CustomControls.hkLabel checkedOutByLabel;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button undoCheckOutButton;
		private System.Windows.Forms.DataGridViewTextBoxColumn dateColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn userColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn actionColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn changelistColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn versionColumn;
	}
}
