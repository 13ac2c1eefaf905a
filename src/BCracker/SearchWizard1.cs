/*
 * Collects words from a multi-line box, cleans each one the way the search box does, and wraps it
 * in a SearchItem whose Hebrew comes from the dictionary or from transliteration. Each Finish
 * first counts a demo attempt. When every line passes, the queue of items goes to the main
 * window's SearchMatch in the order the lines were entered, and the wizard closes. An empty box or
 * a word that is too short keeps the wizard open.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace BCracker
{
	/// <summary>
	/// Takes several words, one a line, and on Finish searches them all and matches them together.
	/// </summary>
	public class SearchWizard1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblExplain;
		private System.Windows.Forms.TextBox txtWords;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnFinish;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;
		private BCracker parent;

		public SearchWizard1(BCracker parent)
		{
			this.parent = parent;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblExplain = new System.Windows.Forms.Label();
			this.txtWords = new System.Windows.Forms.TextBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(360, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Search Wizard";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblExplain
			// 
			this.lblExplain.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblExplain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblExplain.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lblExplain.Location = new System.Drawing.Point(0, 32);
			this.lblExplain.Name = "lblExplain";
			this.lblExplain.Padding = new System.Windows.Forms.Padding(4);
			this.lblExplain.Size = new System.Drawing.Size(360, 64);
			this.lblExplain.TabIndex = 1;
			this.lblExplain.Text = "Enter the words that matter to you, one on each line: names, places, a date (for example MOSES, EGYPT). Finish searches the Torah for each word and then matches them together.";
			// 
			// txtWords
			// 
			this.txtWords.AcceptsReturn = true;
			this.txtWords.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtWords.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtWords.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtWords.Location = new System.Drawing.Point(0, 96);
			this.txtWords.Multiline = true;
			this.txtWords.Name = "txtWords";
			this.txtWords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtWords.Size = new System.Drawing.Size(360, 188);
			this.txtWords.TabIndex = 2;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.pnlButtons.Controls.Add(this.btnFinish);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 284);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(360, 40);
			this.pnlButtons.TabIndex = 3;
			// 
			// btnFinish
			// 
			this.btnFinish.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.btnFinish.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnFinish.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(49)), ((System.Byte)(59)));
			this.btnFinish.Location = new System.Drawing.Point(176, 8);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(80, 24);
			this.btnFinish.TabIndex = 0;
			this.btnFinish.Text = "Finish";
			this.btnFinish.UseVisualStyleBackColor = false;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(49)), ((System.Byte)(59)));
			this.btnCancel.Location = new System.Drawing.Point(268, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// SearchWizard1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 324);
			this.Controls.Add(this.txtWords);
			this.Controls.Add(this.lblExplain);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pnlButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchWizard1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Search Wizard";
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Counts one attempt against the demo, as Search and Match do. Every word is cleaned as
		/// the search box cleans it; one that is too short stops the whole search.
		/// </summary>
		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			Conf conf = new Conf();
			// The count is raised and stored before the check, so a refused attempt is counted
			// too.
			conf.searches++;
			if (conf.RegistrationExpired()) {
				parent.popupMessage("Demo version expired.  Please purchase.");
				parent.Purchase();
				return;
			}
			Queue queue = new Queue();
			foreach (string line in txtWords.Lines) {
				// Example: "Mount Sinai!" becomes "MOUNTSINAI". A blank line or one of punctuation
				// only becomes empty and is skipped.
				string eng = Regex.Replace(line.ToUpperInvariant(), "[^A-Z0-9]", "");
				if (eng.Length == 0) continue;
				SearchItem si = new SearchItem(eng);
				// Measured in Hebrew letters, so three or fewer are refused. The queue built so
				// far is dropped and nothing is searched.
				if (si.heb.Length <= 3) {
					parent.popupMessage("The word " + eng + " is too short of a word to search for.  Try a longer word.");
					return;
				}
				queue.Enqueue(si);
			}
			if (queue.Count == 0) {
				parent.popupMessage("Enter the words to search for, one on each line.");
				return;
			}
			parent.SearchMatch(queue);
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
