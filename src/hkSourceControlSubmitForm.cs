/*
 * The Check In dialog: lists the selected files that are opened for add or edit, takes a
 * changelist description and submits them as one changelist. The depot's refusal is shown and
 * the dialog stays open.
 */
namespace LanroRen
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Windows.Forms;

	public class hkSourceControlSubmitForm : System.Windows.Forms.Form
	{
		private Label label1;
		private ListBox filesListBox;
		private Label label2;
		private TextBox descriptionTextBox;
		private Button submitButton;
		private Button cancelButton;

		/// <summary>
		/// Holds only the nodes opened for add or edit. DoDialog sets it before showing, and the
		/// Submit handler sends exactly these.
		/// </summary>
		private List<hkSourceControlData> m_nodes;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.filesListBox = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.descriptionTextBox = new System.Windows.Forms.TextBox();
			this.submitButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(415, 18);
			this.label1.Text = "Files:";
			// 
			// filesListBox
			// 
			this.filesListBox.Location = new System.Drawing.Point(12, 30);
			this.filesListBox.Name = "filesListBox";
			this.filesListBox.Size = new System.Drawing.Size(415, 95);
			this.filesListBox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 132);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(415, 18);
			this.label2.Text = "Description:";
			// 
			// descriptionTextBox
			// 
			this.descriptionTextBox.Location = new System.Drawing.Point(12, 153);
			this.descriptionTextBox.Multiline = true;
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.Size = new System.Drawing.Size(415, 80);
			this.descriptionTextBox.TabIndex = 0;
			// 
			// submitButton
			// 
			this.submitButton.Location = new System.Drawing.Point(12, 245);
			this.submitButton.Name = "submitButton";
			this.submitButton.Size = new System.Drawing.Size(197, 23);
			this.submitButton.TabIndex = 2;
			this.submitButton.Text = "Submit";
			this.submitButton.UseVisualStyleBackColor = true;
			this.submitButton.Click += new System.EventHandler(this.submitButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(231, 245);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(196, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// hkSourceControlSubmitForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(439, 280);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.submitButton);
			this.Controls.Add(this.descriptionTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.filesListBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "hkSourceControlSubmitForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Submit Changelist";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public hkSourceControlSubmitForm()
		{
			this.InitializeComponent();
		}

		// Shows the opened files among the nodes; true when they were submitted
		public bool DoDialog(List<hkSourceControlData> nodes)
		{
			m_nodes = nodes.Where(nd => nd.OpenedForAdd || nd.OpenedForEdit).ToList();
			filesListBox.Items.AddRange(m_nodes.Select(nd => nd.ShortFileName).ToArray());
			bool submitted = ShowDialog() == DialogResult.OK;
			// The form disposes itself after its modal loop, so one instance serves one DoDialog
			// call.
			Dispose();
			return submitted;
		}

		private void submitButton_Click(object sender, System.EventArgs e)
		{
			// On a refusal, such as a blank description, DialogResult stays unset, so the modal
			// loop keeps the dialog open for another try.
			if (!hkSourceControlSystem.SubmitFiles(m_nodes, descriptionTextBox.Text))
			{
				MessageBox.Show(this, "The depot refused the submit. Enter a description and check that the files are opened.", "Submit Changelist");
				return;
			}
			// Setting OK here is the only way DoDialog returns true.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
