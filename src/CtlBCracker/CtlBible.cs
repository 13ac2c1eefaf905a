/*
 * A WinForms control that fills a combo box with the book names from the OldBibleVerse or
 * NewBibleVerse table and shows verses as bold-tagged markup in a FormatLabelControl. updateBook
 * runs at construction and whenever VerseListener switches tables, and it loads the books and the
 * first book's verses. Choosing a book shows all of that book's verses. Retrieve shows one verse,
 * falling back to the nearest lower chapter and verse that exist. Each handler builds its own
 * Verse DataAdapter and closes every reader before the next query.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;
using System.Diagnostics;
using Compona.Windows.Forms;
using BCracker;

namespace CtlBCracker
{
	public class CtlBible : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panel1;		
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbBooks;
		private System.Windows.Forms.Label lblBook;
		private System.Windows.Forms.Button btnRetrieve;
		private System.Windows.Forms.TextBox txtChapter;
		private System.Windows.Forms.TextBox txtVerse;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private Compona.Windows.Forms.FormatLabelControl rtReader;
		private System.Windows.Forms.ErrorProvider errChapter;
		private System.Windows.Forms.ErrorProvider errVerse;
		private System.Windows.Forms.ErrorProvider errBook;
		/// <summary>
		/// "old" selects the OldBibleVerse table; any other value selects NewBibleVerse.
		/// </summary>
		private string Bible = "old";
		public CtlBible()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// updateBook queries the database here, so creating the control can already show the
			// update message.
			this.Dock = DockStyle.Fill;
			updateBook();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Switches tables, then reloads the books and verses for the new one.
		/// </summary>
		public void VerseListener(string bible){
			Bible = bible;
			updateBook();
		}
		/// <summary>
		/// Any exception, including one from Items[0] when the table has no books, ends up in the
		/// catch. Setting SelectedIndex at the end fires cbBooks_SelectedIndexChanged, which
		/// queries the first book's verses again.
		/// </summary>
		private void updateBook(){

			DataAdapter da = new DataAdapter(DataAdapterType.Verse);
			string sql = "";
			
			try{
				if(Bible.Equals("old")){
					sql = "Select Distinct Book from OldBibleVerse";
					OleDbDataReader dr = da.ExecuteQuery(sql);
					cbBooks.Items.Clear();
					while(dr.Read()){
						cbBooks.Items.Add(dr.GetString(0));
					}
					dr.Close();
					// Each reader is closed before the connection, and the next ExecuteQuery
					// reopens it.
					da.CloseConnection();

					sql = "Select Chapter,VerseNo,Verse from OldBibleVerse where Book=?";
					dr = da.ExecuteQuery(sql, cbBooks.Items[0].ToString());
					StringBuilder sb = new StringBuilder();
					while(dr.Read()){
						// Each verse becomes bold "chapter : verse" followed by its text and two
						// line breaks.
						sb.Append("<b>" + dr.GetInt32(0) + " : " + dr.GetInt32(1) + " </b>" + dr.GetString(2) + "<br><br>");
					}
					rtReader.Text = sb.ToString();
					dr.Close();
					da.CloseConnection();
				}
				else{
					// Ordering by BookSeqNo lists the new books in sequence; DISTINCT applies to
					// the pair of columns.
					sql = "Select Distinct BookSeqNo,Book from NewBibleVerse order by BookSeqNo";
					OleDbDataReader dr = da.ExecuteQuery(sql);
					cbBooks.Items.Clear();
					while(dr.Read()){
						cbBooks.Items.Add(dr.GetString(1));
					}
					dr.Close();
					da.CloseConnection();

					sql = "Select Chapter,VerseNo,Verse from NewBibleVerse where Book=?";
					dr = da.ExecuteQuery(sql, cbBooks.Items[0].ToString());
					StringBuilder sb = new StringBuilder();
					while(dr.Read()){
						sb.Append("<b>" + dr.GetInt32(0) + " : " + dr.GetInt32(1) + " </b>" + dr.GetString(2) + "<br><br>");
					}
					rtReader.Text = sb.ToString();
					dr.Close();
					da.CloseConnection();
				}
			}
			catch(Exception ex){
				// Any failure here, including a missing Jet provider, is printed and then shows
				// the message.
				Console.WriteLine(ex);
				FixJetDriver();
			}
			// Runs after the catch too, so books that loaded before a failure still get selected.
			if (cbBooks.Items.Count > 0)
				cbBooks.SelectedIndex = 0;
		}

		/// <summary>
		/// Process.Start opens the support page with the system's default handler.
		/// </summary>
		private void FixJetDriver(){
			System.Windows.Forms.MessageBox.Show("Please update your operating system.");
			System.Diagnostics.Process.Start("http://support.microsoft.com/default.aspx?kbid=239114");
		}
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnRetrieve = new System.Windows.Forms.Button();
			this.txtVerse = new System.Windows.Forms.TextBox();
			this.txtChapter = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblBook = new System.Windows.Forms.Label();
			this.cbBooks = new System.Windows.Forms.ComboBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.rtReader = new Compona.Windows.Forms.FormatLabelControl();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.errChapter = new System.Windows.Forms.ErrorProvider();
			this.errVerse = new System.Windows.Forms.ErrorProvider();
			this.errBook = new System.Windows.Forms.ErrorProvider();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(56)), ((System.Byte)(97)), ((System.Byte)(117)));
			this.panel1.Controls.Add(this.btnRetrieve);
			this.panel1.Controls.Add(this.txtVerse);
			this.panel1.Controls.Add(this.txtChapter);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.lblBook);
			this.panel1.Controls.Add(this.cbBooks);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(616, 96);
			this.panel1.TabIndex = 1;
			// 
			// btnRetrieve
			// 
			this.btnRetrieve.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.btnRetrieve.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRetrieve.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(49)), ((System.Byte)(59)));
			this.btnRetrieve.Location = new System.Drawing.Point(360, 64);
			this.btnRetrieve.Name = "btnRetrieve";
			this.btnRetrieve.Size = new System.Drawing.Size(104, 23);
			this.btnRetrieve.TabIndex = 5;
			this.btnRetrieve.Text = "Retrieve Verse";
			this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
			// 
			// txtVerse
			// 
			this.txtVerse.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtVerse.Location = new System.Drawing.Point(264, 56);
			this.txtVerse.Name = "txtVerse";
			this.txtVerse.Size = new System.Drawing.Size(40, 30);
			this.txtVerse.TabIndex = 4;
			this.txtVerse.Text = "1";
			this.txtVerse.Validating += new System.ComponentModel.CancelEventHandler(this.txtVerse_Validating);
			// 
			// txtChapter
			// 
			this.txtChapter.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtChapter.Location = new System.Drawing.Point(184, 56);
			this.txtChapter.Name = "txtChapter";
			this.txtChapter.Size = new System.Drawing.Size(40, 30);
			this.txtChapter.TabIndex = 3;
			this.txtChapter.Text = "1";
			this.txtChapter.Validating += new System.ComponentModel.CancelEventHandler(this.txtChapter_Validating);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(16, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 32);
			this.label2.TabIndex = 2;
			this.label2.Text = "Please enter the Chapter and Verse Number";
			// 
			// lblBook
			// 
			this.lblBook.BackColor = System.Drawing.Color.Transparent;
			this.lblBook.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBook.ForeColor = System.Drawing.Color.White;
			this.lblBook.Location = new System.Drawing.Point(16, 8);
			this.lblBook.Name = "lblBook";
			this.lblBook.Size = new System.Drawing.Size(136, 23);
			this.lblBook.TabIndex = 1;
			this.lblBook.Text = "Please select a Book";
			// 
			// cbBooks
			// 
			this.cbBooks.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbBooks.Location = new System.Drawing.Point(184, 8);
			this.cbBooks.Name = "cbBooks";
			this.cbBooks.Size = new System.Drawing.Size(416, 21);
			this.cbBooks.TabIndex = 0;
			this.cbBooks.Text = "Select a Book ...";
			this.cbBooks.Validating += new System.ComponentModel.CancelEventHandler(this.cbBooks_Validating);
			this.cbBooks.SelectedIndexChanged += new System.EventHandler(this.cbBooks_SelectedIndexChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.rtReader);
			this.panel2.Controls.Add(this.splitter1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 96);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(616, 448);
			this.panel2.TabIndex = 2;
			// 
			// rtReader
			// 
			this.rtReader.AutoSizeHorizontal = false;
			this.rtReader.AutoSizeVertical = false;
			this.rtReader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(220)), ((System.Byte)(235)));
			this.rtReader.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(49)), ((System.Byte)(59)));
			this.rtReader.BorderStyle = Compona.Windows.Forms.BorderStyle.None;
			this.rtReader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtReader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtReader.ImageList = null;
			this.rtReader.Link_Color = System.Drawing.Color.Blue;
			this.rtReader.Link_Color_Hover = System.Drawing.Color.Blue;
			this.rtReader.Link_UnderLine = false;
			this.rtReader.Link_UnderLine_Hover = true;
			this.rtReader.Location = new System.Drawing.Point(0, 8);
			this.rtReader.Name = "rtReader";
			this.rtReader.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.rtReader.Size = new System.Drawing.Size(616, 440);
			this.rtReader.TabIndex = 1;
			this.rtReader.Text = "format <b>label</b>";
			this.rtReader.WordWrap = true;
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(37)), ((System.Byte)(131)), ((System.Byte)(176)));
			this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(616, 8);
			this.splitter1.TabIndex = 0;
			this.splitter1.TabStop = false;
			// 
			// errChapter
			// 
			this.errChapter.ContainerControl = this;
			// 
			// errVerse
			// 
			this.errVerse.ContainerControl = this;
			// 
			// errBook
			// 
			this.errBook.ContainerControl = this;
			// 
			// CtlBible
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "CtlBible";
			this.Size = new System.Drawing.Size(616, 544);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void rtReader_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Index -1, as after Items.Clear, shows nothing new.
		/// </summary>
		private void cbBooks_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbBooks.SelectedIndex >= 0){
				DataAdapter da = new DataAdapter(DataAdapterType.Verse);
				if(Bible.Equals("old")){
					string query = "Select Chapter,VerseNo,Verse from OldBibleVerse where Book=?";
					OleDbDataReader dr = da.ExecuteQuery(query, cbBooks.SelectedItem.ToString());
					StringBuilder sb = new StringBuilder();
					while(dr.Read()){
						sb.Append("<b>" + dr.GetInt32(0) + " : " + dr.GetInt32(1) + " </b>" + dr.GetString(2) + "<br><br>");
					}
					rtReader.Text = sb.ToString();
					dr.Close();
					da.CloseConnection();
				}
				else{
					string query = "Select Chapter,VerseNo,Verse from NewBibleVerse where Book=?";
					OleDbDataReader dr = da.ExecuteQuery(query, cbBooks.SelectedItem.ToString());
					StringBuilder sb = new StringBuilder();
					while(dr.Read()){
						sb.Append("<b>" + dr.GetInt32(0) + " : " + dr.GetInt32(1) + " </b>" + dr.GetString(2) + "<br><br>");
					}
					rtReader.Text = sb.ToString();
					dr.Close();
					da.CloseConnection();
				}
			}
		}

		private void btnRetrieve_Click(object sender, System.EventArgs e)
		{
			// With no book chosen there is nothing to read; cbBooks_Validating marks the box.
			if(cbBooks.SelectedItem == null) return;
			// Two lookups. The first finds the largest existing chapter not above the entered one,
			// and chapterNo stays 1 if there is none. The second finds the largest verse not above
			// the entered one in that chapter. Chapter 60 in a 50-chapter book gives 50, and verse
			// 0 matches no row, leaving the text empty.
			DataAdapter da = new DataAdapter(DataAdapterType.Verse);
			if(Bible.Equals("old")){
				// int.Parse throws on non-numeric text. The book name is bound twice by position,
				// first for the outer query and then for the subquery.
				string query = "SELECT Distinct Chapter from OldBibleVerse where Book=? and Chapter=(Select Max(Chapter) from OldBibleVerse where Book=? and Chapter<=" + int.Parse(txtChapter.Text) + ")" ;
				int chapterNo = 1;
				OleDbDataReader dr = da.ExecuteQuery(query, cbBooks.SelectedItem.ToString(), cbBooks.SelectedItem.ToString());
				if(dr.Read()){
					chapterNo = dr.GetInt32(0);
				}
				// The next ExecuteQuery closes and reopens the connection itself, so only the
				// reader is closed here.
				dr.Close();

				query = "Select Chapter,VerseNo,Verse from OldBibleVerse where Book=? and Chapter=" + chapterNo  + " and VerseNo=(Select Max(VerseNo) from OldBibleVerse where Book=? and Chapter=" + chapterNo + " and VerseNo<=" + int.Parse(txtVerse.Text) + ")" ;
				dr = da.ExecuteQuery(query, cbBooks.SelectedItem.ToString(), cbBooks.SelectedItem.ToString());
				StringBuilder sb = new StringBuilder();
				while(dr.Read()){
					sb.Append("<b>" + dr.GetInt32(0) + " : " + dr.GetInt32(1) + "</b> " + dr.GetString(2) + "<br>");
				}
				rtReader.Text = sb.ToString();
				dr.Close();
				da.CloseConnection();
			}
			else{
				string query = "SELECT Distinct Chapter from NewBibleVerse where Book=? and Chapter=(Select Max(Chapter) from NewBibleVerse where Book=? and Chapter<=" + int.Parse(txtChapter.Text) + ")" ;
				int chapterNo = 1;
				OleDbDataReader dr = da.ExecuteQuery(query, cbBooks.SelectedItem.ToString(), cbBooks.SelectedItem.ToString());
				if(dr.Read()){
					chapterNo = dr.GetInt32(0);
				}
				dr.Close();

				query = "Select Chapter,VerseNo,Verse from NewBibleVerse where Book=? and Chapter=" + chapterNo  + " and VerseNo=(Select Max(VerseNo) from NewBibleVerse where Book=? and Chapter=" + chapterNo + " and VerseNo<=" + int.Parse(txtVerse.Text) + ")" ;
				dr = da.ExecuteQuery(query, cbBooks.SelectedItem.ToString(), cbBooks.SelectedItem.ToString());
				StringBuilder sb = new StringBuilder();
				while(dr.Read()){
					sb.Append("<b>" + dr.GetInt32(0) + " : " + dr.GetInt32(1) + " </b> " + dr.GetString(2) + "<br>");
				}
				rtReader.Text = sb.ToString();
				dr.Close();
				da.CloseConnection();
			}
		}

		/// <summary>
		/// Setting Cancel keeps focus in the box until the text parses as an int. "12" passes,
		/// while "1a" or empty text fails. SetError with "" removes the icon.
		/// </summary>
		private void txtChapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try{
				int.Parse(txtChapter.Text);
				errChapter.SetError(txtChapter, "");
			}
			catch{
				errChapter.SetError(txtChapter, "Please enter a Numeric Value");
				e.Cancel = true;
			}
		}

		private void txtVerse_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try{
				int.Parse(txtVerse.Text);
				errVerse.SetError(txtVerse, "");
			}
			catch{
				errVerse.SetError(txtVerse, "Please enter a Numeric Value");
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Unlike the text boxes, this sets no Cancel, and nothing in this control clears the mark
		/// once it is set.
		/// </summary>
		private void cbBooks_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(cbBooks.SelectedIndex < 0){
				errBook.SetError(cbBooks, "Please select a book");
			}		
		}
	}
}
