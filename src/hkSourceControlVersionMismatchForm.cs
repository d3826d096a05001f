/*
 * Asks, in a fixed-size topmost modal dialog, whether to sync to the latest or the selected
 * version, and returns "Latest" or "Selected". The static entry point builds a new form and shows
 * it modally in a loop. Each button handler sets DialogResult and a shared static flag before
 * closing. Closing the dialog any other way leaves the flag false, so a new form is shown.
 */
namespace LanroRen
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class hkSourceControlVersionMismatchForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Label label2;
		private Button latestButton;
		private Button selectedButton;

		/// <summary>
		/// Static, so it is shared by every instance; only the button handlers set it.
		/// </summary>
		private static bool m_closedByButton;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.label2 = new System.Windows.Forms.Label();
			this.latestButton = new System.Windows.Forms.Button();
			this.selectedButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(415, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Sync to the selected version, or sync to the most up-to-date version available?";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// latestButton
			// 
			this.latestButton.Location = new System.Drawing.Point(12, 50);
			this.latestButton.Name = "latestButton";
			this.latestButton.Size = new System.Drawing.Size(197, 23);
			this.latestButton.TabIndex = 2;
			this.latestButton.Text = "Sync to Latest Version";
			this.latestButton.UseVisualStyleBackColor = true;
			this.latestButton.Click += new System.EventHandler(this.latestButton_Click);
			// 
			// selectedButton
			// 
			this.selectedButton.Location = new System.Drawing.Point(231, 50);
			this.selectedButton.Name = "selectedButton";
			this.selectedButton.Size = new System.Drawing.Size(196, 23);
			this.selectedButton.TabIndex = 3;
			this.selectedButton.Text = "Sync to Selected Version";
			this.selectedButton.UseVisualStyleBackColor = true;
			this.selectedButton.Click += new System.EventHandler(this.selectedButton_Click);
			// 
			// hkSourceControlRevisionMismatchForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(439, 94);
			this.Controls.Add(this.selectedButton);
			this.Controls.Add(this.latestButton);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "hkSourceControlRevisionMismatchForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Selected row is not the latest version";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		public static string DoSourceControlVersionMismatchForm()
		{
            // Reset first: a true value left from an earlier call would end the loop at once.
            m_closedByButton = false;
			
            while (!m_closedByButton)
			{
                hkSourceControlVersionMismatchForm versionmismatchWindow = new hkSourceControlVersionMismatchForm();

                versionmismatchWindow.ShowDialog();

                if (m_closedByButton == true)
                {
					DialogResult result = versionmismatchWindow.DialogResult;

					// Yes comes only from latestButton, and No only from selectedButton.
					if (result == DialogResult.Yes)
                    {
						versionmismatchWindow.Dispose();
						return "Latest";
                    }
					else
                    {
						versionmismatchWindow.Dispose();
						return "Selected";
                    }
                }
				versionmismatchWindow.Dispose();
			}
			return "Error";
		}

		private hkSourceControlVersionMismatchForm()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
		}

		private void latestButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Yes;
			m_closedByButton = true;
			Close();
		}

		private void selectedButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.No;
			m_closedByButton = true;
			Close();
		}

	}
}
