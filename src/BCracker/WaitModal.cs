using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace BCracker
{
	/// <summary>
	/// Runs a search or a match on its worker thread, shows its progress and closes when it is
	/// done or cancelled. The worker thread only records hits and progress; a timer shows them.
	/// </summary>
	public class WaitModal : System.Windows.Forms.Form
	{
		public BCracker parent;
		private System.Windows.Forms.Label lWord;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label lCount;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Timer timer;
		private System.ComponentModel.IContainer components;

		private Queue qSearches;
		private SearchItem[] pivots;
		private bool automatch;
		private Match match;
		private List<Hit> hits = new List<Hit>();
		private int matches;
		private volatile Hit current;
		private volatile bool closed;
		private StringBuilder messages = new StringBuilder();

		public WaitModal(BCracker parent, SearchItem si) : this(parent, new Queue(new SearchItem[] { si }), false)
		{
		}

		public WaitModal(BCracker parent, Queue qSearches) : this(parent, qSearches, false)
		{
		}

		/// <summary>
		/// Searches the queued words, then auto-matches them when automatch is true.
		/// </summary>
		public WaitModal(BCracker parent, Queue qSearches, bool automatch) : this(parent, new SearchItem[qSearches.Count], automatch)
		{
			this.qSearches = qSearches;
			qSearches.CopyTo(pivots, 0);
		}

		/// <summary>
		/// Matches the pivots' hits, or auto-matches them against all stored hits.
		/// </summary>
		public WaitModal(BCracker parent, SearchItem[] pivots, bool automatch)
		{
			this.parent = parent;
			this.pivots = pivots;
			this.automatch = automatch;
			InitializeComponent();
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
			this.components = new System.ComponentModel.Container();
			this.lWord = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.lCount = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lWord
			// 
			this.lWord.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lWord.Dock = System.Windows.Forms.DockStyle.Top;
			this.lWord.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lWord.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.lWord.Location = new System.Drawing.Point(0, 0);
			this.lWord.Name = "lWord";
			this.lWord.Size = new System.Drawing.Size(320, 32);
			this.lWord.TabIndex = 0;
			this.lWord.Text = "Please wait...";
			this.lWord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 42);
			this.progressBar.Maximum = 1000;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(296, 20);
			this.progressBar.TabIndex = 1;
			// 
			// lCount
			// 
			this.lCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lCount.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.lCount.Location = new System.Drawing.Point(12, 74);
			this.lCount.Name = "lCount";
			this.lCount.Size = new System.Drawing.Size(200, 20);
			this.lCount.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.Location = new System.Drawing.Point(228, 70);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// WaitModal
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 118);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lCount);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.lWord);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "WaitModal";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Bible Code Oracle";
			this.Shown += new System.EventHandler(this.WaitModal_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WaitModal_FormClosed);
			this.ResumeLayout(false);

		}
		#endregion

		private void WaitModal_Shown(object sender, System.EventArgs e)
		{
			timer.Start();
			if (qSearches == null) {
				StartMatch();
				return;
			}
			parent.ctlSearch.search.searchEvent += new SearchDelegate(searchHandler);
			// Search dequeues what it is given, so it gets a copy and the caller keeps its queue.
			parent.ctlSearch.Find(new Queue(qSearches));
		}

		private void StartMatch()
		{
			match = new Match(this);
			if (automatch)
				match.automatch(pivots);
			else
				match.match(pivots);
		}

		/// <summary>
		/// Called on the search or match thread. Hits and progress are only recorded here; the
		/// few events that change the dialog's state go to Report on the dialog's thread.
		/// </summary>
		public void searchHandler(SearchStatus status, Hit hit, Match match)
		{
			switch (status) {
				case SearchStatus.Start:
					break;
				case SearchStatus.Hit:
					lock (hits) hits.Add(hit);
					break;
				case SearchStatus.Match:
					matches++;
					break;
				case SearchStatus.Searching:
				case SearchStatus.MatchSearching:
					current = hit;
					break;
				default:
					// The dialog may close between the test and the call.
					try {
						if (!closed) BeginInvoke(new SearchDelegate(Report), status, hit, match);
					}
					catch (InvalidOperationException) {
					}
					break;
			}
		}

		private void Report(SearchStatus status, Hit hit, Match match)
		{
			if (closed) return;
			switch (status) {
				case SearchStatus.NotFound:
					messages.Append("The word " + hit.word + " was not found.  ");
					break;
				case SearchStatus.TooManyMatches:
					messages.Append("The word " + hit.word + " has too many hits: its search stopped at 100,000.  ");
					break;
				case SearchStatus.MatchNotFound:
					messages.Append("The word " + hit.word + " matched nothing.  ");
					break;
				case SearchStatus.Done:
					parent.ctlSearch.search.searchEvent -= new SearchDelegate(searchHandler);
					current = null;
					lWord.Text = "Saving " + hits.Count + " hits...";
					lWord.Refresh();
					new Conf().AddHits(hits);
					parent.ctlSearch.AddHits(hits);
					ShowMessages();
					if (automatch)
						StartMatch();
					else
						Close();
					break;
				case SearchStatus.MatchDone:
					ShowMessages();
					Close();
					break;
			}
		}

		private void ShowMessages()
		{
			if (messages.Length > 0) parent.popupMessage(messages.ToString().Trim());
			messages.Length = 0;
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			Hit hit = current;
			if (hit != null) {
				lWord.Text = (match == null ? "Searching " : "Matching ") + hit.word + "  " + Trans.HebToUni(hit.heb);
				progressBar.Value = (int)(hit.offset * progressBar.Maximum / Search.matrixSize);
			}
			if (match == null)
				lock (hits) lCount.Text = hits.Count + " hits found";
			else
				lCount.Text = matches + " matches found";
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Stops the worker thread, which does nothing once it has finished, and leaves Search's
		/// event so the next search does not call this dialog. After a search the matcher list is
		/// reloaded, also when cancelled: Search has already removed the word's old hits.
		/// </summary>
		private void WaitModal_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			closed = true;
			timer.Stop();
			parent.ctlSearch.search.searchEvent -= new SearchDelegate(searchHandler);
			if (match != null)
				match.Kill();
			else
				parent.ctlSearch.Kill();
			if (qSearches != null)
				parent.LoadMatcherList();
		}
	}
}
