/*
 * Shows a borderless progress window while the program starts. Each Nudge moves the bar one step
 * and repaints every child control at once, since there is not yet a message loop to paint them.
 * With Step 1 the bar is full after Maximum nudges.
 */
using System;
using System.Windows.Forms;

namespace BCracker
{
	/// <summary>
	/// The window shown while the program starts; each Nudge moves its bar one step.
	/// </summary>
	public class Splash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lTitle;
		private System.Windows.Forms.Label lLoading;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.ComponentModel.Container components = null;

		public Splash()
		{
			InitializeComponent();
		}

		public void Nudge()
		{
			// PerformStep stops at Maximum, so extra nudges leave the bar full.
			progressBar.PerformStep();
			// Before Application.Run nothing paints by itself, so each part is repainted here.
			foreach (Control c in Controls)
				c.Refresh();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lTitle = new System.Windows.Forms.Label();
			this.lLoading = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// lTitle
			// 
			this.lTitle.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lTitle.Location = new System.Drawing.Point(12, 24);
			this.lTitle.Name = "lTitle";
			this.lTitle.Size = new System.Drawing.Size(336, 40);
			this.lTitle.TabIndex = 0;
			this.lTitle.Text = "Bible Code Oracle";
			this.lTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lLoading
			// 
			this.lLoading.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lLoading.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lLoading.Location = new System.Drawing.Point(12, 72);
			this.lLoading.Name = "lLoading";
			this.lLoading.Size = new System.Drawing.Size(336, 20);
			this.lLoading.TabIndex = 1;
			this.lLoading.Text = "Loading...";
			this.lLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(24, 100);
			this.progressBar.Maximum = 17;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(312, 16);
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 2;
			// 
			// Splash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.ClientSize = new System.Drawing.Size(360, 140);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.lLoading);
			this.Controls.Add(this.lTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Splash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Bible Code Oracle";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
